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
    public TextMesh Fuel;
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
    public GameObject BuyDialog;
    public SuperDialog ExitDialog;
    public GameObject LoadingMask;
    public TextMesh LoadingText;
    public GameObject FacebookConnectButton;
    public GameObject FacebookLogoutButton;

    // The window each open dialog returns to when it is hidden.
    private readonly Dictionary<Enums.Window, Enums.Window> returnWindows = new Dictionary<Enums.Window, Enums.Window>();

    /// <summary>
    /// Opens the window GameInfo.CurrentWindow names: the start screen on a first start, or the
    /// garage, tuning or map on a return, when the curtain closed on the way here opens.
    /// </summary>
    private void Start()
    {
        UpdateStats();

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
        Fuel.text = BellariaUtils.GetFuelText();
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

    public void LoadGarage()
    {
        GaragePanel.SetActive(true);
        GameInfo.CurrentWindow = Enums.Window.Garage;
    }

    public void HideGarage()
    {
        GaragePanel.SetActive(false);
    }

    public void SetCarPrefab() { }

    public void LoadTuning()
    {
        TuningPanel.SetActive(true);
        GameInfo.CurrentWindow = Enums.Window.Tuning;
    }

    public void HideTuning()
    {
        TuningPanel.SetActive(false);
    }

    public IEnumerator FadeOutTuning()
    {
        yield break;
    }

    public void LoadEpisodeSelector()
    {
        EpisodeSelectorPanel.SetActive(true);
        GameInfo.CurrentWindow = Enums.Window.EpisodeSelector;
    }

    public IEnumerator FadeOutEpisodeSelector()
    {
        yield break;
    }

    public void ShowShop(Enums.Window previousWindow, Enums.CreditType creditType) { }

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

    public void ShowLevelPreview()
    {
        ShowWindow(LevelPreviewPanel, Enums.Window.LevelPreview);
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

    public void ShowAchievementsTab() { }

    public void ShowStatsTab() { }

    public void ShowOutOfCoinsDialog(int coinsMissing, int gemsNeeded, int price) { }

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
        HideWindow(BuyDialog, Enums.Window.BuyDialog);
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

    public void ChangeTab(Enums.Tab tab) { }
}
