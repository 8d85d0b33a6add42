/// <summary>
/// Lifetime statistics saved with the progress; StatsCounter adds to them during races.
/// </summary>
public class Stats
{
    public float OverallGametime;
    public float AirTime;
    public float MetersTravelled;
    public int FrontFlips;
    public int BackFlips;
    public int Deaths;
}
