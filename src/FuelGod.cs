using UnityEngine;

/// <summary>
/// The top bar's fuel indicator.
/// </summary>
public class FuelGod : MonoBehaviour
{
    public void Refresh() { }
}
