/*
 * Gathers the game's fixed values into one class: string keys, scene names, resource paths,
 * per-episode tuning numbers, localization keys, and a few colors and arrays. The const members
 * are built into every place that reads them, so changing one needs those callers rebuilt. The
 * static arrays and colors are ordinary fields that any code can reassign or modify at run time.
 * Per-episode groups follow the episode order of Enums.Episode, from HILLBILLY to FREAK_CIRCUS,
 * and some groups also start with a PROLOGUE entry. GameInfo reads SFX_ENABLED, MUSIC_ENABLED,
 * TRUE and FALSE when it stores sound options.
 */
using UnityEngine;

public class Constants
{
    #region Strings

    public const string SERIALIZATION_VERSION = "1.0";

    public const string SERIALIZATION_STRING = "SERIALIZATION";

    public const string ENCRYPTED = "ENCRYPTED";

    public const string SALAISUUS_1_0_0 = "SECRET_PLACEHOLDER";

    #endregion

    #region Scene string names

    /// <summary>
    /// Enums.Scene has a value for each of these names except SPLASH_SCENE. Nothing in either class
    /// converts between the two, so adding a scene means editing both.
    /// </summary>
    public const string CUTSCENE = "CutScene";

    public const string PRELOADER_SCENE = "PreloaderScene";

    public const string SPLASH_SCENE = "SplashScene";

    public const string MENU_SCENE = "MenuScene";

    public const string GAME_SCENE = "GameScene";

    public const string DAILY_SCENE = "DailyScene";

    public const string INIT_SCENE = "InitScene";

    #endregion

    #region Facebook urls

    public const string FACEBOOK_URL = "https://www.facebook.com/pages/Freak-Circus/000000000000000";

    #endregion

    #region Player preferences

    /// <summary>
    /// The string value is the key, not the constant's name. Renaming a constant is harmless, but
    /// editing its text means any value saved under the old text is no longer found.
    /// </summary>
    public const string PROLOGUE_SHOWN = "PROLOGUE_SHOWN";

    /// <summary>
    /// This is a custom date format pattern, not a key: four-digit year, two-digit month and
    /// two-digit day with no separators, so formatted dates sort correctly as plain text. Uppercase
    /// MM is the month; lowercase mm would be minutes.
    /// </summary>
    public const string BELLARIA_DATE = "yyyyMMdd";

    public const string CREDITS = "CREDITS";

    public const string PREMIUM_CREDITS = "PREMIUM_CREDITS";

    /// <summary>
    /// GameInfo.SFXEnabled and MusicEnabled write exactly these two strings, so anything comparing
    /// a stored option must match their case.
    /// </summary>
    public const string TRUE = "TRUE";

    public const string FALSE = "FALSE";

    public const string SFX_ENABLED = "SFX_ENABLED";

    public const string MUSIC_ENABLED = "MUSIC_ENABLED";

    public const string VEHICLES = "VEHICLES";

    public const string PROGRESS_EPISODE = "PROGRESS_EPISODE";

    public const string PROGRESS_CHECKPOINT = "PROGRESS_CHECKPOINT";

    public const string PROGRESS_EPISODE_CHECKPOINT = "PROGRESS_EPISODE_CHECKPOINT";

    #endregion

    #region Graphics Quality

    /// <summary>
    /// Both values begin with a hyphen, so joining one after a base name keeps a separator, e.g.
    /// "Menu" + HD_PREFIX is "Menu-HD".
    /// </summary>
    public const string HD_PREFIX = "-HD";

    public const string SD_PREFIX = "-SD";

    #endregion

    #region Build Platforms

    public const string IOS_PLATFORM_PREFIX = "IOS";

    public const string ANDROID_PLATFORM_PREFIX = "ANDROID";

    #endregion

    #region Language Settings

    public const string CURRENT_LANGUAGE = "CURRENT_LANGUAGE";

    #endregion

    #region Physics

    /// <summary>
    /// The value is negative so it points down the y axis, and it has the same size as Unity's
    /// default Physics.gravity y of -9.81.
    /// </summary>
    public const float NORMAL_GRAVITY = -9.81f;

    #endregion
    
    #region Counts, Conts and more counters

    /// <summary>
    /// This equals the number of Enums.Episode values after Prologue (Hillbilly through
    /// FreakCircus, 6). VEHICLE_MAX_COUNT likewise equals the six Enums.Vehicle values.
    /// </summary>
    public const int EPISODE_MAX_COUNT = 6;

    public const int VEHICLE_MAX_COUNT = 6;

