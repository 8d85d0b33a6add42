using UnityEngine;
using System.Collections;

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

    private void Start()
    {
        UpdateStats();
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

    public void SetLoadingMask(bool visible, string textKey) { }

    public void SetLoadingMask(bool visible, float timeout, string textKey) { }

    public void SetFacebookButtons(bool loggedIn) { }

    public void LoadGarage() { }

    public void HideGarage() { }

    public void SetCarPrefab() { }

    public void LoadTuning() { }

    public void HideTuning() { }

    public IEnumerator FadeOutTuning()
    {
        yield break;
    }

    public void LoadEpisodeSelector() { }

    public IEnumerator FadeOutEpisodeSelector()
    {
        yield break;
    }

    public void ShowShop(Enums.Window previousWindow, Enums.CreditType creditType) { }

    public void HideShop() { }

    public void ShowOptions() { }

    public void HideOptions() { }

    public void ShowOptionsTab() { }

    public void ShowCreditsTab() { }

    public void ShowFuelWindow() { }

    public void HideFuelWindow() { }

    public void ShowLevelPreview() { }

    public void HideLevelPreview() { }

    public void ShowBossPreview() { }

    public void HideBossPreview() { }

    public void ShowStatsWindow() { }

    public void HideStatsWindow() { }

    public void ShowAchievementsTab() { }

    public void ShowStatsTab() { }

    public void ShowOutOfCoinsDialog(int coinsMissing, int gemsNeeded, int price) { }

    public void HideOutOfCoinsDialog() { }

    public void ShowBuyGemConfirmation() { }

    public void HideBuyGemConfirmation() { }

    public void HideBuyDialog() { }

    public void ShowExitConfirmationDialog() { }

    public void HideExitConfirmationDialog() { }

    public void ChangeTab(Enums.Tab tab) { }
}
