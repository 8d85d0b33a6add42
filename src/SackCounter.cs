using UnityEngine;

/// <summary>
/// Counts the sacks in the Escobar car's bed.
/// </summary>
public class SackCounter : MonoBehaviour
{
    private static SackCounter _instance;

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
}
