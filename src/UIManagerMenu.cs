using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Menu scene counterpart of UIManagerGame: the menu's windows and its top bar.
/// </summary>
public class UIManagerMenu : MonoBehaviour
{
    private static UIManagerMenu _instance;

    public static UIManagerMenu instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<UIManagerMenu>();
            }
            return _instance;
        }
    }

    public TextMesh GooglePlayConnectButton;
    public Sprite[] CheckpointIcons;
    public Sprite[] StarIcons;
    public GameObject OutOfOrderMask;
    public GameObject TuningPanel;
    public GameObject GaragePanel;
    public Transform MapHolder;

    public TextMesh Credits;
    public TextMesh PremiumCredits;
    public FuelGod FuelIndicator;
    public TextMesh PlayerLevel;
    public TextMesh Experience;
    public Transform ExperienceBar;

    public GameObject EpisodeSelectorPanel;
    public GameObject ShopPanel;
    public GameObject OptionsPanel;
    public GameObject OptionsTab;
    public GameObject CreditsTab;
    public GameObject FuelPanel;
    public GameObject LevelPreviewPanel;
    public GameObject BossPreviewPanel;
    public GameObject StatsPanel;
    public GameObject OutOfCoinsDialog;
    public GameObject BuyGemDialog;
    public SuperDialog ExitDialog;
    public GameObject LoadingMask;
    public TextMesh LoadingText;
    public GameObject FacebookConnectButton;
    public GameObject FacebookLogoutButton;

    public GameObject GarageSlot;
    public Transform TuningSlot;
    public Transform DudePoint;
    public GameObject CarTab;
    public GameObject CharacterTab;
    public GameObject FreakTab;

    // The window each open dialog returns to when it is hidden.
    private readonly Dictionary<Enums.Window, Enums.Window> returnWindows = new Dictionary<Enums.Window, Enums.Window>();

    /// <summary>
    /// Opens the window GameInfo.CurrentWindow names: the start screen on a first start, or the
    /// garage, tuning or map on a return, when the curtain closed on the way here opens.
    /// </summary>
    private void Start()
    {
        GameInfo.GarageSlot = GarageSlot;
        UpdateStats();
        SetFacebookButtons(FB.IsLoggedIn);

        switch (GameInfo.CurrentWindow)
        {
            case Enums.Window.Garage:
                LoadGarage();
                break;
            case Enums.Window.Tuning:
                LoadTuning();
                break;
            case Enums.Window.EpisodeSelector:
                LoadEpisodeSelector();
                break;
            default:
                GameInfo.CurrentWindow = Enums.Window.Start;
                return;
        }

        CurtainPanel.instance.Toggle();
    }

    private bool IsOpen(Enums.Window window)
    {
        return returnWindows.ContainsKey(window);
    }

    private void ShowWindow(GameObject panel, Enums.Window window)
    {
        if (!IsOpen(window))
        {
            returnWindows[window] = GameInfo.CurrentWindow;
        }
        // The menu's scripts read the window the new one opened over.
        if (GameInfo.CurrentWindow != window)
        {
            GameInfo.PreviousWindow = GameInfo.CurrentWindow;
        }
        if (panel != null)
        {
            panel.SetActive(true);
        }
        GameInfo.CurrentWindow = window;
    }

    private void HideWindow(GameObject panel, Enums.Window window)
    {
        if (panel != null)
        {
            panel.SetActive(false);
        }
        if (IsOpen(window))
        {
            if (GameInfo.CurrentWindow == window)
            {
                GameInfo.CurrentWindow = returnWindows[window];
            }
            returnWindows.Remove(window);
        }
    }

    /// <summary>
    /// Refreshes the top bar: credits, gems, fuel, level and the experience toward the next level.
    /// </summary>
    public void UpdateStats()
    {
        Credits.text = PlayerProgression.Credits.ToString();
        PremiumCredits.text = PlayerProgression.PremiumCredits.ToString();
        FuelIndicator.Refresh();
        PlayerLevel.text = PlayerProgression.Level.ToString();
        Experience.text = PlayerProgression.Experience + "/" + GameInfo.ExpNeededForNextLevel;
        ExperienceBar.localScale = new Vector3(Mathf.Lerp(0, 1, (float)PlayerProgression.Experience / (float)GameInfo.ExpNeededForNextLevel), ExperienceBar.localScale.y, ExperienceBar.localScale.z);
    }

    /// <summary>
    /// A mask over the menu that takes the taps, with the key's translated text.
    /// </summary>
    public void SetLoadingMask(bool visible, string textKey)
    {
        CancelInvoke();
        LoadingMask.SetActive(visible);
        LoadingText.text = Translatable.GetTranslation(textKey);
    }

    /// <summary>
    /// The same mask, hidden again after timeout seconds.
    /// </summary>
    public void SetLoadingMask(bool visible, float timeout, string textKey)
    {
        SetLoadingMask(visible, textKey);
        if (visible)
        {
            Invoke("HideLoadingMask", timeout);
        }
    }

    private void HideLoadingMask()
    {
        LoadingMask.SetActive(false);
    }

    public void SetFacebookButtons(bool loggedIn)
    {
        FacebookConnectButton.SetActive(!loggedIn);
        FacebookLogoutButton.SetActive(loggedIn);
    }

    /// <summary>
    /// Opens the garage with the current car in its slot and centred in the car list.
    /// </summary>
    public void LoadGarage()
    {
        GaragePanel.SetActive(true);
        GameInfo.CurrentWindow = Enums.Window.Garage;

        if (GameInfo.CarPrefab == null)
        {
            SetCarPrefab();
        }
        GameInfo.CarPrefab.transform.parent = GarageSlot.transform;
        GameInfo.CarPrefab.transform.position = GarageSlot.transform.FindChild("Garage Slot").position;

        foreach (CarItem car in GaragePanel.GetComponentsInChildren<CarItem>())
        {
            if (car.Vehicle == GameInfo.CurrentVehicle)
            {
                CarScroll.instance.SetSnapPoint(car);
            }
        }
    }

    public void HideGarage()
    {
        GaragePanel.SetActive(false);
    }

    /// <summary>
    /// Makes the current vehicle's car in the garage slot, with its upgrades shown. This object is
    /// the one that goes to the race, so it is kept kinematic in the menu.
    /// </summary>
    public void SetCarPrefab()
    {
        if (GameInfo.CarPrefab != null)
        {
            Destroy(GameInfo.CarPrefab);
        }

        GameInfo.CarPrefab = Instantiate(Resources.Load<GameObject>(GameInfo.CurrentVehicle.Path)) as GameObject;
        GameInfo.CarPrefab.name = GameInfo.CurrentVehicle.PrefabName;
        GameInfo.CarPrefab.transform.parent = GarageSlot.transform;
        GameInfo.CarPrefab.transform.position = GarageSlot.transform.FindChild("Garage Slot").position;
        // The slot is hidden when the car is made for a race from the map.
        GameInfo.CarPrefab.GetComponentsInChildren<Car>(true)[0].rigidbody2D.isKinematic = true;
        GameInfo.CarPrefab.GetComponent<UpgradeGraphics>().UpdateParts(GameInfo.CurrentVehicle);
    }

    /// <summary>
    /// Opens tuning for the current car: the car and the dude stand in the tuning slot, and the
    /// upgrades, items and boost can show the car's and the player's state.
    /// </summary>
    public void LoadTuning()
    {
        TuningPanel.SetActive(true);
        GameInfo.CurrentWindow = Enums.Window.Tuning;

        if (GameInfo.CarPrefab == null)
        {
            SetCarPrefab();
        }
        GameInfo.CarPrefab.transform.parent = TuningSlot;
        GameInfo.CarPrefab.transform.position = TuningSlot.position;

        global::TuningPanel panel = TuningPanel.GetComponent<global::TuningPanel>();
        panel.SetDude(DudePoint);
        panel.Refresh();

        foreach (UpgradeItem item in TuningPanel.GetComponentsInChildren<UpgradeItem>())
        {
            item.Refresh();
        }
        foreach (FreakShopItem item in TuningPanel.GetComponentsInChildren<FreakShopItem>())
        {
            item.Refresh();
        }
        foreach (BoostItem item in TuningPanel.GetComponentsInChildren<BoostItem>())
        {
            item.RefreshItem();
        }
    }

    public void HideTuning()
    {
        TuningPanel.SetActive(false);
    }

    /// <summary>
    /// Tuning's next: the tuning view fades out to the episode map, then the back button works again.
    /// </summary>
    public IEnumerator FadeOutTuning()
    {
        yield return new WaitForSeconds(0.5f);

        HideTuning();
        LoadEpisodeSelector();
        MenuEvents.instance.BackButtonDisabled = false;
    }

    /// <summary>
    /// Opens the episode map, scrolled back to where it was when the last race started.
    /// </summary>
    public void LoadEpisodeSelector()
    {
        EpisodeSelectorPanel.SetActive(true);
        GameInfo.CurrentWindow = Enums.Window.EpisodeSelector;

        if (GameInfo.PreviousMapPosition != 0f)
        {
            MapHolder.position = new Vector3(-GameInfo.PreviousMapPosition, MapHolder.position.y, MapHolder.position.z);
        }
    }

    /// <summary>
    /// The map's way back: it fades out to the garage, then the back button works again.
    /// </summary>
    public IEnumerator FadeOutEpisodeSelector()
    {
        yield return new WaitForSeconds(0.5f);

        EpisodeSelectorPanel.SetActive(false);
        LoadGarage();
        MenuEvents.instance.BackButtonDisabled = false;
    }

    /// <summary>
    /// Opens the shop, which returns to previousWindow, with the store's gem packs.
    /// </summary>
    public void ShowShop(Enums.Window previousWindow, Enums.CreditType creditType)
    {
        ShowWindow(ShopPanel, Enums.Window.Shop);
        returnWindows[Enums.Window.Shop] = previousWindow;
        ShopPanel.GetComponentInChildren<IAPItems>().InitAndFormat();
    }

    public void HideShop()
    {
        HideWindow(ShopPanel, Enums.Window.Shop);
    }

    public void ShowOptions()
    {
        ShowWindow(OptionsPanel, Enums.Window.Options);
        ShowOptionsTab();
        GameObject.Find("SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.SFXEnabled;
        GameObject.Find("Music Button/Music Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.MusicEnabled;
    }

    public void HideOptions()
    {
        HideWindow(OptionsPanel, Enums.Window.Options);
    }

    public void ShowOptionsTab()
    {
        CreditsTab.SetActive(false);
        OptionsTab.SetActive(true);
    }

    public void ShowCreditsTab()
    {
        OptionsTab.SetActive(false);
        CreditsTab.SetActive(true);
    }

    public void ShowFuelWindow()
    {
        ShowWindow(FuelPanel, Enums.Window.Fuel);
    }

    public void HideFuelWindow()
    {
        HideWindow(FuelPanel, Enums.Window.Fuel);
    }

    /// <summary>
    /// Previews GameInfo's current checkpoint: its objectives and which are done, its best time and
    /// the fuel a race costs.
    /// </summary>
    public void ShowLevelPreview()
    {
        ShowWindow(LevelPreviewPanel, Enums.Window.LevelPreview);

        Transform preview = LevelPreviewPanel.transform;
        CheckpointData checkpoint = GameInfo.CurrentCheckpointData;

        preview.FindChild("Title Text").GetComponent<TextMesh>().text = Translatable.GetTranslation(Constants.Maps[GameInfo.CurrentEpisode], false) + " " + GameInfo.CurrentCheckpoint;

        for (int i = 0; i < 3; i++)
        {
            Transform challenge = preview.FindChild("Challenge Container/Challenge " + (i + 1));
            challenge.gameObject.SetActive(i < checkpoint.Objectives.Count);
            if (i < checkpoint.Objectives.Count)
            {
                challenge.FindChild("Challenge Text").GetComponent<TextMesh>().text = ObjectiveText(checkpoint.Objectives[i]);
                challenge.FindChild("Challenge OK Icon").GetComponent<SpriteRenderer>().enabled = checkpoint.Objectives[i].Done;
            }
        }

        // A checkpoint not yet finished has no best time.
        preview.FindChild("Best Time Text").GetComponent<TextMesh>().text = checkpoint.BestTime > 0f ? BellariaUtils.GetClockFormat(checkpoint.BestTime, Enums.ClockFormat.WatchClock) : "-";
        preview.FindChild("Play Button/Fuel Cost Text").GetComponent<TextMesh>().text = GameInfo.CurrentEpisodeData.FuelCost.ToString();
    }

    private static string ObjectiveText(Objective objective)
    {
        if (objective is FastTime)
        {
            return Translatable.GetTranslation("Challenge.BeatTime", false) + " " + BellariaUtils.GetClockFormat((objective as FastTime).Requirement, Enums.ClockFormat.Basic);
        }
        if (objective is NoDamage)
        {
            return Translatable.GetTranslation("Challenge.NoDamage", false);
        }
        if (objective is BallSack)
        {
            string[] sacks = { "Challenge.DeliverOneSack", "Challenge.DeliverTwoSacks", "Challenge.DeliverThreeSacks" };
            return Translatable.GetTranslation(sacks[Mathf.Clamp((int)(objective as BallSack).Requirement, 1, 3) - 1], false);
        }
        return Translatable.GetTranslation("Challenge.Complete", false);
    }

    public void HideLevelPreview()
    {
        HideWindow(LevelPreviewPanel, Enums.Window.LevelPreview);
    }

    public void ShowBossPreview()
    {
        ShowWindow(BossPreviewPanel, Enums.Window.BossPreview);
    }

    public void HideBossPreview()
    {
        HideWindow(BossPreviewPanel, Enums.Window.BossPreview);
    }

    public void ShowStatsWindow()
    {
        ShowWindow(StatsPanel, Enums.Window.Stats);
    }

    public void HideStatsWindow()
    {
        HideWindow(StatsPanel, Enums.Window.Stats);
    }

    public void ShowAchievementsTab()
    {
        StatsPanel.GetComponent<StatsDialog>().SwitchTab(Enums.StatsTab.Achievements);
    }

    public void ShowStatsTab()
    {
        StatsPanel.GetComponent<StatsDialog>().SwitchTab(Enums.StatsTab.Stats);
    }

    public void ShowOutOfCoinsDialog(int coinsMissing, int gemsNeeded, int price)
    {
        GemDialog dialog = OutOfCoinsDialog.GetComponent<GemDialog>();
        dialog.CoinsMissing = coinsMissing;
        dialog.GemsNeeded = gemsNeeded;
        // Reopened so that the dialog shows the new amounts.
        OutOfCoinsDialog.SetActive(false);
        ShowWindow(OutOfCoinsDialog, Enums.Window.UseGems);
    }

    public void HideOutOfCoinsDialog()
    {
        HideWindow(OutOfCoinsDialog, Enums.Window.UseGems);
    }

    public void ShowBuyGemConfirmation()
    {
        ShowWindow(BuyGemDialog, Enums.Window.BuyGems);
    }

    public void HideBuyGemConfirmation()
    {
        HideWindow(BuyGemDialog, Enums.Window.BuyGems);
    }

    public void HideBuyDialog()
    {
        HideWindow(null, Enums.Window.BuyDialog);
    }

    public void ShowExitConfirmationDialog()
    {
        ShowWindow(null, Enums.Window.QuitConfirmation);
        ExitDialog.Show();
    }

    public void HideExitConfirmationDialog()
    {
        ExitDialog.Hide();
        HideWindow(null, Enums.Window.QuitConfirmation);
    }

    public void ChangeTab(Enums.Tab tab)
    {
        GameInfo.CurrentTab = tab;
        CarTab.SetActive(tab == Enums.Tab.Car);
        CharacterTab.SetActive(tab == Enums.Tab.Character);
        FreakTab.SetActive(tab == Enums.Tab.FreakStuff);
    }
}
