using UnityEngine;

/// <summary>
/// The out-of-coins dialog: it shows the coins missing and the gems that buy them, and hands itself
/// to its use-gems button.
/// </summary>
public class GemDialog : MonoBehaviour
{
    public int CoinsMissing;
    public int GemsNeeded;

    public TextMesh CoinsMissingText;
    public TextMesh GemsNeededText;
    public Button UseGemsButton;

    void OnEnable()
    {
        CoinsMissingText.text = CoinsMissing.ToString();
        GemsNeededText.text = GemsNeeded.ToString();
        UseGemsButton.ComponentParameter = this;
    }
}
