/// <summary>
/// The right character: PlayerSol mirrored. It faces left, so its legs swing the other way.
/// </summary>
public class PlayerSag : PlayerSol
{
    protected override float Facing { get { return -1f; } }
}
