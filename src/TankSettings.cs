/*
 * Sets the inherited tuning fields to this car's figures in its constructor, as max/min pairs plus
 * single bounciness, centre-of-mass and drive-type values.
 */
using UnityEngine;

public class TankSettings : BaseCarSettings
{
    public TankSettings()
    {
        maxTorque = -7600f;
        minTorque = -5400f;

        maxSpeed = 105f;
        minSpeed = 75f;

        maxSpin = 75f;
        minSpin = 30f;

        maxSuspensionFrequency = 5f;
        minSuspensionFrequency = 2.4f;

        maxSuspensionDamp = 0.4f;
        minSuspensionDamp = 0.2f;

        maxGrip = 0.88f;
        minGrip = 0.35f;

        maxStabilizer = -18f;
        minStabilizer = -16f;

        maxBodyGrip = 2f;
        minBodyGrip = 0.4f;

        bodyBounciness = 0.05f;

        centerOfMass =  new Vector2(0f, -1.2f);
        // The only settings here that choose SixWheelDrive; the others use FourWheelDrive.
        carType = Enums.CarType.SixWheelDrive;

    }

}
