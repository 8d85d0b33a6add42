using UnityEngine;

/// <summary>
/// The Escobar car's bed: it counts the sacks lying in it as they fall in and out, and shows the
/// count on the top bar.
/// </summary>
public class SackCounter : MonoBehaviour
{
    private static SackCounter _instance;

    /// <summary>
    /// Null when the car has no bed.
    /// </summary>
    public static SackCounter instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SackCounter>();
            }
            return _instance;
        }
    }

    public int SackCount { get; private set; }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name.StartsWith("Sack"))
        {
            SackCount++;
            Show();
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name.StartsWith("Sack"))
        {
            SackCount--;
            Show();
        }
    }

    private void Show()
    {
        // The bed rides in the menu too, where there is no top bar.
        if (UIManagerGame.instance != null)
        {
            UIManagerGame.instance.SetSackCount(SackCount);
        }
    }
}
