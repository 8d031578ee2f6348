/// <summary>
/// Which scene is loaded.
/// </summary>
public static class movingscript
{
    public static Scene CurrentLevel;
}
