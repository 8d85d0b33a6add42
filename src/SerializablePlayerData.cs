/*
 * Plain data classes for the saved player state. Checkpoints are stored by index with their unlock
 * flag, best time and completed-objective count. Episodes group checkpoints by ID, and freak items
 * store their flags and count. The top-level record adds currencies, fuel, progression, stats and
 * the bought lists.
 */
using System;
using System.Collections.Generic;

public class SerializableCheckpoint {
    public int Index;
    public bool Unlocked;
    public float BestTime;
    /// <summary>
    /// A count of done objectives rather than one flag per objective.
    /// </summary>
    public int ObjectivesCompleted;
}

public class SerializableEpisode {
    public Enums.Episode ID;
    public List<SerializableCheckpoint> Checkpoints;
}

public class SerializableFreakItem {
    public Enums.FreakItem ID {
        get;
        set;
    }
    public int Count {
        get;
        set;
    }
    public bool Bought {
        get;
        set;
    }
    public bool Enabled {
        get;
        set;
    }
}

public class SerializablePlayerData
{ // class for storing playerdata
    public int Level;
    public int Experience;
    public int Credits;
    public int PremiumCredits;
    public int Fuel;
    public int MaxFuel;
    /// <summary>
    /// Progression is stored as two integers, a checkpoint and an episode.
    /// </summary>
    public int CheckpointProgression;
    public int EpisodeProgression;
    public bool TutorialCompleted;
    public bool Paid;
    public bool UnlimitedFuel;
    public int LastActiveVehicle;
    /// <summary>
    /// The time of the last refuel, kept alongside Fuel and MaxFuel.
    /// </summary>
    public DateTime LastRefuel;
    public Stats Stats;
    public List<Reclaim> Reclaims;
    public List<SerializableVehicle> BoughtVehicles;
    public List<SerializableFreakItem> BoughtFreakItems;
    public List<SerializableEpisode> Episodes;
}
