/// <summary>
/// Static settings; the tutorial quest flag sits in a nested class.
/// </summary>
public static class Settings
{
    public static class Tutorial
    {
        public static bool TutorialQuest;
    }
}
