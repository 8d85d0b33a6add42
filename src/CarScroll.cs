using UnityEngine;

/// <summary>
/// The garage's car carousel.
/// </summary>
public class CarScroll : MonoBehaviour
{
    private static CarScroll _instance;

    public static CarScroll instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<CarScroll>();
            }
            return _instance;
        }
    }

    public void SetSnapPoint(CarItem item) { }
}
