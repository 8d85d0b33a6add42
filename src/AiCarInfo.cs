/*
 * Holds air, wheelie, screech, RPM and speed state in static fields, so any script can read or set
 * them without a reference. While an instance is enabled, Update derives isAir and airTime from
 * the air flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class AiCarInfo : MonoBehaviour
{
    public static bool isRearAir = false;
    public static bool isFrontAir = false;
    public static bool isWheeling = false;
    public static bool isRearWheeling = false;
    public static bool isBodyAir = false;
    public static bool isAir = false;
    public static bool isScreeching = false;

    public static float RPM = 0;
    public static float MaxRPM = 0;

    public static float Speed = 0;
    public static float MaxSpeed = 0;

    public static float airTime = 0;

    void Update()
    {
        // isAir needs all three flags at once. Any flag clearing drops airTime back to 0 in the
        // same frame.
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
}
