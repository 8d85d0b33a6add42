using UnityEngine;

/// <summary>
/// The options' language picker: steps through Constants.AvailableLanguages, stores and applies the
/// choice, shows its flag and retranslates the menu's texts.
/// </summary>
public class FlagSelector : MonoBehaviour
{
    private static FlagSelector _instance;

    public static FlagSelector instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<FlagSelector>();
            }
            return _instance;
        }
    }

    public SpriteRenderer Flag;
    // One flag per entry of Constants.AvailableLanguages, in the same order.
    public Sprite[] Flags;

    void OnEnable()
    {
        ShowFlag();
    }

    public void NextLanguage()
    {
        Step(1);
    }

    public void PreviousLanguage()
    {
        Step(-1);
    }

    private int CurrentIndex()
    {
        return System.Array.IndexOf(Constants.AvailableLanguages, BellariaUtils.GetLanguageString());
    }

    private void Step(int direction)
    {
        int count = Constants.AvailableLanguages.Length;
        // An unknown stored language counts as the first one.
        int index = (Mathf.Max(CurrentIndex(), 0) + direction + count) % count;

        BellariaUtils.SetLanguage(Constants.AvailableLanguages[index]);
        Translatable.Init();
        ShowFlag();

        foreach (Translatable text in FindObjectsOfType<Translatable>())
        {
            if (text.Key != string.Empty)
            {
                text.ChangeText(text.Key);
            }
        }
        foreach (CarItem car in FindObjectsOfType<CarItem>())
        {
            car.Retranslate();
        }
        foreach (UpgradeItem upgrade in FindObjectsOfType<UpgradeItem>())
        {
            upgrade.Retranslate();
        }
    }

    private void ShowFlag()
    {
        Flag.sprite = Flags[Mathf.Max(CurrentIndex(), 0)];
    }
}
