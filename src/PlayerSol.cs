using UnityEngine;

/// <summary>
/// The left character, facing right. A press swings that leg forward and, on the ground, jumps; a
/// release swings it back.
/// </summary>
public class PlayerSol : MonoBehaviour
{
    public Rigidbody2D LeftLeg;
    public Rigidbody2D RightLeg;
    public float JumpForce = 8f;
    public float LegSpeed = 600f;
    [HideInInspector]
    public bool OnGround;

    // A positive angular velocity swings a leg forward for a character that faces right.
    protected virtual float Facing { get { return 1f; } }

    public void PressLeft()
    {
        LeftLeg.angularVelocity = Facing * LegSpeed;
        Jump();
    }

    public void PressRight()
    {
        RightLeg.angularVelocity = Facing * LegSpeed;
        Jump();
    }

    public void ReleaseLeft()
    {
        LeftLeg.angularVelocity = -Facing * LegSpeed;
    }

    public void ReleaseRight()
    {
        RightLeg.angularVelocity = -Facing * LegSpeed;
    }

    void Jump()
    {
        if (OnGround)
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * JumpForce, ForceMode2D.Impulse);
    }
}
