using UnityEngine;

/// <summary>
/// The right goal is a trigger; the ball entering it scores for the left side.
/// </summary>
public class RightCastle : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "ball")
        {
            Controller.Instance.LeftScores();
        }
    }
}
