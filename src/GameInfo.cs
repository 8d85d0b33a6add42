/*
 * Holds session-wide state in one static class: scene and window navigation, the chosen episode,
 * checkpoint and vehicle, game mode, pause and death flags, sound options and equipped freak
 * items. Init seeds it from PlayerProgression and BellariaUtils, so that data must be available
 * before it runs. The freak item properties hold nothing themselves and call
 * BellariaUtils.GetFreakItem on every get and set. BoostCount and the sound flags cache a value
 * here and write it through on each set.
 */
using UnityEngine;
using System;

public static class GameInfo
{
    #region Public Static Fields

    public static bool Debugging = false;

    public static GameObject CarPrefab;

    public static GameObject GarageSlot;

    public static bool IsRetry = false;

    public static bool FullTank = false;

    private static bool _ghostEnabled;

    public static Enums.Scene NextScene;

    public static Enums.Window NextWindow, CurrentWindow, PreviousWindow;

    public static Enums.Tab CurrentTab;

    public static Enums.GameMode CurrentGameMode;

    public static Enums.AndroidFamily AndroidFamily = Enums.AndroidFamily.Two;

    public static Enums.CutScene CutScene;

    public static bool IsPaused;

    public static bool IsDead;

    private static int _boostCount;

    #endregion

    #region Private Static Fields

    /// <summary>
    /// Both start true, so sound reads as on until Init replaces them.
    /// </summary>
    private static bool _musicEnabled = true;

    private static bool _sfxEnabled = true;

    #endregion

    //////////////// Methods /////////////////////

    #region Public Static Methods

    public static void Init()
    {
        // Initialize GameInfo gamelevel.
        CurrentEpisode = 1;
        CurrentCheckpoint = 1;

        // Init reads PlayerProgression.Vehicles at LastActiveVehicle, so progression must be
        // loaded first. The episode and checkpoint above start at 1, not 0.
        CurrentVehicle = PlayerProgression.Vehicles[PlayerProgression.LastActiveVehicle];

        // Initialize Freaky Stuff
        if (BellariaUtils.GetFreakItem<FreakData.Boost>().Bought)
        {
            // This copy runs only when the boost item is bought; otherwise BoostCount keeps its
            // old value. Going through the setter clamps the count and writes it back to the item.
            BoostCount = BellariaUtils.GetFreakItem<FreakData.Boost>().Count;
        }
        
        // Init achievements
        AchievementManager.Init(PlayerProgression.Stats);

        // The flags are read straight into the fields, bypassing the setters, so loading does not
        // write the options back.
        _sfxEnabled = BellariaUtils.GetSFXEnabled();

        _musicEnabled = BellariaUtils.GetMusicEnabled();
    }
    #endregion

    #region Public Static Properties

    public static bool GhostEnabled
    {
        get
        {
            return BellariaUtils.GetFreakItem<FreakData.GhostCar>().Enabled;
        }
        set
        {
            BellariaUtils.GetFreakItem<FreakData.GhostCar>().Enabled = value;
        }
    }

    public static bool BoostEnabled
    {
        get
        {
            return BellariaUtils.GetFreakItem<FreakData.Boost>().Enabled;
        }
        set
        {
            BellariaUtils.GetFreakItem<FreakData.Boost>().Enabled = value;
        }
    }

    public static bool HelmetEnabled
    {
        get
        {
            return BellariaUtils.GetFreakItem<FreakData.Helmet>().Enabled;
        }
        set
        {
            // Unlike the other item setters, this one also sets Bought, so switching the helmet
            // off also marks it as not bought.
            BellariaUtils.GetFreakItem<FreakData.Helmet>().Enabled = value;
            BellariaUtils.GetFreakItem<FreakData.Helmet>().Bought = value;
        }
    }

    public static bool PowerGripEnabled
    {
        get
        {
            return BellariaUtils.GetFreakItem<FreakData.PowerGrip>().Enabled;
        }
        set
        {
            BellariaUtils.GetFreakItem<FreakData.PowerGrip>().Enabled = value;
        }
    }

    public static bool SplashShown { get; set; }

    public static bool Tutorial { get; set; }

    public static bool StartShown { get; set; }

    public static bool BossBattle { get; set; }

    public static int CurrentEpisode { get; set; }

    public static int CurrentCheckpoint { get; set; }

    public static int CurrentFuelCost { get; set; }

    /// <summary>
    /// A negative value is stored as 0, e.g. BoostCount = -2 leaves 0. Every set also copies the
    /// result to the Boost item's Count.
    /// </summary>
    public static int BoostCount
    {
        get
        {
            return _boostCount;
        }

        set
        {
            _boostCount = value;

            if (_boostCount <= 0)
            {
                _boostCount = 0;
            }

            BellariaUtils.GetFreakItem<FreakData.Boost>().Count = _boostCount;
        }
    }

    public static FreakData.Episode CurrentEpisodeData { get; set; }

    public static CheckpointData CurrentCheckpointData { get; set; }

    public static CheckpointData ActiveCheckpoint { get; set; }

    public static float PreviousMapPosition { get; set; }

    public static FreakData.Vehicle CurrentVehicle { get; set; }

    public static System.DateTime TimeForNextGasTank { get; set; }

    public static System.DateTime TimeForFullTank { get; set; }

    public static bool SFXEnabled
    {
        get
        {
            return _sfxEnabled;
        }

        set
        {
            _sfxEnabled = value;

            if (value)
            {
                BellariaUtils.SetOption(Constants.SFX_ENABLED, Constants.TRUE);
            }
            else
            {
                BellariaUtils.SetOption(Constants.SFX_ENABLED, Constants.FALSE);
            }
        }
    }

    public static bool MusicEnabled
    {
        get
        {
            return _musicEnabled;
        }

        set
        {
            _musicEnabled = value;

            if (value)
            {
                BellariaUtils.SetOption(Constants.MUSIC_ENABLED, Constants.TRUE);
            }
            else
            {
                BellariaUtils.SetOption(Constants.MUSIC_ENABLED, Constants.FALSE);
            }
        }
    }

    /// <summary>
    /// This is the level times 5000. At level 3 it gives 15000, and ExpNeededForPreviousLevel gives
    /// (3 - 1) * 5000 = 10000, so each level spans 5000.
    /// </summary>
    public static int ExpNeededForNextLevel
    {
        get
        {
            // Simple formula. As levels go up, it gets harder to level up :D
            return PlayerProgression.Level * 5 * 1000;
        }
    }

    public static int ExpNeededForPreviousLevel
    {
        get
        {
            return (PlayerProgression.Level - 1) * 5 * 1000;
        }
    }

    public static bool NotificationVisible { get; set; }

    public static Enums.Episode CurrentBoss { get; set; }

    public static DateTime BossAvailableDate { get; set; }
    #endregion
}