    /// <summary>
    /// VEHICLE_MIN_UPGRADE and this value are the two ends of an upgrade level; counting both ends
    /// gives 7 - 1 + 1 = 7 levels.
    /// </summary>
    public const int VEHICLE_TOP_UPGRADE = 7;

    public const int VEHICLE_MIN_UPGRADE = 1;

    #endregion

    #region Fuel Costs

    /// <summary>
    /// Fuel cost rises with episode order: 1 for HILLBILLY, 2 for GHETTO and SCIFI, and 3 for the
    /// last three.
    /// </summary>
    public const int HILLBILLY_FUEL_COST = 1;

    public const int GHETTO_FUEL_COST = 2;

    public const int SCIFI_FUEL_COST = 2;

    public const int COMMUNISM_FUEL_COST = 3;

    public const int ESCOBAR_FUEL_COST = 3;

    public const int FREAK_CIRCUS_FUEL_COST = 3;

    #endregion

    #region Checkpoint counts

    /// <summary>
    /// Counts rise from 6 to 10 through ESCOBAR, then drop to 5 for FREAK_CIRCUS. All six sum to
    /// 6+7+8+9+10+5 = 45.
    /// </summary>
    public const int HILLBILLY_CHECKPOINT_COUNT = 6;

    public const int GHETTO_CHECKPOINT_COUNT = 7;

    public const int SCIFI_CHECKPOINT_COUNT = 8;

    public const int COMMUNISM_CHECKPOINT_COUNT = 9;

    public const int ESCOBAR_CHECKPOINT_COUNT = 10;

    public const int FREAK_CIRCUS_CHECKPOINT_COUNT = 5;

    #endregion

    #region Credits and Premium Credits

    /// <summary>
    /// Each episode pairs a credits reward (10000, 15000, 20000, 30000, 40000, 50000) with a far
    /// smaller premium credits reward (10, 25, 50, 75, 100, 125), so the two must not be swapped.
    /// </summary>
    public const int HILLBILLY_CREDITS_REWARD = 10000;

    public const int HILLBILLY_PREMIUM_CREDITS_REWARD = 10;

    public const int GHETTO_CREDITS_REWARD = 15000;

    public const int GHETTO_PREMIUM_CREDITS_REWARD = 25;

    public const int SCIFI_CREDITS_REWARD = 20000;

    public const int SCIFI_PREMIUM_CREDITS_REWARD = 50;

    public const int COMMUNISM_CREDITS_REWARD = 30000;

    public const int COMMUNISM_PREMIUM_CREDITS_REWARD = 75;

    public const int ESCOBAR_CREDITS_REWARD = 40000;

    public const int ESCOBAR_PREMIUM_CREDITS_REWARD = 100;

    public const int FREAK_CIRCUS_CREDITS_REWARD = 50000;

    public const int FREAK_CIRCUS_PREMIUM_CREDITS_REWARD = 125;

    #endregion

    #region Bosses

    /// <summary>
    /// Thresholds only rise with episode order: 9, 15, 16, 21, 24, 28. Against the checkpoint
    /// counts, HILLBILLY asks 9 over 6 checkpoints and FREAK_CIRCUS asks 28 over 5.
    /// </summary>
    public const int HILLBILLY_BOSS_STAR_REQUIREMENTS = 9;

    public const int GHETTO_BOSS_STAR_REQUIREMENTS = 15;

    public const int SCIFI_BOSS_STAR_REQUIREMENTS = 16;

    public const int COMMUNISM_BOSS_STAR_REQUIREMENTS = 21;

    public const int ESCOBAR_BOSS_STAR_REQUIREMENTS = 24;

    public const int FREAK_CIRCUS_BOSS_STAR_REQUIREMENTS = 28;

    #endregion

    #region Fuel refill time

    public const int FUEL_REFILL_TIME = 5;

    #endregion

    #region VideoAd presentation times

    public const int VIDEO_AD_INTERVAL = 6;
    
    #endregion
    
    #region Vehicle engine sounds strings

    /// <summary>
    /// FIRST through SIXTH line up by name with Enums.Vehicle First through Sixth and with the
    /// VEHICLE_*_LANGUAGE_KEY constants below.
    /// </summary>
    public const string FIRST_CAR_SOUND = "Sounds/Engine Sounds/hillbilly";

    public const string SECOND_CAR_SOUND = "Sounds/Engine Sounds/lowrider";

    public const string THIRD_CAR_SOUND = "Sounds/Engine Sounds/hovercar";

    public const string FOURTH_CAR_SOUND = "Sounds/Engine Sounds/communism";

    public const string FIFTH_CAR_SOUND = "Sounds/Engine Sounds/sugar_engine";

