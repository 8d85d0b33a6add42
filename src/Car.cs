using UnityEngine;

/// <summary>
/// The player's car, on the body tagged "Player" under the car's root. It applies the current
/// vehicle's settings at its upgrade levels to its wheel joints and body, drives the wheels from
/// Direction, pushes while boosting and reports its state in CarInfo for the gauges and sounds.
/// </summary>
public class Car : MonoBehaviour
{
    private static Car _instance;

    public static Car instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Car>();
            }
            return _instance;
        }
    }

    // How long one boost shot pushes, and how hard.
    public float BoostTime = 1.5f;
    public float BoostForce = 40f;

    /// <summary>
    /// 1 is gas, -1 brake and reverse, 0 neither.
    /// </summary>
    public float Direction { get; set; }

    public bool IsFarting { get; set; }

    private bool motorsDisabled;
    private float boostLeft;
    private FreakData.Vehicle settingsVehicle;
    private BaseCarSettings settings;

    private float torque, speed, spin, stabilizer;
    private WheelJoint2D[] wheels;

    void Start()
    {
        wheels = transform.parent.GetComponentsInChildren<WheelJoint2D>();
    }

    public void DisableMotors(bool value)
    {
        motorsDisabled = value;
    }

    /// <summary>
    /// Spreads a setting's range over the upgrade levels: level 1 gives the bottom, level 7 the
    /// top.
    /// </summary>
    private static float ByLevel(float min, float max, int level)
    {
        return Mathf.Lerp(min, max, (float)(level - Constants.VEHICLE_MIN_UPGRADE) / (Constants.VEHICLE_TOP_UPGRADE - Constants.VEHICLE_MIN_UPGRADE));
    }

    private void ApplySettings(FreakData.Vehicle vehicle)
    {
        // A new settings object comes with every read, so it is kept for the vehicle.
        if (vehicle != settingsVehicle)
        {
            settingsVehicle = vehicle;
            settings = vehicle.CarSettings;
        }

        torque = ByLevel(settings.minTorque, settings.maxTorque, vehicle.TopSpeedUpgrades);
        speed = ByLevel(settings.minSpeed, settings.maxSpeed, vehicle.TopSpeedUpgrades);
        spin = ByLevel(settings.minSpin, settings.maxSpin, vehicle.SpinUpgrades);
        stabilizer = ByLevel(settings.minStabilizer, settings.maxStabilizer, vehicle.SpinUpgrades);
        float grip = GameInfo.PowerGripEnabled ? settings.maxGrip : ByLevel(settings.minGrip, settings.maxGrip, vehicle.TireUpgrades);

        foreach (WheelJoint2D wheel in wheels)
        {
            JointSuspension2D suspension = wheel.suspension;
            suspension.frequency = ByLevel(settings.minSuspensionFrequency, settings.maxSuspensionFrequency, vehicle.SuspensionUpgrades);
            suspension.dampingRatio = ByLevel(settings.minSuspensionDamp, settings.maxSuspensionDamp, vehicle.SuspensionUpgrades);
            wheel.suspension = suspension;
            SetGrip(wheel.collider2D, grip, 0f);
        }

        SetGrip(collider2D, ByLevel(settings.minBodyGrip, settings.maxBodyGrip, vehicle.TireUpgrades), settings.bodyBounciness);
        rigidbody2D.centerOfMass = settings.centerOfMass;
    }

    private static void SetGrip(Collider2D part, float friction, float bounciness)
    {
        if (part.sharedMaterial == null)
        {
            part.sharedMaterial = new PhysicsMaterial2D();
        }
        part.sharedMaterial.friction = friction;
        part.sharedMaterial.bounciness = bounciness;
    }

    /// <summary>
    /// Rear-wheel drive drives only the rear wheel, four-wheel drive both, six-wheel drive the
    /// middle one too.
    /// </summary>
    private bool IsDriven(WheelJoint2D wheel)
    {
        switch (settings.carType)
        {
            case Enums.CarType.RearWheelDrive:
                return wheel.CompareTag("rear_tire");
            default:
                return true;
        }
    }

    void FixedUpdate()
    {
        FreakData.Vehicle vehicle = GameInfo.CurrentVehicle;
        if (vehicle == null)
        {
            return;
        }

        ApplySettings(vehicle);

        bool driving = !GameManager.IsPaused && !GameManager.IsDead && !motorsDisabled;
        float drive = driving ? Direction : 0f;

        foreach (WheelJoint2D wheel in wheels)
        {
            JointMotor2D motor = wheel.motor;
            // Torque values are negative: that sign turns the wheels forward.
            motor.maxMotorTorque = Mathf.Abs(torque);
            motor.motorSpeed = drive * speed * Mathf.Sign(torque);
            wheel.motor = motor;
            wheel.useMotor = driving && drive != 0f && IsDriven(wheel);
        }

        bool bodyAir = IsBodyInTheAir();
        if (driving && bodyAir)
        {
            // In the air the pedals turn the car; the stabilizer works against the turning.
            rigidbody2D.AddTorque(-drive * spin + rigidbody2D.angularVelocity * -stabilizer * 0.01f);
        }

        if (IsFarting)
        {
            if (boostLeft <= 0f)
            {
                boostLeft = BoostTime;
            }
            boostLeft -= Time.fixedDeltaTime;
            rigidbody2D.AddForce(transform.right * BoostForce, ForceMode2D.Force);
            if (boostLeft <= 0f)
            {
                IsFarting = false;
            }
        }

        CarInfo.MaxRPM = speed;
        CarInfo.RPM = Mathf.Abs(drive) * speed;
        CarInfo.MaxSpeed = speed;
        CarInfo.Speed = rigidbody2D.velocity.magnitude;
        CarInfo.isBodyAir = bodyAir;
        CarInfo.isBraking = driving && drive < 0f;
        // The tires screech when braking or reversing against the car's motion.
        CarInfo.isScreeching = CarInfo.isBraking && rigidbody2D.velocity.x > 1f;
    }

    /// <summary>
    /// The body is in the air while nothing lies within a unit below it.
    /// </summary>
    private bool IsBodyInTheAir()
    {
        foreach (RaycastHit2D hit in Physics2D.RaycastAll(transform.position, -Vector2.up, 1f))
        {
            if (hit.transform.CompareTag("terrain") || hit.transform.CompareTag("board"))
            {
                return false;
            }
        }
        return true;
    }
}
