using UnityEngine;

/// <summary>
/// A highlighted label; its child TextMesh is drawn in front.
/// </summary>
public class Hilight : MonoBehaviour
{
}
