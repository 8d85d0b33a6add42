/*
 * Each LateUpdate sets this WheelJoint2D's suspension angle 90 degrees from the connected body's
 * right axis, measured in this object's local frame.
 */
using UnityEngine;

public class SuspensionFix : MonoBehaviour
{

	// Update is called once per frame
	void LateUpdate ()
	{
	    var wj = GetComponent<WheelJoint2D>();
        var spring = wj.suspension;
	    var localAxisZero = transform.InverseTransformDirection(wj.connectedBody.transform.right);
	    float localAngle = Mathf.Atan2(localAxisZero.y, localAxisZero.x)*Mathf.Rad2Deg;
	    spring.angle = localAngle + 90;
        // JointSuspension2D is a struct, so the edited copy must be assigned back.
        wj.suspension = spring;
	}
}
