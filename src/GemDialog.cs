using UnityEngine;

/// <summary>
/// The out-of-coins dialog.
/// </summary>
public class GemDialog : MonoBehaviour
{
    public int CoinsMissing;
    public int GemsNeeded;
}
