/// <summary>
/// One achievement: three rising requirements, the gem prize of each, the current amount and how many
/// levels are completed and claimed.
/// </summary>
public class Achievement
{
    public Enums.Achievement AchievementType { get; set; }

    public int[] Requirements { get; set; }

    public int[] PrizeLevels { get; set; }

    public float Amount { get; set; }

    public int LevelsCompleted { get; set; }

    public int LevelsReclaimed { get; set; }
}