    public const string SIXTH_CAR_SOUND = "Sounds/Engine Sounds/313";

    #endregion

    #region Language keys
    public const string VEHICLE_FIRST_LANGUAGE_KEY = "Vehicle.First";

    public const string VEHICLE_SECOND_LANGUAGE_KEY = "Vehicle.Second";

    public const string VEHICLE_THIRD_LANGUAGE_KEY = "Vehicle.Third";

    public const string VEHICLE_FOURTH_LANGUAGE_KEY = "Vehicle.Fourth";

    public const string VEHICLE_FIFTH_LANGUAGE_KEY = "Vehicle.Fifth";

    public const string VEHICLE_SIXTH_LANGUAGE_KEY = "Vehicle.Sixth";

    public const string VEHICLE_FIRST_DESCRIPTION_KEY = "Vehicle.FirstDescription";

    public const string VEHICLE_SECOND_DESCRIPTION_KEY = "Vehicle.SecondDescription";

    public const string VEHICLE_THIRD_DESCRIPTION_KEY = "Vehicle.ThirdDescription";

    public const string VEHICLE_FOURTH_DESCRIPTION_KEY = "Vehicle.FourthDescription";

    public const string VEHICLE_FIFTH_DESCRIPTION_KEY = "Vehicle.FifthDescription";

    public const string VEHICLE_SIXTH_DESCRIPTION_KEY = "Vehicle.SixthDescription";

    /// <summary>
    /// These keys are listed TopSpeed, Spin, Tires, Suspension. Enums.CarUpgrade numbers Suspension
    /// 2 and Tires 3, so position in this list does not match CarUpgrade values.
    /// </summary>
    public const string UPGRADE_TOPSPEED_LANGUAGE_KEY = "Upgrade.TopSpeed";

    public const string UPGRADE_SPIN_LANGUAGE_KEY = "Upgrade.Spin";

    public const string UPGRADE_TIRES_LANGUAGE_KEY = "Upgrade.Tires";

    public const string UPGRADE_SUSPENSION_LANGUAGE_KEY = "Upgrade.Suspension";
    #endregion

    #region Sound file path strings

    /// <summary>
    /// Paths carry no file extension. ESCOBAR_AMBIENT repeats GHETTO's path and
    /// FREAK_CIRCUS_AMBIENT repeats PROLOGUE's, yet each is its own constant and can be changed
    /// alone.
    /// </summary>
    public const string PROLOGUE_AMBIENT = @"Sounds/Ambience/Circus_audience_excitement";
    
    public const string HILLBILLY_AMBIENT = @"Sounds/Ambience/hillbilly_audience_excitement";
    
    public const string GHETTO_AMBIENT = @"Sounds/Ambience/ghetto_jump_excitement";
    
    public const string SCIFI_AMBIENT = @"Sounds/Ambience/scifi_air";
    
    public const string COMMUNISM_AMBIENT = @"Sounds/Ambience/dictator_alarm";

    public const string ESCOBAR_AMBIENT = @"Sounds/Ambience/ghetto_jump_excitement";

    public const string FREAK_CIRCUS_AMBIENT = @"Sounds/Ambience/Circus_audience_excitement";

    /// <summary>
    /// HILLBILLY through ESCOBAR each have a normal and a boss track, while PROLOGUE has only a
    /// normal one.
    /// </summary>
    public const string PROLOGUE_MUSIC = @"Sounds/GameplayMusic/Circus_jazz";

    public const string HILLBILLY_MUSIC = @"Sounds/GameplayMusic/Hillbilly";

    public const string HILLBILLY_BOSS_MUSIC = @"Sounds/GameplayMusic/Hillbilly_boss";

    public const string GHETTO_MUSIC = @"Sounds/GameplayMusic/ghetto";

    public const string GHETTO_BOSS_MUSIC = @"Sounds/GameplayMusic/ghetto_boss";

    public const string SCIFI_MUSIC = @"Sounds/GameplayMusic/scifi2_demo";

    public const string SCIFI_BOSS_MUSIC = @"Sounds/GameplayMusic/scifi_boss";

    public const string COMMUNISM_MUSIC = @"Sounds/GameplayMusic/dictator";

    public const string COMMUNISM_BOSS_MUSIC = @"Sounds/GameplayMusic/dictator_boss";

    public const string ESCOBAR_MUSIC = @"Sounds/GameplayMusic/Colombiano";

    public const string ESCOBAR_BOSS_MUSIC = @"Sounds/GameplayMusic/Colombiano_boss";

    public const string GRAVEL_EFFECT = @"Sounds/FX/suti_gravel";

