/*
 * Shares the car's state through static fields: Tire sets the wheel air and wheelie flags, Head
 * and StatsCounter read isAir, and StatsCounter reads airTime. While enabled, Update turns the
 * three air flags into isAir and a running airTime; disabling the component puts the values back
 * to their starting zeros.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarInfo : MonoBehaviour
{
    public static bool isRearAir = false;
    public static bool isFrontAir = false;
    public static bool isWheeling = false;
    public static bool isRearWheeling = false;
    public static bool isBodyAir = false;
    public static bool isAir = false;
    public static bool isScreeching = false;
    public static bool isBraking = false;

    public static float RPM = 0;
    public static float MaxRPM = 0;

    public static float Speed = 0;
    public static float MaxSpeed = 0;

    public static float airTime = 0;

    void Update()
    {
        // At 60 fps, 30 frames with both wheels and the body in the air give airTime of about 0.5.
        // One frame with a wheel down resets it to 0.
        if (isRearAir && isFrontAir && isBodyAir)
        {
            isAir = true;
            airTime += Time.deltaTime;
        }
        else
        {
            isAir = false;
            airTime = 0;
        }
    }

    void OnDisable()
    {
        // Static fields outlive the component, so clearing them here keeps the next enabled
        // instance from reading the previous run's values.
        Reset();
    }

    public static void Reset()
    {
        isRearAir = false;
        isFrontAir = false;
        isWheeling = false;
        isRearWheeling = false;
        isBodyAir = false;
        isAir = false;
        isScreeching = false;
        RPM = 0;
        MaxRPM = 0;
        Speed = 0;
        MaxSpeed = 0;
        airTime = 0;
    }

}
