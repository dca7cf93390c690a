/// <summary>
/// Returns the BGM enum member's name, using ToString.
/// </summary>
public static class eBgmNameExtension
{
    public static string GetName(this AUDIO.eBgmName _e)
    {
        return _e.ToString();
    }
}
