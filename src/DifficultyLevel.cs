/// <summary>
/// Holds the current difficulty as a single static value.
/// </summary>
public static class DifficultyLevel
{
    public static int CurrentDifficulty;
}
