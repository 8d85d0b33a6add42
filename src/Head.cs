/*
 * Reacts to the head hitting terrain or a board while the game runs unpaused. It plays a hit
 * effect at the contact, passes a 0..1 strength to Dude, and kicks the car upward. A helmet, taken
 * from GameInfo at Start, absorbs one hit and then clears GameInfo.HelmetEnabled. stillTouching
 * blocks repeat hits until an Invoke clears it.
 */
using UnityEngine;

public class Head : MonoBehaviour
{
    public Dude dude;
    public GameObject hitParticle;
    public GameObject HelmetHolder;
    /// <summary>
    /// Set on a hit and cleared by ResetGroundHit, so one long contact counts once rather than on
    /// every physics step.
    /// </summary>
    bool stillTouching = false;
    bool wearingHelmet = false;
	// Use this for initialization
	void Start()
	{
	    wearingHelmet = GameInfo.HelmetEnabled;
	    if (!wearingHelmet)
	    {
            HelmetHolder.SetActive(false);
	    }
	}

    void OnCollisionStay2D(Collision2D coll)
    {
        if (!GameManager.IsPaused && GameManager.IsRunning && !stillTouching)
        {
            if (coll.gameObject.CompareTag("terrain") || coll.gameObject.CompareTag("board"))
            {
                // A helmetless head hit while airborne calls FailScore, but only while a trick is
                // being scored.
                if (CarInfo.isAir && StatsCounter.Scoring && !wearingHelmet)
                {
                    StatsCounter.instance.FailScore();
                }
                // Clearing isAir here ends the airborne state at once, without waiting for the
                // wheels.
                CarInfo.isAir = false;
                stillTouching = true;
                hitParticle.transform.position = coll.contacts[0].point;
                hitParticle.GetComponent<ParticleSystem>().Play();
                float vel = coll.relativeVelocity.magnitude;
                // Lerp clamps its factor, so strength is speed/20 capped at 1: a relative speed of
                // 10 gives 0.5, and 20 or more gives 1.
                float factor = Mathf.Lerp(0, 1, Mathf.Abs(vel / 20));

                dude.TakeHit(factor);

                // With the helmet, the upward impulse is 1.3 times BounceForce and the lockout
                // lasts 0.7 s. Without it, the impulse is 1x and the lockout 0.6 s.
                if (wearingHelmet)
                {
                    wearingHelmet = false;
                    HelmetHolder.transform.FindChild("Helmet Particles").GetComponent<ParticleSystem>().Play();
                    HelmetHolder.GetComponentInChildren<SpriteRenderer>().enabled = false;
                    GameInfo.HelmetEnabled = false;
                    Car.instance.rigidbody2D.AddForce(Vector2.up * GameInfo.CurrentVehicle.BounceForce * 1.3f, ForceMode2D.Impulse);
                    Invoke("ResetGroundHit", 0.7f);
                }
                else
                {
                    Car.instance.rigidbody2D.AddForce(Vector2.up * GameInfo.CurrentVehicle.BounceForce, ForceMode2D.Impulse);
                    Invoke("ResetGroundHit", 0.6f);
                }
            }
        }

    }

    void ResetGroundHit()
    {
        stillTouching = false;
    }
}
