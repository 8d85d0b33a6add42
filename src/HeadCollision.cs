/*
 * Plays a hit effect where this object first touches something whose name contains "New Terrain",
 * then ignores such hits for one second. Start moves the effect onto the "FrontOfStuff" sorting
 * layer.
 */
using UnityEngine;

public class HeadCollision : MonoBehaviour
{

    public GameObject hitParticle;
    public bool stillTouching = false;
    
	// Use this for initialization
	void Start ()
	{
	    hitParticle.GetComponent<ParticleSystem>().renderer.sortingLayerName = "FrontOfStuff";
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    public void GetCarController(AiCarController cController)
    {
        
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Enter fires once per new contact; stillTouching adds a one-second lockout on top,
        // cleared by ResetGroudHit.
        if (coll.gameObject.name.Contains("New Terrain") && !stillTouching)
        {
            stillTouching = true;
            hitParticle.transform.position = coll.contacts[0].point;
            hitParticle.GetComponent<ParticleSystem>().Play();
            Invoke("ResetGroudHit", 1f);
        }

        if (coll.gameObject.name.Contains("Frame"))
        {
            
        }
    }

    void ResetGroudHit()
    {
        stillTouching = false;
    }

}
