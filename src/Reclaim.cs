/// <summary>
/// How many prize levels of one achievement the player has claimed.
/// </summary>
public class Reclaim
{
    public Enums.Achievement AchievementType { get; set; }

    public int Level { get; set; }
}
