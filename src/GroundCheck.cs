/*
 * Tracks whether one of two player characters stands on ground. It sets OnGround on the PlayerSag
 * or PlayerSol component of CharacterGO when this object's 2D collider touches or leaves an object
 * tagged Ground. PlayerType, read in Start, decides which of the two components is looked up, and
 * only that one is ever written.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    public Player PlayerType;
    public GameObject CharacterGO;
    private PlayerSag playerRight;
    private PlayerSol playerLeft;

    void Start()
    {
        if (PlayerType == Player.right)
            playerRight = CharacterGO.GetComponent<PlayerSag>();
        else
            playerLeft = CharacterGO.GetComponent<PlayerSol>();
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (PlayerType == Player.right)
        {
            if (col.gameObject.tag == "Ground")
            {
                playerRight.OnGround = true;
            }
        }
        else
        {
            if (col.gameObject.tag == "Ground")
            {
                playerLeft.OnGround = true;
            }
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        if (PlayerType == Player.right)
        {
            if (col.gameObject.tag == "Ground")
            {
                playerRight.OnGround = false;
            }
        }
        else
        {
            if (col.gameObject.tag == "Ground")
            {
                playerLeft.OnGround = false;
            }
        }
    }
}
