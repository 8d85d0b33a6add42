using UnityEngine;

/// <summary>
/// Tuning ranges of a car: each min/max pair is spread over the upgrade levels. Torque and stabilizer
/// values are negative.
/// </summary>
public abstract class BaseCarSettings
{
    public float maxTorque, minTorque;
    public float maxSpeed, minSpeed;
    public float maxSpin, minSpin;
    public float maxSuspensionFrequency, minSuspensionFrequency;
    public float maxSuspensionDamp, minSuspensionDamp;
    public float maxGrip, minGrip;
    public float maxStabilizer, minStabilizer;
    public float maxBodyGrip, minBodyGrip;
    public float bodyBounciness;
    public Vector2 centerOfMass;
    public Enums.CarType carType;
}
