/*
 * Sets the inherited tuning fields to this car's figures in its constructor, as max/min pairs plus
 * single bounciness, centre-of-mass and drive-type values.
 */
using UnityEngine;

public class HillbillySettings : BaseCarSettings
{
    public HillbillySettings() 
    {
        maxTorque = -7500f;
        minTorque = -4100f;

        maxSpeed = 95f;
        minSpeed = 62f;

        maxSpin = 145f;
        minSpin = 65f;

        maxSuspensionFrequency = 5f;
        minSuspensionFrequency = 3.5f;

        maxSuspensionDamp = 0.75f;
        minSuspensionDamp = 0.35f;

        // Apart from torque, speed, spin and a lower max grip, the suspension, stabilizer, body
        // and centre-of-mass values match DolanSettings.
        maxGrip = 0.37f;
        minGrip = 0.05f;

        maxStabilizer = -64f;
        minStabilizer = -48f;

        maxBodyGrip = 0.5f;
        minBodyGrip = 0.25f;

        bodyBounciness = 0.15f;

        centerOfMass = new Vector2(0f, -0.85f);
        carType = Enums.CarType.FourWheelDrive; 

    }

}
