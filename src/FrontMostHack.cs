using UnityEngine;

/// <summary>
/// Moves the object to depth ZValue to bring it to the front, and restores its saved position.
/// </summary>
public class FrontMostHack : MonoBehaviour {

    public float ZValue;

    private Vector3 startPosition = Vector3.zero;

    void OnDisable()
    {
        transform.localPosition = startPosition;
    }

	public void Set(bool value)
	{
        // The start position is captured on the first Set; an object whose real start is (0,0,0)
        // is captured again on every call.
        if (startPosition == Vector3.zero)
        {
            startPosition = transform.localPosition;
        }

		if(value)
			transform.localPosition = new Vector3(startPosition.x, startPosition.y, ZValue);
		else
			transform.localPosition = startPosition;
	}
}
