/// <summary>
/// Collects the game's enumerations as nested types, so each is named Enums.X. Most start at 0 and
/// count up by one. Explicit values tie some of them together: Boss copies Episode numbers,
/// ObjectivesCompleted uses single bits, and TerrainLength uses powers of two. An unset enum field
/// holds 0, which is the first member of every enum here except NotificationType and TerrainLength,
/// where 0 names no member.
/// </summary>
public class Enums
{
    #region Bellaria Physics Enums

    public enum DeathType
    {
        TimeUp,

        Damage,

        Explode,

        BossLose
    }
    
    public enum TimeScale
    {
        Slow,

        Normal
    }

    #endregion

    public enum BlockType
    {
        Noise = 0,

        Generated = 1,

        Drawn = 2
    }

    public enum BlockLength
    {
        Short = 0,

        Medium = 1,

        Long = 2
    }

    public enum ClockFormat
    {
        Basic = 0,

        WatchClock,

        Casual
    }

    /// <summary>
    /// Each length doubles the one before: 1 &lt;&lt; 15 is 32768, 1 &lt;&lt; 16 is 65536 and 1
    /// &lt;&lt; 17 is 131072.
    /// </summary>
    public enum TerrainLength
    {
        Short = 1 << 15,

        Medium = 1 << 16,

        Long = 1 << 17
    }

    public enum Tab
    {
        Car,

        Character,

        FreakStuff
    }

    public enum OptionsTab
    {
        Options,

        Credits
    }
    
    public enum StatsTab
    {
        Achievements,

        Stats
    }

    public enum CarType
    {
        RearWheelDrive = 0,

        FourWheelDrive,

        SixWheelDrive
    }

    public enum Episode
    {
        Prologue = 0,

        Hillbilly,

        Ghetto,

        Scifi,

        Communism,

        Escobar,

        FreakCircus
    }

    /// <summary>
    /// Values run 0 to 15 in the listed order from Background to Foreground, so inserting a layer
    /// means renumbering everything after it.
    /// </summary>
    public enum SpriteLayer
    {
        Background = 0,

        StuffBehindRoad = 1,
        
        Coins = 2,
        
        Road = 3,

        StuffFrontOfRoad = 4,

        RoadActiveObjects = 5,

        StuffBehindBoss = 6,

        BossBody = 7,

        BossCar = 8,

        StuffFrontOfBoss = 9,

        StuffBehindPlayer = 10,

        PlayerBody = 11,

        PlayerCar = 12,

        StuffFrontOfPlayer = 13,

        RoadForegroundStaticObjects = 14,

        Foreground = 15
    }

    public enum FreakItem
    {
        Helmet = 0,

        GhostCar,

        PowerGrip,

        Boost
    }

    public enum BuyDialog
    {
        Car = 0,

        Upgrade,

        FreakStuff
    }

    /// <summary>
    /// Suspension is 2 and Tires is 3, the reverse of the order of the matching
    /// Constants.UPGRADE_*_LANGUAGE_KEY entries.
    /// </summary>
    public enum CarUpgrade
    {
        TopSpeed = 0,

        Spin = 1,

        Suspension = 2,

        Tires = 3
    }

    public enum Scene
    {
        Menu = 0,

        Init,

        Preloader,

        Game,

        Daily,

        CutScene
    }

    public enum Window
    {
        Splash = 0,

        Start = 1,

        EpisodeSelector = 2,

        Garage = 3,

        LevelPreview = 4,

        Tuning = 5,

        Game = 6,

        Pause = 7,

        Options = 8,

        BuyDialog = 9,

        Shop = 10,

        Fuel = 11,

        Retry = 12,

        Result = 13,

        Controls = 14,

        Stats = 15,

        Daily = 16,

        UseGems = 17,

        BuyGems = 18,

        /// <summary>
        /// From Rate on, values are implicit and continue after BuyGems = 18: Rate is 19, HowTo 20,
        /// and so on up to BossPreview at 26. Adding a member before Rate shifts all of them.
        /// </summary>
        Rate,

        HowTo,

        Credits,
        
        QuitConfirmation,

        Dead,

        Victory,

        OutOfFuel,

        BossPreview
    }
    
    public enum Achievement
    {
        FrontFlip = 0,

        BackFlip = 1,

        MetersTravelled = 2,

        AirTime = 3,

        Deaths = 4
    }

    /// <summary>
    /// Bosses enum, as a value of an episode.
    /// </summary>
    public enum Boss
    {
        /// <summary>
        /// Each boss takes its episode's number, so a cast through int moves between the two.
        /// (Enums.Boss)(int)Enums.Episode.Ghetto is Boss.Ghetto, 2, and Prologue, 0, maps to None.
        /// </summary>
        None = (int)Episode.Prologue,

        Hillbilly = (int)Episode.Hillbilly,

        Ghetto = (int)Episode.Ghetto,

        Scifi = (int)Episode.Scifi,

        Communism = (int)Episode.Communism,

        Escobar = (int)Episode.Escobar,

        FreakCircus = (int)Episode.FreakCircus,
    }

    public enum GameMode
    {
        Normal = 0,

        Challenge,

        Boss
    }

    public enum UISounds
    {
        Default = 0,

        Tab,

        Curtain,

        CashRegister,

        CheckpointChing,

        UpgradeSound,

        Gasoline,

        Splitter,

        Jingle,

        CheckpointJingle
    }

    public enum AndroidFamily
    {
        Two,

        Four
    }

    public enum CreditType
    {
        All,
        
        Credits,
        
        PremiumCredits
    }

    /// <summary>
    /// Values are spaced by 100 and none is 0, so a field never assigned matches no member.
    /// </summary>
    public enum NotificationType
    {
        DailyChallenge = 100,
                
        Refilled = 200,
        
        BossAvailable = 300,
        
        LongTimeNoSee = 400
    }

    public enum ItemType
    {
        /// <summary>
        /// Last only for one game.
        /// </summary>
        Consumable = 0,

        /// <summary>
        /// Stays with the player for ever
        /// </summary>
        Durable
    }

    public enum Objective
    {
        None = 0,

        Completed,

        FastTime,

        NoDamage,

        BallSackCount
    }

    /// <summary>
    /// Each objective gets one bit, so several combine with |: First | Third is 0x01 | 0x04 = 5.
    /// Without a [Flags] attribute, ToString on a combined value gives the number rather than
    /// member names.
    /// </summary>
    public enum ObjectivesCompleted
    {
        None = 0,

        First = 0x01,

        Second = 0x02,

        Third = 0x04,

        Fourth = 0x08,

        Fifth = 0x10
    }

    public enum Vehicle
    {
        First = 0,

        Second,

        Third,

        Fourth,

        Fifth,

        Sixth
    }

    public enum CutScene
    {
        PreScene,

        AfterScene
    }
    
    public enum Direction
    {
        Left,
        
        Right,
        
        Up,
        
        Down
    }
    
    public enum GUIPosition
    {
        TopLeft,
        
        TopRight,
        
        BottomLeft,
        
        BottomRight
    }
    
    public enum ScrollDirection
    {
        Horizontal,
        
        Vertical
    }

    public enum Language
    {
        Auto,

        English,

        Finnish,

        Spanish,

        Russian,

        Italy,
        
        Chinese,
        
        Korean
    }

    public enum GraphicsQuality
    {
        HD,
        
        SD
    }
}
