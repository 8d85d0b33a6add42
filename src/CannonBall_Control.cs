/*
 * Handles the 2D triggers and collisions of a launched body part, passing pickups, the finish,
 * injury and sounds to the CannonPlayer found on the "Cannon" object. Triggers handle diamonds and
 * the safety net, which also moves the camera onto the net. Solid hits on terrain play a
 * rate-limited head-hit sound, end the game and injure the player, and hits on net parts break
 * their joints. Start must run before any contact, because the handlers use the references it
 * looks up.
 */
using UnityEngine;

public class CannonBall_Control : MonoBehaviour
{
	CannonPlayer Plr_control;
	Transform safetyNetTrans;

	/// <summary>
	/// Stays true for 0.5 s after a head hit, so a burst of contacts plays only one hit sound.
	/// </summary>
	bool HeadHitPlaying = false;
	float HeadHitForce = 1f;
	Rigidbody2D HeadRigidbody;

    // Use this for initialization
    void Start()
    {
        HeadRigidbody = GameObject.Find("Head").GetComponent<Rigidbody2D>();
		Plr_control = GameObject.Find ("Cannon").GetComponent<CannonPlayer>();
		safetyNetTrans = GameObject.Find ("SafetyNet").GetComponent<Transform>();
	}

    // Update is called once per frame
    void Update()
    {
		
    }
    

	void OnTriggerEnter2D(Collider2D collision) {
			if (collision.name.Equals("Diamond")) {
				Plr_control.pickDiamond(collision.gameObject);
				}
			if (collision.name.Equals("SafetyNet")) {				
				GameObject.Find("Main Camera").GetComponent<SmoothCameraDailyBonus>().setNewTarget(safetyNetTrans);
				Plr_control.GameFinish ();
				}			
		}
		
		
	void OnCollisionEnter2D(Collision2D collision) {
        if (collision.transform.name.Equals("Terrains") || collision.transform.name.Equals("staypoint"))
        {
			if (!HeadHitPlaying && name.Equals("Head"))
			{
				HeadHitPlaying = true;
                // Based on the vertical speed at impact. For example, falling at y = -8 gives -6,
                // so the value is usually negative on landing.
                HeadHitForce = HeadRigidbody.velocity.y * 0.75f;
                print("force: " + HeadHitForce.ToString("F2"));
                Plr_control.PlayHeadHitSound(HeadHitForce);
				Invoke("NextHeadHitReady", 0.5f);
			}

        	Plr_control.GameFinish ();
        	Plr_control.InjurePlayer ();
        }
		// A "staypoint" object matches both branches, so one contact with it finishes the game and
		// also breaks net joints.
		if (collision.transform.name.Equals ("netPart")||collision.transform.name.Equals("staypoint")) {
			Plr_control.PlayRopeBreakSound();
					DistanceJoint2D[] joints = collision.gameObject.GetComponents<DistanceJoint2D> ();
					foreach (DistanceJoint2D joint in joints) {
                // Setting a component's name renames its GameObject. After the first rename, the
                // parent has a child named brokenNetPart, and this check skips the remaining
                // joints under that parent.
                if (!joint.transform.parent.FindChild("brokenNetPart"))
                {
							joint.enabled = false;
						joint.name = "brokenNetPart";
         }
      }
      // Turns off the part's collider so it cannot collide again.
      collision.collider.enabled = false;
    }
  }

	private void NextHeadHitReady()
	{
		HeadHitPlaying = false;
	}

}
