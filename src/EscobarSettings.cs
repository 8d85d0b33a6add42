/*
 * Sets the inherited tuning fields to this car's figures in its constructor, as max/min pairs plus
 * single bounciness, centre-of-mass and drive-type values.
 */
using UnityEngine;

public class EscobarSettings : BaseCarSettings
{
    public EscobarSettings() 
    {
        maxTorque = -7300f;
        minTorque = -5000f;

        maxSpeed = 85f;
        minSpeed = 65f;

        maxSpin = 110f;
        minSpin = 60f;

        maxSuspensionFrequency = 5f;
        minSuspensionFrequency = 3.9f;

        maxSuspensionDamp = 0.6f;
        minSuspensionDamp = 0.1f;

        maxGrip = 0.4f;
        minGrip = 0.18f;

        maxStabilizer = -8f;
        minStabilizer = -4f;

        maxBodyGrip = 1.5f;
        minBodyGrip = 0.25f;

        bodyBounciness = 0.3f;

        // An x offset of 1 is the largest of the car settings here; the others use 0 or 0.05.
        centerOfMass = new Vector2(1f, -0.85f);
        carType = Enums.CarType.FourWheelDrive;

    }

}
