/*
 * A ball entering this trigger scores for the right side through Controller.RightScores.
 */
using UnityEngine;

public class LeftCastle : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "ball")
        {
            Controller.Instance.RightScores();
        }
    }
}
