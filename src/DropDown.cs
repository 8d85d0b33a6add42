/*
 * Slides the object between its starting local position and a point OffSet above it. Toggle picks
 * the target, and Update eases toward it with SmoothDamp, using Slow as the smoothing time.
 */
using UnityEngine;

public class DropDown : MonoBehaviour {


	public bool Visible = false;
	public float OffSet = 0;
	[Range (0.0f, 1.0f)] public float Slow;

	private bool isSliding = false;

	private Transform myTransform;
	private Vector3 startPoint;
	private Vector3 targetPosition;

	private Vector3 velocity = Vector3.zero;

	void Start()
	{		
		myTransform = transform;
		// Captured once in Start, so both targets stay fixed even if the object is moved later.
		startPoint = myTransform.localPosition;

		if(Visible)
		{
			
		}
	}
	void Update()
	{
		// isSliding is never reset, so after the first Toggle the easing runs every frame.
		if(isSliding)
		{
			myTransform.localPosition = Vector3.SmoothDamp(myTransform.localPosition, targetPosition, ref velocity, Slow);
		}
	}
	
	public void Toggle()
	{
		Visible = !Visible;
		isSliding = true;
		if (Visible)
		{
			// Offset from the start position, so toggling in the middle of a slide keeps the target.
			targetPosition = new Vector3(startPoint.x, startPoint.y + OffSet, startPoint.z);
		}
		else
		{
			targetPosition = startPoint;
		}
	}
}
