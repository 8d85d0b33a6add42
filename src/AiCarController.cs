using UnityEngine;

/// <summary>
/// Drives the boss car's wheels from its AiCar's throttle; with both wheels off the ground it turns
/// the frame level again. The wheels report ground through WheelTouchingGround.
/// </summary>
public class AiCarController : MonoBehaviour
{
    public bool debugging;
    public bool fWheelDown;
    public bool rWheelDown;
    public GameObject frame;

    public float Speed = 80f;
    public float Torque = 6000f;
    public float AirControl = 30f;

    private AiCar brain;
    private WheelJoint2D[] wheels;

    void Start()
    {
        brain = GetComponentInChildren<AiCar>();
        wheels = GetComponentsInChildren<WheelJoint2D>();

        foreach (HeadCollision head in GetComponentsInChildren<HeadCollision>())
        {
            head.GetCarController(this);
        }
    }

    void FixedUpdate()
    {
        float throttle = brain.Throttle;

        foreach (WheelJoint2D wheel in wheels)
        {
            JointMotor2D motor = wheel.motor;
            motor.maxMotorTorque = Torque;
            // A negative motor speed turns the wheels forward.
            motor.motorSpeed = -throttle * Speed;
            wheel.motor = motor;
            wheel.useMotor = throttle > 0f;
        }

        if (!fWheelDown && !rWheelDown)
        {
            // In the air the frame is turned back toward level.
            float tilt = Mathf.DeltaAngle(0f, frame.transform.eulerAngles.z);
            frame.GetComponent<Rigidbody2D>().AddTorque(-tilt * AirControl * 0.01f);
        }

        AiCarInfo.MaxRPM = Speed;
        AiCarInfo.RPM = throttle * Speed;
        AiCarInfo.MaxSpeed = Speed;
        AiCarInfo.Speed = frame.GetComponent<Rigidbody2D>().velocity.magnitude;
        AiCarInfo.isFrontAir = !fWheelDown;
        AiCarInfo.isRearAir = !rWheelDown;
        AiCarInfo.isBodyAir = !fWheelDown && !rWheelDown;
    }
}
