/*
 * Loads, merges and saves the player's progression, and holds shared helpers for fuel, credits,
 * options, time formatting and creating game objects. At start, InitGame reads the FullSerializer
 * JSON save file unless the stored serialization version differs. It builds a default BaseData,
 * lays the saved values over it with MergeLoadData, and copies the result into the static
 * PlayerProgression class that the rest of the game reads and writes. SavePlayerData goes the
 * other way: it copies PlayerProgression into a SerializablePlayerData, lets MergeSaveData keep
 * only available episodes, unlocked checkpoints and bought or enabled items, and writes compressed
 * JSON back to the same file. Saving does nothing until InitGame has set
 * PlayerProgression.Initialized, so InitGame must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using FullSerializer;
using Holoville.HOTween;
using SmartLocalization;
using Parse;
using Facebook;
using Facebook.MiniJSON;




public class BellariaUtils : ScriptableObject
{



// Save/Load

    // Holds Player containing progression info to save, if it exists
    private static SerializablePlayerData currentPlayerData;

    // Holds the Player containing all progression info to save if there were changes)
    private static SerializablePlayerData newPlayerData;

    // static version of the game data that gets used by the game
    private static BaseData newGameData;

    // Load up static ghost car
    private static GhostCarData ghostCarData;

    /// <summary>
    /// Shared serializer used by LoadPlayerData; SavePlayerData builds its own local instance
    /// instead.
    /// </summary>
    private static readonly fsSerializer serializer = new fsSerializer();

    /// <summary>
    /// InitGame clears this when the stored serialization version differs, so a save written in
    /// another format is not read and the game starts from defaults.
    /// </summary>
    private static bool tryLoading = true;
    private static bool encrypt = true;
    private static bool decrypt = false;


    
    // Initializes all data and saves it to player progression class
    public static void InitGame()
    {

        // Check if datafile serialization version has changed
        if (PlayerPrefs.GetString(Constants.SERIALIZATION_STRING) != Constants.SERIALIZATION_VERSION)
        {
            // A missing or different version key means the file may be in another format. The new
            // version is recorded at once, so the next launch will try loading again.
            tryLoading = false;
            Debug.Log("Tryloading = false");
            PlayerPrefs.SetString(Constants.SERIALIZATION_STRING, Constants.SERIALIZATION_VERSION);
        }

        // currentPlayerData stays null when loading is skipped or fails, and that selects the
        // defaults branch below.
        if (tryLoading)
        {
            currentPlayerData = LoadPlayerData();
        }

        
        
        if (currentPlayerData != null)
        {
            // Defaults are built first and the saved values are laid over them, so any episode,
            // vehicle or item the save does not mention keeps its default state.
            BaseData newGameData = MergeLoadData(currentPlayerData);

            SetData(newGameData);
        }
        else
        {
            Debug.Log("currentPlayerData = null");
            // With no usable save the player starts from BaseData defaults, for example 5000
            // credits, 100 premium credits and 10 of 10 fuel.
            BaseData newGameData = new BaseData();

            SetData(newGameData);
        }

        // Indicate that the player is initialized and its data can be saved to file
        PlayerProgression.Initialized = true;
        // ParseAndroidVersion falls back to Four when the OS string does not match, so non-Android
        // platforms also get Four.
        GameInfo.AndroidFamily = ParseAndroidVersion();
        GameInfo.Init();
    }



    // Copies the game data from a Base Game Data class to Player Progression class
    private static void SetData(BaseData gameData)
    {
        // The lists are assigned by reference, so PlayerProgression and this BaseData share the
        // same episode, vehicle and item objects.
        PlayerProgression.Episodes = gameData.Episodes;
        PlayerProgression.Vehicles = gameData.Vehicles;
        PlayerProgression.FreakItems = gameData.FreakItems;
        PlayerProgression.Credits = gameData.Credits;
        PlayerProgression.PremiumCredits = gameData.PremiumCredits;
        PlayerProgression.UnlimitedFuel = gameData.UnlimitedFuel;
        PlayerProgression.Level = gameData.Level;
        PlayerProgression.Paid = gameData.Paid;
        PlayerProgression.Experience = gameData.Experience;
        PlayerProgression.Reclaims = gameData.Reclaims;
        PlayerProgression.Fuel = gameData.Fuel;
        PlayerProgression.Stats = gameData.Stats;
        PlayerProgression.MaxFuel = gameData.MaxFuel;
        PlayerProgression.LastRefuel = gameData.LastRefuel;
        PlayerProgression.TutorialCompleted = gameData.TutorialCompleted;
		PlayerProgression.LastActiveVehicle = gameData.LastActiveVehicle;

		// Clamps the saved vehicle index into the list's range. For example, with 6 vehicles a
		// stored 9 becomes 5 and -2 becomes 0.
		int lastActiveVehicle = PlayerProgression.LastActiveVehicle;

		if(lastActiveVehicle < 0)
		{
			lastActiveVehicle = 0;
		}
		else if(lastActiveVehicle >= PlayerProgression.Vehicles.Count)
		{
			lastActiveVehicle = PlayerProgression.Vehicles.Count - 1;
		}

		PlayerProgression.LastActiveVehicle = lastActiveVehicle;
    }



    // Saves the whole player progression class (game data)
    public static void SavePlayerData()
    {
        // Saving is skipped until InitGame has filled PlayerProgression; writing earlier would
        // replace the file with unset values.
        if (PlayerProgression.Initialized)
        {
            // Serializing data
            newPlayerData = new SerializablePlayerData();
            // Plain fields are copied here one by one; the episode, vehicle and item lists are
            // filled by MergeSaveData below.
            newPlayerData.Level = PlayerProgression.Level;
            newPlayerData.Experience = PlayerProgression.Experience;
            newPlayerData.UnlimitedFuel = PlayerProgression.UnlimitedFuel;
            newPlayerData.Fuel = PlayerProgression.Fuel;
            newPlayerData.Credits = PlayerProgression.Credits;
            newPlayerData.Paid = PlayerProgression.Paid;
            newPlayerData.PremiumCredits = PlayerProgression.PremiumCredits;
            newPlayerData.MaxFuel = PlayerProgression.MaxFuel;
            newPlayerData.LastRefuel = PlayerProgression.LastRefuel;
            newPlayerData.TutorialCompleted = PlayerProgression.TutorialCompleted;
            newPlayerData.LastActiveVehicle = PlayerProgression.LastActiveVehicle;
            newPlayerData.Stats = PlayerProgression.Stats;
            newPlayerData.Reclaims = PlayerProgression.Reclaims;

            // Merge old player data with new player data, if ID's are the same
            MergeSaveData(newPlayerData);

            // Try to serialize the file to FullSerializer's JSON format
            try
            {
                Debug.Log("Trying to serialize file...");

                fsData serializedData;

                fsSerializer serializer = new fsSerializer();
                // AssertSuccess throws on a failed serialization. The catch below then logs it,
                // and WriteAllText is never reached, so the existing file stays as it was.
                serializer.TrySerialize(newPlayerData.GetType(), newPlayerData, out serializedData).AssertSuccess();
                // CompressedJson writes the JSON without whitespace.
                string str = fsJsonPrinter.CompressedJson(serializedData);

                Debug.Log("Success! Saving it to hard disk...");

                // Save it to internal players storage
                File.WriteAllText(Application.persistentDataPath + Constants.PLAYER_DATA_FILE, str);
            }
            catch (Exception e)
            {
                // Failures are only logged, and SavePlayerData returns normally either way.
                Debug.Log("Something went wrong while serializing/saving data: " + e.Message);
            }
        }
        else
        {
            Debug.Log("PlayerProgression not initialized! doing nothing...");
        }
    }


        

    // Loads the contents of the player progression data file into memory
    public static SerializablePlayerData LoadPlayerData()
    {
        Debug.Log("Checking datafile...");

        // Returns null when the file is missing, cannot be parsed or deserializes to nothing;
        // InitGame treats all three cases as a fresh start.
        SerializablePlayerData playerData = null;


        // Check if a datafile exists, then load the file into memory
        if (File.Exists(Application.persistentDataPath + Constants.PLAYER_DATA_FILE))
        {
            Debug.Log( "Found the datafile, trying to deserialize data..." );

            try
            {
                string str = File.ReadAllText(Application.persistentDataPath + Constants.PLAYER_DATA_FILE);
                fsData parsedData = fsJsonParser.Parse(str);
                object deserialized = null;
                // AssertSuccess throws on a failed deserialization, which lands in the catch and
                // leaves playerData null.
                serializer.TryDeserialize(parsedData, typeof(SerializablePlayerData), ref deserialized).AssertSuccess();
                if (deserialized != null)
                {
                    Debug.Log("Succesfully parsed datafile!");
                    // The "as" cast yields null if the result is not a SerializablePlayerData.
                    playerData = deserialized as SerializablePlayerData;
                }
            }
            catch (Exception e)
            {
                Debug.Log("Error encountered while deserializing data: " + e.Message);
            }
        }
        else
        {
            Debug.Log("Datafile not found!");
            playerData = null;
        }

        return playerData;
    }



    // Merges the player progression (game data) file with the original game data deployed with the build
    public static BaseData MergeLoadData(SerializablePlayerData playerData)
    {
        // Starting from a default BaseData means the episode, vehicle and item lists already exist
        // before saved values are written into them by position or by ID.
        BaseData newGameData = new BaseData();

        newGameData.Level = playerData.Level;
        newGameData.Experience = playerData.Experience;
        newGameData.UnlimitedFuel = playerData.UnlimitedFuel;
        newGameData.Paid = playerData.Paid;
        newGameData.Fuel = playerData.Fuel;
        newGameData.MaxFuel = playerData.MaxFuel;
        newGameData.LastRefuel = playerData.LastRefuel;
        newGameData.TutorialCompleted = playerData.TutorialCompleted;
        newGameData.LastActiveVehicle = playerData.LastActiveVehicle;
        newGameData.Credits = playerData.Credits;
        newGameData.PremiumCredits = playerData.PremiumCredits;
        newGameData.Reclaims = playerData.Reclaims;
        newGameData.Stats = playerData.Stats;

        // Saved episodes and checkpoints are applied by position. The n-th saved episode updates
        // Episodes[n], and its n-th saved checkpoint updates Checkpoints[n], whatever their stored
        // ID or Index.
        int episodeCount = 0;
        int checkpointCount = 0;
        // Episode & checkpoint data
        foreach (SerializableEpisode episodeItem in playerData.Episodes)
        {
            foreach (SerializableCheckpoint checkpointItem in episodeItem.Checkpoints)
            {
                newGameData.Episodes[episodeCount].Checkpoints[checkpointCount].BestTime = checkpointItem.BestTime;
                // ObjectivesCompleted is the bit mask built in MergeSaveData: bit value 1 is
                // objective 0, 2 is objective 1 and 4 is objective 2. For example, 5 (binary 101)
                // marks objectives 0 and 2 as done.
                if ((checkpointItem.ObjectivesCompleted & 1) == 1)
                {
                    newGameData.Episodes[episodeCount].Checkpoints[checkpointCount].Objectives[0].Done = true;
                }
                if ((checkpointItem.ObjectivesCompleted & 2) == 2)
                {
                    newGameData.Episodes[episodeCount].Checkpoints[checkpointCount].Objectives[1].Done = true;
                }
                if ((checkpointItem.ObjectivesCompleted & 4) == 4)
                {
                    newGameData.Episodes[episodeCount].Checkpoints[checkpointCount].Objectives[2].Done = true;
                }

                newGameData.Episodes[episodeCount].Checkpoints[checkpointCount].Unlocked = checkpointItem.Unlocked;

                checkpointCount++;
            }
            // Every saved episode was available when it was saved, because MergeSaveData writes
            // only available ones.
            newGameData.Episodes[episodeCount].Available = true;

            // BossBeaten is not stored; it is derived from how far the save reaches. Reaching
            // episode n marks the boss of episode n-1 as beaten, so three saved episodes set
            // BossBeaten on episodes 0 and 1.
            if (episodeCount > 0)
                newGameData.Episodes[episodeCount - 1].BossBeaten = true;

            episodeCount++;
            // The checkpoint position restarts at zero for each episode.
            checkpointCount = 0;
        }

        // Vehicle data
        foreach (SerializableVehicle vehicleItem in playerData.BoughtVehicles)
        {
            // Vehicles are matched by ID rather than by position, so their order in the save does
            // not matter.
            FreakData.Vehicle equalVehicleItem =
                (from item in newGameData.Vehicles
                 where item.GetID() == vehicleItem.ID
                 select item).First();

            if (equalVehicleItem != null)
            {
                equalVehicleItem.Bought = vehicleItem.Bought;
                equalVehicleItem.TopSpeedUpgrades = vehicleItem.TopSpeedUpgrades;
                equalVehicleItem.SpinUpgrades = vehicleItem.SpinUpgrades;
                equalVehicleItem.TireUpgrades = vehicleItem.TireUpgrades;
                equalVehicleItem.SuspensionUpgrades = vehicleItem.SuspensionUpgrades;
            }
        }

        // FreakItem data
        foreach (SerializableFreakItem freakItem in playerData.BoughtFreakItems)
        {
            FreakData.FreakItem equalFreakItem = (from item in newGameData.FreakItems
                                                  where item.ID == freakItem.ID
                                                select item).First();

            if (equalFreakItem != null)
            {
                equalFreakItem.Bought = freakItem.Bought;
                equalFreakItem.Count = freakItem.Count;
                equalFreakItem.Enabled = freakItem.Enabled;
            }
        }

        return newGameData;
    }

    /// <summary>
    /// Fills the three lists of newData from PlayerProgression, keeping only available episodes,
    /// unlocked checkpoints, bought vehicles and items that are bought or enabled. result is never
    /// changed, so the method always returns true.
    /// </summary>
    public static bool MergeSaveData(SerializablePlayerData newData)
    {
        bool result = true;
        
        // The lists are replaced, not appended to, so calling this twice on one object does not
        // duplicate entries.
        newData.Episodes = new List<SerializableEpisode>();
        newData.BoughtVehicles = new List<SerializableVehicle>();
        newData.BoughtFreakItems = new List<SerializableFreakItem>();

        foreach(FreakData.Episode episode in PlayerProgression.Episodes)
        {
            if(episode.Available)
            {
                // The episode code is stored as ID, but MergeLoadData applies saved episodes by
                // position, not by this ID.
                SerializableEpisode serializableEpisode = new SerializableEpisode { ID = episode.Code };
                serializableEpisode.Checkpoints = new List<SerializableCheckpoint>();

                // Counts only unlocked checkpoints, so Index is the position among the saved ones.
                // For example, if checkpoints 0 and 2 are unlocked, they are saved with Index 0
                // and 1.
                int checkpointCount = 0;

                foreach(CheckpointData checkpoint in episode.Checkpoints)
                {
                    if(checkpoint.Unlocked)
                    {
                        SerializableCheckpoint serializableCheckpoint = new SerializableCheckpoint();
                        serializableCheckpoint.Index = checkpointCount;
                        serializableCheckpoint.BestTime = checkpoint.BestTime;

                        // objectiveValue doubles for each objective (1, 2, 4, ...), so each
                        // finished objective adds its own bit. Finished objectives 0 and 2 give 1
                        // + 4 = 5.
                        int objectiveValue = 1;
                        foreach(Objective objective in checkpoint.Objectives)
                        {
                            if (objective.Done)
                            {
                                serializableCheckpoint.ObjectivesCompleted += objectiveValue;
                            }

                            objectiveValue *= 2;
                        }

                        serializableCheckpoint.Unlocked = checkpoint.Unlocked;

                        serializableEpisode.Checkpoints.Add(serializableCheckpoint);

                        checkpointCount++;
                    }
                }

                newData.Episodes.Add(serializableEpisode);
            }
        }

        foreach (FreakData.Vehicle vehicle in PlayerProgression.Vehicles)
        {
            if(vehicle.Bought)
            {
                newData.BoughtVehicles.Add(
                    new SerializableVehicle { 
                        ID = vehicle.GetID(),
                        Bought = true,
                        TopSpeedUpgrades = vehicle.TopSpeedUpgrades,
                        SpinUpgrades = vehicle.SpinUpgrades,
                        SuspensionUpgrades = vehicle.SuspensionUpgrades,
                        TireUpgrades = vehicle.TireUpgrades
                    }
                );
            }
        }

        foreach(FreakData.FreakItem freakItem in PlayerProgression.FreakItems)
        {
            // Items that are enabled but not bought are saved too, so their Enabled flag survives
            // a reload.
            if(freakItem.Bought || freakItem.Enabled)
            {
                newData.BoughtFreakItems.Add(
                    new SerializableFreakItem { 
                        ID = freakItem.ID,
                        Bought = freakItem.Bought,
                        Enabled = freakItem.Enabled,
                        Count = freakItem.Count
                    }
                );
            }
        }

        return result;
    }



    public static void SaveGhostCar(GhostCarData ghostCar, int episode, int checkpoint)
    {

    }



    public static GhostCarData LoadGhostCar(int episode, int checkpoint)
    {
        return null;
    }

    public static string GetGhostCarPath(int episode, int checkpoint)
    {
        // Builds a file path for each checkpoint. For example, episode 2 and checkpoint 5 give
        // persistentDataPath + GHOST_CAR_PATH + "2_5.dat".
        return Application.persistentDataPath + Constants.GHOST_CAR_PATH + episode + "_" + checkpoint + ".dat";
    }





    /// <summary>
    /// Builds one of each vehicle in a fixed order. MergeLoadData finds these by ID, and SetData
    /// clamps LastActiveVehicle to this list's size.
    /// </summary>
    public static List<FreakData.Vehicle> CreateBaseVehicles()
    {
        List<FreakData.Vehicle> vehiclesList = new List<FreakData.Vehicle>();

        // The loop covers 0 to 6, and case 0 has no entry, so six vehicles are built: cases 1 to 6.
        for (int i = 0; i <= Constants.VEHICLE_MAX_COUNT; i ++)
        {
            // Values of i without a case add nothing, so the list length depends on which cases
            // the VEHICLE_MAX_COUNT bound reaches.
            switch (i)
            {
                case 1:
                    vehiclesList.Add(new FreakData.HillbillyCar());
                    break;
                case 2:
                    vehiclesList.Add(new FreakData.GhettoCar());
                    break;
                case 3:
                    vehiclesList.Add(new FreakData.ScifiCar());
                    break;
                case 4:
                    vehiclesList.Add(new FreakData.TankCar());
                    break;
                case 5:
                    vehiclesList.Add(new FreakData.EscobarCar());
                    break;
                case 6:
                    vehiclesList.Add(new FreakData.DolanCar());
                    break;
            }
        }

        return vehiclesList;
    }



    /// <summary>
    /// Builds the six default episodes in play order, without the Prologue. The order matters
    /// because MergeLoadData matches saved episodes by position and GetCurrentEpisode returns the
    /// first whose boss is not beaten.
    /// </summary>
    public static List<FreakData.Episode> CreateBaseEpisodes()
    {
        List<FreakData.Episode> list = new List<FreakData.Episode>();

        for(int i = 0; i <= 5; i++)
        {
            switch(i)
            {
                case 0:
                    list.Add(new FreakData.Hillbilly());
                    break;
                case 1:
                    list.Add(new FreakData.Ghetto());
                    break;
                case 2:
                    list.Add(new FreakData.Scifi());
                    break;
                case 3:
                    list.Add(new FreakData.Communism());
                    break;
                case 4:
                    list.Add(new FreakData.Escobar());
                    break;
                case 5:
                    list.Add(new FreakData.FreakCircus());
                    break;
            }
        }

        return list;
    }



    /// <summary>
    /// Creates maxCount checkpoints, each set up with its index from 0 to maxCount-1 and the
    /// episode code. A maxCount of zero or less gives an empty list.
    /// </summary>
    public static List<CheckpointData> CreateBaseCheckpoints(Enums.Episode episodeCode, int maxCount)
    {
        List<CheckpointData> list = new List<CheckpointData>();

        for (int i = 0; i < maxCount; i++)
        {
            CheckpointData checkpoint = new CheckpointData();
            checkpoint.Init(i, episodeCode);
            list.Add(checkpoint);
        }

        return list;
    }



    /// <summary>
    /// MergeLoadData looks these items up by ID and GetFreakItem by type, so their order here is
    /// only the default list order.
    /// </summary>
    public static List<FreakData.FreakItem> CreateFreakItems()
    {
        return new List<FreakData.FreakItem> { 
            new FreakData.Boost(), 
            new FreakData.Helmet(),
            new FreakData.PowerGrip(),
            new FreakData.GhostCar()
        };
    }



    /// <summary>
    /// Makes every episode available and every checkpoint unlocked, with all objectives done, and
    /// leaves BossBeaten as it is. Only memory changes until SavePlayerData runs.
    /// </summary>
    public static void UnlockLevels()
    {
        foreach (var episode in PlayerProgression.Episodes)
        {
            episode.Available = true;
            foreach (var checkpoint in episode.Checkpoints)
            {
                checkpoint.Unlocked = true ;
                foreach(var objective in checkpoint.Objectives)
                {
                    objective.Done = true; 
                }
            }
        }
    }




    /// <summary>
    /// Stored in PlayerPrefs as the TRUE/FALSE string constants. A missing key reads as FALSE, so
    /// the prologue counts as not shown, and any stored value other than FALSE reads as shown.
    /// </summary>
    public static bool IsPrologueShown
    {
        get
        {
            if (PlayerPrefs.GetString(Constants.PROLOGUE_SHOWN, Constants.FALSE) == Constants.FALSE)
                return false;
            else
                return true;
        }
        set
        {
            if (value)
                PlayerPrefs.SetString(Constants.PROLOGUE_SHOWN, Constants.TRUE);
            else
                PlayerPrefs.SetString(Constants.PROLOGUE_SHOWN, Constants.FALSE);
        }
    }




    /// <summary>
    /// Goes through SetPremiumCredits so the menu stats refresh as well; a negative value
    /// subtracts.
    /// </summary>
    public static void AddPremiumCredits(int value)
    {
        SetPremiumCredits(PlayerProgression.PremiumCredits + value);
    }


    // Sets premium credits amount
    public static void SetPremiumCredits(int value)
    {
        // The value is stored as given, with no range check, and then the HUD is refreshed through
        // UIManagerMenu.instance.
        PlayerProgression.PremiumCredits = value;

        // Update HUD labels
        UIManagerMenu.instance.UpdateStats();
    }

    // Return the player's credits in the menus
    public static int GetCredits()
    {
        int result = 0;

        if (currentPlayerData == null)
        {
        }
        // The current credits, not the ones loaded at start, which are null when no save was read.
        result = PlayerProgression.Credits;

        return result;
    }

    // Return the player's credits in the menus
    public static int GetPremiumCredits()
    {
        int result = 0;

        if (currentPlayerData == null)
        {
        }
        result = PlayerProgression.PremiumCredits;

        return result;
    }

  

    /// <summary>
    /// Thin wrappers over PlayerPrefs; GetOption returns an empty string for a missing key.
    /// </summary>
    public static void SetOption(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static string GetOption(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    /// <summary>
    /// A missing key defaults to TRUE, so sound effects are on until the player turns them off; any
    /// stored value other than TRUE means off.
    /// </summary>
    public static bool GetSFXEnabled() {
        
        bool result = false;

        string value = PlayerPrefs.GetString(Constants.SFX_ENABLED, Constants.TRUE);

        if (value == Constants.TRUE)
        {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Same rule as GetSFXEnabled, applied to music.
    /// </summary>
    public static bool GetMusicEnabled()
    {

        bool result = false;

        string value = PlayerPrefs.GetString(Constants.MUSIC_ENABLED, Constants.TRUE);

        if (value == Constants.TRUE)
        {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }



    /// <summary>
    /// Returns the first run of digits in value as an int; for example, "Level12b3" gives 12. With
    /// no digits, or a run too large for int, TryParse fails and -1 is returned.
    /// </summary>
    public static int ParseNumber(string value)
    {
        int result = -1;

        Match m = new Regex(@"\d+").Match(value);
        if (int.TryParse(m.Value, out result))
        {
            return result;
        }

        return -1;
    }



    

    /// <summary>
    /// An empty string means no language has been chosen yet.
    /// </summary>
    public static string GetLanguageString()
    {
        return PlayerPrefs.GetString(Constants.CURRENT_LANGUAGE, string.Empty);
    }

    public static void SetLanguage(string value)
    {
        PlayerPrefs.SetString(Constants.CURRENT_LANGUAGE, value);
    }



    



    /// <summary>
    /// Formats a duration given in seconds. WatchClock gives m:ss.cc (83.456 gives "1:23.45", with
    /// hundredths truncated), Basic gives m:ss ("1:23") and Casual gives h:mm:ss ("0:01:23").
    /// Minutes and Seconds are TimeSpan components, so WatchClock and Basic drop whole hours: 3723
    /// seconds shows as "2:03".
    /// </summary>
    public static string GetClockFormat(float value, Enums.ClockFormat clockFormat = Enums.ClockFormat.Basic)
    {
        string result = string.Empty;

        TimeSpan t = TimeSpan.FromSeconds((double)value);

        if (clockFormat == Enums.ClockFormat.WatchClock)
        {
            result = string.Format("{0:D1}:{1:D2}.{2:D2}", 
                t.Minutes,
                t.Seconds,
                t.Milliseconds/10
            );
        }
        else if (clockFormat == Enums.ClockFormat.Basic)
        {
            result = string.Format("{0:D1}:{1:D2}",
                t.Minutes,
                t.Seconds
            );
        }
        else if (clockFormat == Enums.ClockFormat.Casual)
        {
            result = string.Format("{0:D1}:{1:D2}:{2:D2}",
                t.Hours,
                t.Minutes,
                t.Seconds
            );
        }

        // Any other format value returns an empty string.
        return result;
    }




    // Updates player's fuel amount after every game run
    public static void UseFuel(int amount)
    {
        // Save the time in which the player refueled
        if (PlayerProgression.Fuel == PlayerProgression.MaxFuel)
        {
            // The regeneration clock restarts only when fuel is spent from a full tank. If the
            // tank was already below max, the running timer is kept, so time already earned toward
            // the next unit still counts.
            PlayerProgression.LastRefuel = DateTime.Now;
        }

        // Fuel is reduced first, so InitFuel, called next, sees the new shortfall, credits any
        // units already due and reschedules the full-tank notification.
        PlayerProgression.Fuel -= amount;

        // Save time with player progression
        // (the limitation timer isn't affected by how the player plays. the player still gets the same amount
        // of fuel back over any amount of real time that's passed)
        // Set the amount of fuel
        InitFuel();
    }





    // Initializes the player's current fuel amount at game start
    // If player isn't at max fuel, new fuel is created from elapsed time
    public static void InitFuel()
    {
        // With UnlimitedFuel set, Fuel and LastRefuel are not touched at all.
        if (PlayerProgression.UnlimitedFuel == false)
        {
            // Save the time in which the player refueled
            DateTime refuelTime = PlayerProgression.LastRefuel;

            if (PlayerProgression.Fuel < PlayerProgression.MaxFuel)
            {

                // Adds one unit for each full FUEL_REFILL_TIME minutes since LastRefuel and stops
                // at MaxFuel. For example, with a 10-minute refill, LastRefuel 25 minutes ago and
                // Fuel 7 of 10, Fuel becomes 9 and LastRefuel moves forward 20 minutes, leaving 5
                // minutes toward the next unit.
                while (refuelTime.AddMinutes(Constants.FUEL_REFILL_TIME) < DateTime.Now && PlayerProgression.Fuel < PlayerProgression.MaxFuel)
                {
                    PlayerProgression.Fuel++;
                    refuelTime = refuelTime.AddMinutes(Constants.FUEL_REFILL_TIME);
                }

                // LastRefuel moves only by whole refill steps, never to now, so leftover time
                // carries over to the next unit.
                PlayerProgression.LastRefuel = refuelTime;

                // Once the loop has reached MaxFuel, no notification is scheduled.
                if (PlayerProgression.Fuel < PlayerProgression.MaxFuel)
                {
                    // The full-tank time is the missing units times the refill time, counted from
                    // the updated LastRefuel. For example, 9 of 10 fuel with 5 minutes already
                    // elapsed on a 10-minute refill gives a time 5 minutes from now.
                    int fuelDifference = PlayerProgression.MaxFuel - PlayerProgression.Fuel;
                    GameInfo.TimeForFullTank = PlayerProgression.LastRefuel + TimeSpan.FromMinutes(fuelDifference * Constants.FUEL_REFILL_TIME);

                    // The notification delay is the number of whole seconds left until
                    // TimeForFullTank.
                    LocalNotificationService.Instance.ScheculeLocalNotification(200, Constants.GAME_TITLE,
                            Translatable.GetTranslation("Common.TankFullNotification"), (int)(GameInfo.TimeForFullTank.Subtract(DateTime.Now).TotalSeconds));
                }

            }

        }
    }

    /// <summary>
    /// Returns the time left until the next unit, counted from LastRefuel, or zero at a full tank.
    /// It is negative if a unit has become due since InitFuel last ran.
    /// </summary>
    public static TimeSpan UpdateFuelTimer()
    {
        TimeSpan remainingTime = TimeSpan.Zero;

        if (PlayerProgression.Fuel < PlayerProgression.MaxFuel)
                remainingTime = PlayerProgression.LastRefuel.AddMinutes(Constants.FUEL_REFILL_TIME) - DateTime.Now;

        return remainingTime;
    }



    /// <summary>
    /// Returns the text that shows current/max fuel amount.
    /// </summary>
    /// <returns></returns>
    public static string GetFuelText()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(PlayerProgression.Fuel);
        sb.Append("/");
        sb.Append(PlayerProgression.MaxFuel);

        return sb.ToString();
    }

    /// <summary>
    /// Return the text which visualizes the required stars panel amount in the level select
    /// </summary>
    /// <param name="currentStars"> (one part of the visualization) </param>
    /// <param name="requiredStars"> (one part of the visualization) </param>
    /// <returns></returns>
    public static string GetStarText(int currentStars, int requiredStars)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(currentStars);
        sb.Append("/");
        sb.Append(requiredStars);

        return sb.ToString();
    }


    /// <summary>
    /// Returns the code of the first episode in list order whose boss is not beaten. If all are
    /// beaten or the list is empty, it falls back to Hillbilly.
    /// </summary>
    public static Enums.Episode GetCurrentEpisode(List<FreakData.Episode> episodes)
    {
        Enums.Episode result = Enums.Episode.Hillbilly;

        foreach(FreakData.Episode episode in episodes)
        {
            if(episode.BossBeaten == false)
            {
                result = episode.Code;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Builds six prices, each the previous one times the next multiplier; multiplier needs at
    /// least five entries, and any extra entries are ignored. For example, base 100 with
    /// multipliers 2, 1.5, 2, 2, 2 gives 100, 200, 300, 600, 1200, 2400.
    /// </summary>
    public static float[] CreatePriceList(float basePrice, float[] multiplier)
    {
        List<float> priceList = new List<float>();
        priceList.Add(basePrice);
        priceList.Add(priceList[0] * multiplier[0]);
        priceList.Add(priceList[1] * multiplier[1]);
        priceList.Add(priceList[2] * multiplier[2]);
        priceList.Add(priceList[3] * multiplier[3]);
        priceList.Add(priceList[4] * multiplier[4]);

        return priceList.ToArray();
    }

    /// <summary>
    /// Only an OS string containing "Android OS 2." yields Two; everything else, including other
    /// platforms, yields Four.
    /// </summary>
    public static Enums.AndroidFamily ParseAndroidVersion()
    {
        Enums.AndroidFamily result = Enums.AndroidFamily.Four;

        if (SystemInfo.operatingSystem.Contains("Android OS 2."))
        {
            result = Enums.AndroidFamily.Two;
        }
        else if (SystemInfo.operatingSystem.Contains("Android OS 4."))
        {
            result = Enums.AndroidFamily.Four;
        }

        return result;
    }


    /// <summary>
    /// The type parameter named FreakItem hides the FreakData class of that name. The method
    /// returns the first item of the given type in PlayerProgression.FreakItems, and First throws
    /// if there is none.
    /// </summary>
    public static FreakItem GetFreakItem<FreakItem>()
    {
        return PlayerProgression.FreakItems.OfType<FreakItem>().First();
    }

    /// <summary>
    /// Returns the achievement type reclaims based on a certain achievement, not including current achievement
    /// </summary>
    /// <param name="achievement"></param>
    /// <returns></returns>
    public static int GetAchievementReclaims(Enums.Achievement achievement)
    {
        // Returns the Level of the first reclaim with the given achievement type, or 0 when there
        // is none.
        int result = 0;

        foreach (Reclaim reclaim in PlayerProgression.Reclaims)
        {
            if (reclaim.AchievementType == achievement)
            {
                result = reclaim.Level;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Returns true if the passed gameobject's position it visible onscreen through the passed camera
    /// </summary>
    /// <param name="camera"></param>
    /// <param name="position"></param>
    /// <returns></returns>
    public static bool IsVisibleOnCamera(Camera camera, Vector3 position)
    {
        bool result = false;

        Vector3 viewPortPosition = camera.WorldToViewportPoint(position);

        // Viewport coordinates run from 0 to 1 across the screen; a point behind the camera has a
        // negative depth.
        if (viewPortPosition.x >= 0f && viewPortPosition.x <= 1f && viewPortPosition.y >= 0f && viewPortPosition.y <= 1f && viewPortPosition.z > 0f)
        {
            return true;
        }

        return result;
    }

    /// <summary>
    /// An exact, case-sensitive match against Constants.AvailableLanguages.
    /// </summary>
    public static bool IsLanguageSupported(string languageCode)
    {
        bool result = false;

        foreach (string key in Constants.AvailableLanguages)
        {
            if (key == languageCode)
            {
                result = true;
                break;
            }
        }

        return result;
    }

    public static void SetFrameCap()
    {
        Application.targetFrameRate = 60;
    }



    /// <summary>
    /// Maps a vehicle code to a new vehicle; any code outside First to Sixth gives a HillbillyCar.
    /// </summary>
    public static FreakData.Vehicle CreateVehicle(Enums.Vehicle code)
    {
        switch (code)
        {
            case Enums.Vehicle.First:
                return new FreakData.HillbillyCar();

            case Enums.Vehicle.Second:
                return new FreakData.GhettoCar();

            case Enums.Vehicle.Third:
                return new FreakData.ScifiCar();

            case Enums.Vehicle.Fourth:
                return new FreakData.TankCar();

            case Enums.Vehicle.Fifth:
                return new FreakData.EscobarCar();

            case Enums.Vehicle.Sixth:
                return new FreakData.DolanCar();

            default:
                return new FreakData.HillbillyCar();
        }
    }



    /// <summary>
    /// Unlike CreateBaseEpisodes, this can also build the Prologue; unknown codes fall back to
    /// Hillbilly.
    /// </summary>
    public static FreakData.Episode CreateEpisode(Enums.Episode code)
    {
        switch (code)
        {
            case Enums.Episode.Prologue:
                return new FreakData.Prologue();

            case Enums.Episode.Hillbilly:
                return new FreakData.Hillbilly();

            case Enums.Episode.Ghetto:
                return new FreakData.Ghetto();

            case Enums.Episode.Scifi:
                return new FreakData.Scifi();

            case Enums.Episode.Communism:
                return new FreakData.Communism();

            case Enums.Episode.Escobar:
                return new FreakData.Escobar();

            case Enums.Episode.FreakCircus:
                return new FreakData.FreakCircus();

            default:
                return new FreakData.Hillbilly();
        }
    }



}



/// <summary>
/// Represents an actual running game and will contain all the customizable variables that the player will modify while playing the game
/// </summary>
public static class PlayerProgression {

    /// <summary>
    /// The current level of the player.
    /// </summary>
    public static int Level;
    /// <summary>
    /// Together with the properties below, this is only valid after BellariaUtils.InitGame sets
    /// Initialized.
    /// </summary>
    public static int Experience;

    /// <summary>
    /// Set by InitGame after the data is copied in; SavePlayerData does nothing while it is false.
    /// </summary>
    public static bool Initialized { get; set; }

    public static bool TutorialCompleted { get; set; }

    public static bool UnlimitedFuel { get; set; }

    public static bool Paid { get; set; }

    public static Stats Stats { get; set; }

    public static List<Reclaim> Reclaims { get; set; }

    public static List<FreakData.Episode> Episodes { get; set; }

    public static List<FreakData.Vehicle> Vehicles { get; set; }

    public static List<CharacterUpgrade> CharacterUpgrades { get; set; }

    public static List<FreakData.FreakItem> FreakItems { get; set; }

    public static int LastActiveVehicle { get; set; }

    /// <summary>
    /// LastActiveEpisode and LastActiveCheckpoint are not part of the saved data, so they start at
    /// zero each launch.
    /// </summary>
    public static int LastActiveEpisode { get; set; }

    public static int LastActiveCheckpoint { get; set; }

    public static int Credits { get; set; }

    public static int PremiumCredits { get; set; }

    public static int Fuel { get; set; }

    public static int MaxFuel { get; set; }

    /// <summary>
    /// The starting point for fuel regeneration; InitFuel advances it in whole refill steps.
    /// </summary>
    public static DateTime LastRefuel { get; set; }
    /// <summary>
    /// Set by Shop.BuyPremiumCredits before a store purchase starts.
    /// </summary>
    public static int AmountOfPurchasedCurrency { get; set; }
    public static int TimesPlayedWithoutAd { get; set; }
    public static bool NotRated { get; set; }
}
