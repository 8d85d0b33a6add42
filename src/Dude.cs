using UnityEngine;

/// <summary>
/// The driver in the game scene: his face follows the race, a hit to the head counts as damage, and
/// when he dies the clock stops and he falls out of the car.
/// </summary>
public class Dude : MonoBehaviour
{
    private static Dude _instance;

    public static Dude instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Dude>();
            }
            return _instance;
        }
    }

    public SpriteRenderer Face;
    public Sprite NormalFace;
    public Sprite HurtFace;
    public Sprite BoostFace;
    public Sprite DeadFace;
    // Holds the head to the car until he dies.
    public Joint2D Seat;
    public ParticleSystem Explosion;

    // Seconds the hurt or boost face still shows.
    private float faceTime;

    void Update()
    {
        if (faceTime > 0f)
        {
            faceTime -= Time.deltaTime;
            if (faceTime <= 0f && !GameManager.IsDead)
            {
                Face.sprite = NormalFace;
            }
        }
    }

    /// <summary>
    /// Stops the clock and counts the death once, however often it is called.
    /// </summary>
    public void Die(Enums.DeathType deathType)
    {
        if (GameManager.IsDead)
        {
            return;
        }

        GameManager.IsDead = true;
        StatsCounter.instance.AddDeath();

        Face.sprite = DeadFace;
        Seat.enabled = false;
        Seat.connectedBody = null;

        if (deathType == Enums.DeathType.Explode)
        {
            Explosion.Play();
        }
    }

    public void TakeHit(float factor)
    {
        GameManager.DamageTaken = true;

        if (!GameManager.IsDead)
        {
            Face.sprite = HurtFace;
            // A harder hit shows the hurt face longer, up to a second.
            faceTime = 0.25f + 0.75f * factor;
        }
    }

    public void Land()
    {
        if (!GameManager.IsDead && faceTime <= 0f)
        {
            Face.sprite = NormalFace;
        }
    }

    public void FartFace()
    {
        if (!GameManager.IsDead)
        {
            Face.sprite = BoostFace;
            faceTime = Car.instance.BoostTime;
        }
    }
}
