/*
 * Sets the inherited tuning fields to this car's figures in its constructor, as max/min pairs plus
 * single bounciness, centre-of-mass and drive-type values.
 */
using UnityEngine;

public class ScifiSettings : BaseCarSettings
{
    public ScifiSettings()
    { 

        maxTorque = -5400f;
        minTorque = -4900f;

        // The speed range is only 9 wide, 93 to 102, much narrower than the other cars here.
        maxSpeed = 102f;
        minSpeed = 93f;

        maxSpin = 130f;
        minSpin = 70f;

        maxSuspensionFrequency = 3.0f;
        minSuspensionFrequency = 2.10f;

        maxSuspensionDamp = 0.75f;
        minSuspensionDamp = 0.25f;

        maxGrip = 0.4f;
        minGrip = 0.18f;

        maxStabilizer = -48f;
        minStabilizer = -16f;

        maxBodyGrip = 1.5f;
        minBodyGrip = 0.6f;

        bodyBounciness = 0.5f;

        centerOfMass = new Vector2(0.05f, 0);
        carType = Enums.CarType.FourWheelDrive;

    }

}
