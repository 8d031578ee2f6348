using System;

public static class ProgressionData
{
    /// <summary>
    /// One level for each 1000 XP, from level 1 up to 100.
    /// </summary>
    public static int GetLevelForXP(int xp)
    {
        return Math.Min(100, 1 + xp / 1000);
    }
}
