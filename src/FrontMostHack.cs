/*
 * Pushes the object to a fixed local z on Set(true). It returns to the captured start position on
 * Set(false) or when disabled.
 */
using UnityEngine;

public class FrontMostHack : MonoBehaviour {

    public float ZValue;

    private Vector3 startPosition = Vector3.zero;
    private bool startCaptured;

    void OnDisable()
    {
        // Restores only after Set has run, since startPosition holds zero until it is captured.
        if (startCaptured)
            transform.localPosition = startPosition;
    }

	public void Set(bool value)
	{
        // The start position is captured on the first Set only.
        if (!startCaptured)
        {
            startPosition = transform.localPosition;
            startCaptured = true;
        }

		// x and y come from the captured start, so only z changes.
		if(value)
			transform.localPosition = new Vector3(startPosition.x, startPosition.y, ZValue);
		else
			transform.localPosition = startPosition;
	}
}
