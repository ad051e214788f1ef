/// <summary>
/// The options the player toggles in the Options panel; Controller reads and saves them.
/// </summary>
public static class Options
{
    public static bool Music = true;
    public static bool SoundEffect = true;
    public static bool IceLevel = false;
    public static bool Endless = false;
    public static bool Wind = false;
}
