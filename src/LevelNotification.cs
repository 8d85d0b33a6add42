using UnityEngine;

/// <summary>
/// The badge that tells of unclaimed achievement prizes: its sprite shows while this is enabled.
/// </summary>
public class LevelNotification : MonoBehaviour
{
    void OnEnable()
    {
        GetComponent<SpriteRenderer>().enabled = true;
    }

    void OnDisable()
    {
        GetComponent<SpriteRenderer>().enabled = false;
    }
}
