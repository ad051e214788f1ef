/// <summary>
/// The side a character plays on. BuildScene gives Blue right and the rest left.
/// </summary>
public enum Player
{
    left,
    right,
    Null
}
