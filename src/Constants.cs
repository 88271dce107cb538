/// <summary>
/// Keys for the sound and music settings, and the mode Game Play prints.
/// </summary>
public class Constants
{
    public static bool SHOULD_SKIP;
    public const string SOUND = "SOUND";
    public const string MUSIC = "MUSIC";
    public static string CURRENT_MODE;
}
