using UnityEngine;

/// <summary>
/// The driver in the game scene.
/// </summary>
public class Dude : MonoBehaviour
{
    private static Dude _instance;

    public static Dude instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Dude>();
            }
            return _instance;
        }
    }

    public void Die(Enums.DeathType deathType) { }

    public void TakeHit(float factor) { }

    public void Land() { }

    public void FartFace() { }
}
