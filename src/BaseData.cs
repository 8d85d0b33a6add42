/*
 * Holds one player profile: its starting values and the lists that loading overwrites before the
 * data is copied into PlayerProgression.
 */
using System;
using System.Collections.Generic;

public class BaseData
{
    public int Level;
    public int Experience;
    public int Credits;
    public int PremiumCredits;
    public int Fuel;
    public int MaxFuel;
    public bool TutorialCompleted;
    public bool UnlimitedFuel;
    public bool Paid;
    public DateTime LastRefuel;
    public DateTime LastDailyChallenge;

    /// <summary>
    /// Gives a fresh profile its defaults and builds the vehicle, episode and item lists through
    /// BellariaUtils, so a loaded save can overwrite them entry by entry.
    /// </summary>
    public BaseData()
    {
        Level = 1;
        Experience = 0;
        Credits = 5000;
        PremiumCredits = 100;
        Stats = new Stats();
        Fuel = 10;
        MaxFuel = 10;
        LastRefuel = DateTime.Now;
        Vehicles = BellariaUtils.CreateBaseVehicles();
        Episodes = BellariaUtils.CreateBaseEpisodes();
        FreakItems = BellariaUtils.CreateFreakItems();
        Reclaims = new List<Reclaim>();
    }

	public List<FreakData.Vehicle> Vehicles { get; set; }

	public List<FreakData.Episode> Episodes { get; set; }

    public List<FreakData.FreakItem> FreakItems { get; set; }

    public List<Reclaim> Reclaims { get; set; }

	public int LastActiveVehicle { get; set; }

    public Stats Stats { get; set; }
}