    public const string ASPHALT_EFFECT = @"Sounds/FX/tyres_screeching";

    public const string GRAVEL_BRAKE_EFFECT = @"Sounds/FX/jarrutus_gravel";

    public const string ASPHALT_BRAKE_EFFECT = @"Sounds/FX/jarrutus_asfaltti";

    /// <summary>
    /// All four destructible paths point at the same file.
    /// </summary>
    public const string PROLOGUE_DESTRUCTABLE = @"Sounds/FX/FX_haystack";

    public const string HILLBILLY_DESTRUCTABLE = @"Sounds/FX/FX_haystack";

    public const string GHETTO_DESTRUCTABLE = @"Sounds/FX/FX_haystack";

    public const string SCIFI_DESTRUCTABLE = @"Sounds/FX/FX_haystack";
    #endregion

    #region Directory Strings

    #region Episode Folders

    public const string PROLOGUE_FOLDER = @"Episodes/Prologue";

    public const string HILLBILLY_FOLDER = @"Episodes/Hillbilly";

    public const string GHETTO_FOLDER = @"Episodes/Ghetto";

    public const string SCIFI_FOLDER = @"Episodes/Scifi";

    public const string COMMUNISM_FOLDER = @"Episodes/Communism";

    public const string ESCOBAR_FOLDER = @"Episodes/Escobar";

    public const string FREAK_CIRCUS_FOLDER = @"Episodes/FreakCircus";

    #endregion

    #region Level folders

    /// <summary>
    /// Each level folder is its episode folder plus "/Levels", e.g. HILLBILLY_FOLDER + "/Levels"
    /// equals HILLBILLY_LEVELS_FOLDER. The Art, Objects and Materials groups follow the same
    /// pattern, so renaming an episode folder means editing every group.
    /// </summary>
    public const string PROLOGUE_LEVELS_FOLDER = @"Episodes/Prologue/Levels";

    public const string HILLBILLY_LEVELS_FOLDER = @"Episodes/Hillbilly/Levels";

    public const string GHETTO_LEVELS_FOLDER = @"Episodes/Ghetto/Levels";

    public const string SCIFI_LEVELS_FOLDER = @"Episodes/Scifi/Levels";

    public const string COMMUNISM_LEVELS_FOLDER = @"Episodes/Communism/Levels";

    public const string ESCOBAR_LEVELS_FOLDER = @"Episodes/Escobar/Levels";

    public const string FREAK_CIRCUS_LEVELS_FOLDER = @"Episodes/FreakCircus/Levels";
    #endregion

    #region Iphone Prefixes

    public const string GAME_TITLE = "Freak Circus Racing";

    public const string LAST_REFUEL = "LAST_REFUEL";

    #endregion

    // Art folders

    public const string PROLOGUE_ART_FOLDER = @"Episodes/Prologue/Art";

    public const string HILLBILLY_ART_FOLDER = @"Episodes/Hillbilly/Art";

    public const string GHETTO_ART_FOLDER = @"Episodes/Ghetto/Art";

    public const string SCIFI_ART_FOLDER = @"Episodes/Scifi/Art";

    public const string COMMUNISM_ART_FOLDER = @"Episodes/Communism/Art";

    public const string ESCOBAR_ART_FOLDER = @"Episodes/Escobar/Art";

    public const string FREAK_CIRCUS_ART_FOLDER = @"Episodes/FreakCircus/Art";

    // Object folders

    public const string PROLOGUE_OBJECTS_FOLDER = @"Episodes/Prologue/Objects";

    public const string HILLBILLY_OBJECTS_FOLDER = @"Episodes/Hillbilly/Objects";

    public const string GHETTO_OBJECTS_FOLDER = @"Episodes/Ghetto/Objects";

    public const string SCIFI_OBJECTS_FOLDER = @"Episodes/Scifi/Objects";

    public const string COMMUNISM_OBJECTS_FOLDER = @"Episodes/Communism/Objects";

    public const string ESCOBAR_OBJECTS_FOLDER = @"Episodes/Escobar/Objects";

    public const string FREAK_CIRCUS_OBJECTS_FOLDER = @"Episodes/FreakCircus/Objects";

    #region Vehicle Prefab paths

    /// <summary>
    /// There are six paths, matching the count of Enums.Vehicle values.
    /// </summary>
    public const string HILLBILLY_VEHICLE_PATH = "Vehicles/Hillbilly";

    public const string GHETTO_VEHICLE_PATH = "Vehicles/LowRider";

    public const string SCIFI_VEHICLE_PATH = "Vehicles/HoverCar";

