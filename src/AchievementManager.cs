using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Builds the achievements from the stats and tells when a new level is reached. Each achievement's
/// three requirements and gem prizes come from Resources/Achievements.txt.
/// </summary>
public static class AchievementManager
{
    public static List<Achievement> Achievements { get; private set; }

    public static bool IsUnreclaimedAchievements
    {
        get { return Achievements.Any(a => a.LevelsReclaimed < a.LevelsCompleted); }
    }

    public static void Init(Stats stats)
    {
        Achievements = new List<Achievement>();

        TextAsset table = Resources.Load("Achievements") as TextAsset;
        foreach (string line in table.text.Split('\n'))
        {
            string[] parts = line.Trim().Split('=', ';');
            if (line.StartsWith("#") || parts.Length != 3)
            {
                continue;
            }

            Enums.Achievement type = (Enums.Achievement)Enum.Parse(typeof(Enums.Achievement), parts[0]);
            Achievements.Add(new Achievement
            {
                AchievementType = type,
                Requirements = parts[1].Split(',').Select(int.Parse).ToArray(),
                PrizeLevels = parts[2].Split(',').Select(int.Parse).ToArray(),
                LevelsReclaimed = BellariaUtils.GetAchievementReclaims(type)
            });
        }

        IsCompleted(stats);
    }

    /// <summary>
    /// Updates every achievement from the stats and returns one that has just reached a new level,
    /// or null when none has.
    /// </summary>
    public static Achievement IsCompleted(Stats stats)
    {
        Achievement completed = null;

        foreach (Achievement achievement in Achievements)
        {
            achievement.Amount = Amount(achievement.AchievementType, stats);
            int levels = achievement.Requirements.Count(requirement => achievement.Amount >= requirement);

            if (levels > achievement.LevelsCompleted && completed == null)
            {
                completed = achievement;
            }
            achievement.LevelsCompleted = levels;
        }

        return completed;
    }

    private static float Amount(Enums.Achievement type, Stats stats)
    {
        switch (type)
        {
            case Enums.Achievement.FrontFlip: return stats.FrontFlips;
            case Enums.Achievement.BackFlip: return stats.BackFlips;
            case Enums.Achievement.MetersTravelled: return stats.MetersTravelled;
            case Enums.Achievement.AirTime: return stats.AirTime;
            default: return stats.Deaths;
        }
    }
}
