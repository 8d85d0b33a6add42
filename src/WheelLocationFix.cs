/*
 * Pins the wheel's local x and sets its local z to -0.33 every LateUpdate, leaving y free. This
 * starts 1.5 s after Start, once CollectWheelPosition has recorded x.
 */
using UnityEngine;

public class WheelLocationFix : MonoBehaviour
{

    public float xPosition = 0;
    bool positionCollected = false;

    public Vector3 wheelPosition;

	void Start ()
	{
	    xPosition = transform.localPosition.x;
        Invoke("CollectWheelPosition", 1.5f);
	}

    public void CollectWheelPosition()
    {
        // The x used is the one read after the delay, replacing the value read in Start.
        xPosition = transform.localPosition.x;
        positionCollected = true;
        Debug.Log("Collected");
    }
	
	void LateUpdate () 
    {
        if (positionCollected)
        {
            wheelPosition = new Vector3(xPosition, transform.localPosition.y, -0.33f);
            transform.localPosition = wheelPosition;
        }



	}
}
