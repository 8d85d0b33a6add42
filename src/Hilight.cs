using UnityEngine;

/// <summary>
/// A highlighted label: its TextMesh is drawn in front of the rest.
/// </summary>
public class Hilight : MonoBehaviour
{
    public int SortingOrder = 10;

    void OnEnable()
    {
        GetComponentInChildren<TextMesh>().renderer.sortingOrder = SortingOrder;
    }
}
