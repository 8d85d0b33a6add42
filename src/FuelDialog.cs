using UnityEngine;

/// <summary>
/// The fuel window.
/// </summary>
public class FuelDialog : MonoBehaviour
{
    public void Refresh() { }
}
