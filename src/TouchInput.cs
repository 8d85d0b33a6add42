/*
 * Each physics step while neither paused nor dead, turns touches on the on-screen Gas, Break and
 * Boost colliders into car.Direction, pressed-sprite scaling and boost use.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour
{
    public Car car;
    public Camera GUICamera;
    public GameObject GasSprite;
    public GameObject BrakeSprite;

    Vector3 pressedScale = new Vector3(0.28f, 0.28f, 1f);
    Vector3 normalScale = new Vector3(0.3f, 0.3f, 1f);

    // Use this for initialization
    void Start()
    {
        if (car == null)
            car = GameObject.FindGameObjectWithTag("Player").GetComponent<Car>();
    }

    void FixedUpdate()
    {
        if (!GameManager.IsPaused && !GameManager.IsDead)
        {
            Touch[] touches = Input.touches;

            // Resetting every step means the car coasts and the pedals look released as soon as no
            // touch rests on them.
            car.Direction = 0.0f;

            GasSprite.transform.localScale = normalScale;
            BrakeSprite.transform.localScale = normalScale;

            if (touches.Length > 0)
            {

                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Stationary || Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Moved)
                    {
                        // A zero-length ray tests only the touched point, converted to world space
                        // by the GUI camera.
                        RaycastHit2D hit = Physics2D.Raycast(GUICamera.ScreenToWorldPoint(touches[i].position), Vector2.zero);

                        if (hit.collider != null)
                        {
                            if (hit.collider.name == "Break")
                            {
                                BrakeSprite.transform.localScale = pressedScale;
                                car.Direction = -1.0f;
                            }

                            if (hit.collider.name == "Gas")
                            {
                                GasSprite.transform.localScale = pressedScale;

                                // Brake wins regardless of touch order: gas then brake ends at -1,
                                // and brake then gas stays -1.
                                if (car.Direction != -1.0f)
                                    car.Direction = 1.0f;
                            }

                            // UseBoost is called on every physics step a touch rests on Boost, not
                            // once per press.
                            if (hit.collider.name == "Boost")
                                GameEvents.instance.UseBoost();
                        }
                    }
                }
            }
        }
    }
}
