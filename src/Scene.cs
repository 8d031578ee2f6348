/// <summary>
/// The two scenes; movingscript.CurrentLevel holds the one that is built.
/// </summary>
public enum Scene
{
    Menu,
    Ingame
}
