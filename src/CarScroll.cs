using UnityEngine;

/// <summary>
/// The garage's car carousel: it slides the cars so the chosen one sits in the centre, and makes
/// that car the current vehicle.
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

    // Holds the car items side by side; it moves, this object stays in the centre.
    public Transform Cars;
    [Range(0, 1)]
    public float Slow = 0.2f;

    private Vector3 target;
    private Vector3 velocity;
    private bool isSnapping;

    void Update()
    {
        if (isSnapping)
        {
            Cars.localPosition = Vector3.SmoothDamp(Cars.localPosition, target, ref velocity, Slow);
        }
    }

    /// <summary>
    /// Centres the item's car and makes it the current vehicle; a new current vehicle also takes
    /// the garage slot.
    /// </summary>
    public void SetSnapPoint(CarItem item)
    {
        if (GameInfo.CurrentVehicle != item.Vehicle)
        {
            GameInfo.CurrentVehicle = item.Vehicle;
            UIManagerMenu.instance.SetCarPrefab();
        }
        target = new Vector3(-item.transform.localPosition.x, Cars.localPosition.y, Cars.localPosition.z);
        isSnapping = true;
    }
}
