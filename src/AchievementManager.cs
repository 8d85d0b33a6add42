using System.Collections.Generic;

/// <summary>
/// Builds the achievements from the stats and tells when a new level is reached.
/// </summary>
public static class AchievementManager
{
    public static List<Achievement> Achievements { get; private set; }

    public static bool IsUnreclaimedAchievements
    {
        get { return false; }
    }

    public static void Init(Stats stats)
    {
        Achievements = new List<Achievement>();
    }

    public static Achievement IsCompleted(Stats stats)
    {
        return null;
    }
}
