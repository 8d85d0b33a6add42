using UnityEngine;

/// <summary>
/// The options' language picker.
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

    public void NextLanguage() { }

    public void PreviousLanguage() { }
}
