/// <summary>
/// Returns the sound effect enum member's name, as PlaySe receives it.
/// </summary>
public static class eSeNameExtension
{
    public static string GetName(this AUDIO.eSeName _e)
    {
        return _e.ToString();
    }
}
