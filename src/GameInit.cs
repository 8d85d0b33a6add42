/*
 * Sets up the game scene. Awake resets the GameManager match flags. Start brings up the curtain,
 * loads the level prefab or seeds progression data when none exists, applies prologue tutorial
 * settings, fills the currency labels and spawns the player's vehicle. Player data is saved when
 * the application quits or loses focus, and CreateBoss creates the boss vehicle for an episode.
 */
using UnityEngine;

public class GameInit : MonoBehaviour
{
    private static GameInit _instance = null;

    public static GameInit instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameInit>();
            }
            return _instance;
        }
    }

    public GameObject TutorialObject;
    public GameObject CurtainPanelObject;

    [Range(1f, 1f)]
    GameObject aiCar;

    GameObject car;

    /// <summary>
    /// IsRunning is set after IsDead on purpose. The IsDead setter makes IsRunning the opposite of
    /// its value, so setting IsDead to false would otherwise leave IsRunning true. The
    /// RalvarexGenerator component is removed when progression already exists, because only
    /// SeedData uses it.
    /// </summary>
    void Awake()
    {
        GameManager.IsDead = false;
        GameManager.IsPaused = false;
        GameManager.BossCountDown = false;
        GameManager.IsRunning = false;
        GameManager.DynamiteRunning = false;

        if (PlayerProgression.Initialized && FindObjectOfType<RalvarexGenerator>() != null)
        {
            Destroy(FindObjectOfType<RalvarexGenerator>());
        }
    }

    void Start()
    {
		Translatable.Init ();

        // A curtain brought over from the previous scene is simply toggled. When there is none, a
        // new one is created and its buttons are removed first. In both cases the buttons are
        // enabled one second later in scaled time.
        if (CurtainPanel.instance != null)
        {
            CurtainPanel.instance.Toggle();
            Invoke("EnableButtons", 1.0f);
        }
        else
        {
            Instantiate(CurtainPanelObject);
            CurtainPanel.instance.DestroyButtons();
            CurtainPanel.instance.Toggle();
            Invoke("EnableButtons", 1.0f);
        }

        GameInfo.NextScene = Enums.Scene.Menu;

        if (PlayerProgression.Initialized == false)
        {
            SeedData();
        }
        else
        {
            // The level prefab path is the episode's level folder followed by the checkpoint
            // number, for example "<folder>/3" for checkpoint 3.
            Instantiate(Resources.Load(GameInfo.CurrentEpisodeData.LevelFolder + "/" + GameInfo.CurrentCheckpoint));
        }

        

        // The prologue turns on the tutorial and replaces the current vehicle with one at 5
        // upgrades in each category.
        if (GameInfo.CurrentEpisodeData.Code == Enums.Episode.Prologue)
        {
            GameInfo.Tutorial = true;
            TutorialObject.SetActive(true);
            GameInfo.HelmetEnabled = true;
            GameInfo.BoostEnabled = true;
            GameInfo.CurrentVehicle = new FreakData.DolanCar()
                {
                    TopSpeedUpgrades = 5,
                    TireUpgrades = 5,
                    SpinUpgrades = 5,
                    SuspensionUpgrades = 5
                };
        }

        GameObject.Find ("Coins Text").GetComponent<TextMesh> ().text = PlayerProgression.Credits.ToString ();
        GameObject.Find ("Food Text").GetComponent<TextMesh> ().text = PlayerProgression.PremiumCredits.ToString ();

        if (GameInfo.CurrentVehicle != null)
        {
			// A new car is created only when no object tagged Player is already in the scene, so
			// there is never a second car.
			if(GameObject.FindGameObjectWithTag("Player")==null){
            car = Instantiate(Resources.Load<GameObject>(GameInfo.CurrentVehicle.Path)) as GameObject;
            car.name = GameInfo.CurrentVehicle.PrefabName; 
			}
        }
    }

    void EnableButtons()
    {
        GameEvents.instance.BackButtonDisabled = false;
        GameEvents.instance.GUIButtonsDisabled = false;
    }

    void OnApplicationQuit()
    {
        BellariaUtils.SavePlayerData();
    }

    /// <summary>
    /// Data is saved only when focus is lost, not when it returns.
    /// </summary>
    void OnApplicationFocus(bool value)
    {
        if (!value)
        {
            BellariaUtils.SavePlayerData();
        }
    }

    /// <summary>
    /// Used when the scene starts without initialized progression. A RalvarexGenerator in the scene
    /// provides the car, upgrades, episode and checkpoint. If none is present, the first Hillbilly
    /// level prefab is loaded and its generator is used. Checkpoint data is taken from the
    /// generator only outside the tutorial.
    /// </summary>
    private void SeedData()
    {
        var theGenerator = FindObjectOfType<RalvarexGenerator>();

        BellariaUtils.SetFrameCap();

        PlayerProgression.Episodes = BellariaUtils.CreateBaseEpisodes();
        PlayerProgression.FreakItems = BellariaUtils.CreateFreakItems();

        if (theGenerator == null)
        {
            theGenerator = (Instantiate(Resources.Load("Episodes/Hillbilly/" + 1)) as GameObject).GetComponent<RalvarexGenerator>();
        }

        GameInfo.CurrentVehicle = BellariaUtils.CreateVehicle(theGenerator.Car);
        GameInfo.CurrentVehicle.TopSpeedUpgrades = theGenerator.SpeedUpgrades;
        GameInfo.CurrentVehicle.SpinUpgrades = theGenerator.SpinUpgrades;
        GameInfo.CurrentVehicle.SuspensionUpgrades = theGenerator.SuspensionUpgrades;
        GameInfo.CurrentVehicle.TireUpgrades = theGenerator.TireUpgrades;

        GameInfo.CurrentEpisodeData = BellariaUtils.CreateEpisode(theGenerator.CurrentEpisode);

        GameInfo.HelmetEnabled = true;
        GameInfo.BoostEnabled = true;

        BellariaUtils.GetFreakItem<FreakData.Boost>().Bought = true;
        GameInfo.BoostCount = 69;
        GameInfo.CurrentEpisode = (int)theGenerator.CurrentEpisode;

        if (GameInfo.CurrentEpisode == (int)Enums.Episode.Prologue)
        {
            GameInfo.Tutorial = true;
            TutorialObject.SetActive(true);
        }

        if (GameInfo.Tutorial == false)
        {
            GameInfo.CurrentCheckpoint = theGenerator.Checkpoint;
            GameInfo.CurrentEpisodeData = PlayerProgression.Episodes[GameInfo.CurrentEpisode - 1];
            GameInfo.CurrentCheckpointData = PlayerProgression.Episodes[GameInfo.CurrentEpisode - 1].Checkpoints[theGenerator.Checkpoint - 1];
        }

    }

    /// <summary>
    /// Loads the boss prefab for the five listed episodes. For any other episode it returns
    /// whatever aiCar already holds, which is null on the first call.
    /// </summary>
    public GameObject CreateBoss(Enums.Episode episode)
    {
        switch (episode)
        {
            case Enums.Episode.Hillbilly:
                aiCar = Instantiate(Resources.Load("Episodes/Hillbilly/Boss")) as GameObject;
                break;
            case Enums.Episode.Ghetto:
                aiCar = Instantiate(Resources.Load("Episodes/Ghetto/Boss")) as GameObject;
                break;
            case Enums.Episode.Scifi:
                aiCar = Instantiate(Resources.Load("Episodes/Scifi/Boss")) as GameObject;
                break;
            case Enums.Episode.Communism:
                aiCar = Instantiate(Resources.Load("Episodes/Communism/Boss")) as GameObject;
                break;
            case Enums.Episode.Escobar:
                aiCar = Instantiate(Resources.Load("Episodes/Escobar/Boss")) as GameObject;
                break;
        }

        return aiCar;
    }
}
