/*
 * Sets the inherited tuning fields to this car's figures in its constructor, as max/min pairs plus
 * single bounciness, centre-of-mass and drive-type values.
 */
using UnityEngine;

public class GhettoSettings : BaseCarSettings
{
    public GhettoSettings()
    {
        maxTorque = -8100f;
        minTorque = -5200f;

        maxSpeed = 120f;
        minSpeed = 60f;

        maxSpin = 85f;
        minSpin = 48f;

        maxSuspensionFrequency = 3.5f;
        minSuspensionFrequency = 2.9f;

        maxSuspensionDamp = 0.5f;
        minSuspensionDamp = 0.1f;

        maxGrip = 0.32f;
        minGrip = 0.1f;

        // The stabilizer range is only 2 wide, -18 to -16, and both ends are negative.
        maxStabilizer = -18f;
        minStabilizer = -16f;

        maxBodyGrip = 0.9f;
        minBodyGrip = 0.4f;

        bodyBounciness = 0f;

        centerOfMass = new Vector2(0, -0.25f);
        carType = Enums.CarType.FourWheelDrive;

    }

}
