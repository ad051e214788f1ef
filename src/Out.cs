/*
 * Ball collisions with this object are passed on to Controller.Out.
 */
using UnityEngine;

public class Out : MonoBehaviour {

	void OnCollisionEnter2D (Collision2D collision) {
        if(collision.gameObject.tag == "ball")
        {
            Controller.Instance.Out();
        }
    }
}
