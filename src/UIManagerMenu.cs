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

    public void UpdateStats() { }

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