    public const string COMMUNISM_VEHICLE_PATH = "Vehicles/Tank";

    public const string ESCOBAR_VEHICLE_PATH = "Vehicles/Escobar";

    public const string DOLAN_VEHICLE_PATH = "Vehicles/Dolan";

    #endregion

    public const string PROLOGUE_MATERIAL_FOLDER = @"Episodes/Prologue/Materials";

    public const string HILLBILLY_MATERIAL_FOLDER = @"Episodes/Hillbilly/Materials";

    public const string GHETTO_MATERIAL_FOLDER = @"Episodes/Ghetto/Materials";

    public const string SCIFI_MATERIAL_FOLDER = @"Episodes/Scifi/Materials";

    public const string COMMUNISM_MATERIAL_FOLDER = @"Episodes/Communism/Materials";

    public const string ESCOBAR_MATERIAL_FOLDER = @"Episodes/Escobar/Materials";

    public const string FREAK_CIRCUS_MATERIAL_FOLDER = @"Episodes/FreakCircus/Materials";

    /// <summary>
    /// These names begin with a slash so they can be joined straight onto a directory string, e.g.
    /// "base" + PLAYER_DATA_FILE gives "base/playerdata.dat". GHOST_CAR_PATH also ends with one, so
    /// a file name can follow it.
    /// </summary>
    public const string PLAYER_DATA_FILE = "/playerdata.dat";

    public const string GAME_DATA_FILE = "/gamedata.dat";

    public const string GHOST_CAR_PATH = "/GhostCars/";

    #endregion

    #region Tips

    /// <summary>
    /// These are translation keys kept in alphabetical order. As a plain static field, the array
    /// can be replaced or its entries changed by any code.
    /// </summary>
    public static string[] Tips = new[]
    {
        "Tip.Boost",
        "Tip.ChangeCar",
        "Tip.Default",
        "Tip.GhostCar",
        "Tip.Headphone",
        "Tip.Helmet",
        "Tip.NutsFlight",
        "Tip.SlowSpeedAccidents",
        "Tip.Speed",
        "Tip.UnlimitedFuel",
        "Tip.Upgrade",
        "Tip.UpgradeEvenly",
        "Tip.WatchHead"
    };

    #endregion

    #region Messages

    public static string[] RandomMessages = new[]
    {
        "Message.Chuck",
        "Message.WatchHead",
        "Message.CircusThisWay"
    };

    #endregion

    /// <summary>
    /// Positions 0 to 6 follow Enums.Episode from Prologue to FreakCircus, so
    /// Maps[(int)Enums.Episode.Ghetto] is "Map.Ghetto".
    /// </summary>
    public static string[] Maps = new[]
    {
        "Map.Prologue",
        "Map.Hillbilly",
        "Map.Ghetto",
        "Map.Scifi",
        "Map.Communism",
        "Map.Escobar",
        "Map.FreakCircus"
    };

    /// <summary>
    /// These two-letter codes are independent of Enums.Language, which numbers its own set with
    /// Auto first.
    /// </summary>
    public static string[] AvailableLanguages = new[]
    {
        "en",
        "fi",
        "es",
        "de"
    };

    /// <summary>
    /// Mid grey at full opacity.
    /// </summary>
    public static Color FADE_COLOR = new Color(0.5f, 0.5f, 0.5f, 1f);

    /// <summary>
    /// Unity's three-argument Color constructor sets alpha to 1, so these are opaque like the
    /// four-argument ones. They are mutable static fields, not constants.
    /// </summary>
    public static Color DENIED_COLOR = new Color(1, 0, 0);

    public static Color GRANTED_COLOR = new Color(0, 1, 0);

    public static Color TEXT_RED = new Color(0.9f, 0.26f, 0.09f, 1);

    public static Color TEXT_WHITE = new Color(1, 1, 1);

    #region Game Center

    /// <summary>
    /// Achievement ids are short names. ACHIEVEMENT_ID_START ends with a dot so it can sit in front
    /// of one, as in ACHIEVEMENT_ID_START + ACHIEVEMENT_FRONT_FLIP_ID.
    /// </summary>
    public const string ACHIEVEMENT_FRONT_FLIP_ID = "FrontFlip";

    public const string ACHIEVEMENT_BACK_FLIP_ID = "BackFlip";

    public const string ACHIEVEMENT_DEATH_ID = "Death";

    public const string ACHIEVEMENT_AIR_TIME_ID = "AirTime";

    public const string ACHIEVEMENT_METERS_TRAVELLED_ID = "MetersTravelled";
    
    public const string ACHIEVEMENT_ID_START = "com.talvino.ach.";
    
    #endregion

}
