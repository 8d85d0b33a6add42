using UnityEngine;

/// <summary>
/// The player's car, on the body tagged "Player".
/// </summary>
public class Car : MonoBehaviour
{
    private static Car _instance;

    public static Car instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Car>();
            }
            return _instance;
        }
    }

    public float Direction { get; set; }

    public bool IsFarting { get; set; }

    public void DisableMotors(bool value) { }
}
