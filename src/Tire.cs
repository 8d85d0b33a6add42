/*
 * Tracks whether each tire is off the ground and writes the result into CarInfo. The tire's tag,
 * front_tire or rear_tire, picks which flags it owns. A terrain or board collision clears that
 * tire's air flag and timer and tells Dude it landed. A downward raycast every 0.2 s sets the air
 * flag when the ground is more than 1 unit below.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tire : MonoBehaviour
{
    private string currentTire;
    private bool inAir;
    /// <summary>
    /// Static, so each enabled Tire adds deltaTime to both timers every frame, and they run faster
    /// than real time when several tires are active.
    /// </summary>
    private static float rearAirTime;
    private static float frontAirTime;

    Dude dude;

	// Use this for initialization
	void Start ()
	{
	    dude = FindObjectOfType<Dude>();
	    currentTire = tag;
	    InvokeRepeating("RayCast", 0, 0.2f);
	}
	
	// Update is called once per frame
	void Update ()
	{
        rearAirTime += Time.deltaTime;
	    frontAirTime += Time.deltaTime;
	}

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("terrain") || coll.gameObject.CompareTag("board"))
        {
            // Any tire touching terrain or a board marks the game running and clears the whole-car
            // isAir at once, ahead of CarInfo.Update.
            GameManager.IsRunning = true;
            CarInfo.isAir = false;
            dude.Land();
            switch (currentTire)
            {
                case "front_tire":
                    frontAirTime = 0;
                    CarInfo.isWheeling = false;
                    CarInfo.isFrontAir = false;
                    break;

                case "rear_tire":
                
                    rearAirTime = 0;
                    CarInfo.isRearWheeling = false;
                    CarInfo.isRearAir = false;


                    break;
            }
            


        }
    }

    void RayCast()
    {
        // The ray has no length limit, so ground far below still counts as a hit. A miss leaves
        // every flag unchanged.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, -Vector2.up);

        if (hit.collider != null)
        {
            float groundDistance = Vector2.Distance(hit.point, transform.position);

            switch (currentTire)
            {

                case "front_tire":
                    // The timer test keeps a tire that has just landed, with its timer reset to 0,
                    // from being marked airborne in the same instant.
                    if (groundDistance > 1 && frontAirTime > 0.01f)
                    {
                        CarInfo.isFrontAir = true;
                        
                    }

                    break;

                case "rear_tire":
                    if (groundDistance > 1 && rearAirTime > 0.01f)
                    {
                        CarInfo.isRearAir = true;

                    }
                    break;
            }
            // Front up with rear down sets isWheeling, and the reverse sets isRearWheeling. Each
            // is cleared by its own tire's next collision or by CarInfo.Reset.
            if (CarInfo.isFrontAir && !CarInfo.isRearAir)
            {
                CarInfo.isWheeling = true;
            }
            else if (!CarInfo.isFrontAir && CarInfo.isRearAir)
            {
                CarInfo.isRearWheeling = true;
            }
        }
    }
}
