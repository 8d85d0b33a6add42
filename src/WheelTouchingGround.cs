/*
 * Reports each frame whether this wheel is near terrain, writing the answer into the
 * AiCarController's fWheelDown or rWheelDown. A wheel whose name contains a capital "F" sets the
 * front flag. It casts first along the frame's down axis for the wheel radius plus 0.2. If that
 * ray hits two or fewer colliders, it tries world down for 1.5, then right and left for 1 each.
 */
using UnityEngine;

public class WheelTouchingGround : MonoBehaviour
{
    public AiCarController carController;

    float wheelSize;

    public bool isTouching = false;

    void Start()
    {
        // The collider's own radius, before any transform scale.
        wheelSize = GetComponent<CircleCollider2D>().radius;
    }

    void Update()
    {

        isTouching = IsGrounded();
        if (gameObject.name.Contains("F"))
        {
            carController.fWheelDown = this.isTouching;
        }
        else
        {
            carController.rWheelDown = this.isTouching;
        }




    }

    bool IsGrounded()
    {
        //Extended ray
        if (!isTouching)
        {
            // Colours show the previous frame's result, since isTouching is updated only after
            // this call returns.
            Debug.DrawRay(transform.position, -carController.frame.transform.up, Color.red);
        }
        else
        {
            Debug.DrawRay(transform.position, -carController.frame.transform.up, Color.green);
        }


        RaycastHit2D[] hits = Physics2D.RaycastAll(transform.position, -carController.frame.transform.up, wheelSize + 0.2f);
        // More than two hits are required, and index 0 is skipped, so a Terrain-named hit must
        // come later. Hits A, B, Terrain return true; A, Terrain falls through to the fallback
        // rays.
        if (hits.Length > 2)
        {
            for (int i = 1; i < hits.Length; i++)
            {
                if (hits[i].transform.name.Contains("Terrain"))
                {
                    return true;
                }
            }
        }
        else
        {
            bool foundCollider = false;

            // foundCollider only picks the debug ray colour, since DoRayCastCheck reads the ref
            // without writing it. The checks stop at the first direction that finds terrain.
            foundCollider = DoRayCastCheck(-Vector3.up, ref foundCollider, 1.5f);
            if (foundCollider)
            {
                return true;
            }

            foundCollider = DoRayCastCheck(Vector3.right, ref foundCollider, 1f);
            if (foundCollider)
            {
                return true;
            }

            foundCollider = DoRayCastCheck(-Vector3.right, ref foundCollider, 1f);
            if (foundCollider)
            {
                return true;
            }



        }

        return false;


    }

    bool DoRayCastCheck(Vector3 direction, ref bool thingToCheck, float distance)
    {

        if (!thingToCheck)
        {
            Debug.DrawRay(transform.position, direction, Color.red);
        }
        else
        {
            Debug.DrawRay(transform.position, direction, Color.green);
        }

        RaycastHit2D[] hits = Physics2D.RaycastAll(transform.position, direction, distance);
        // Same rule as the main ray: more than two hits, and the first is never tested.
        if (hits.Length > 2)
        {
            for (int i = 1; i < hits.Length; i++)
            {
                if (hits[i].transform.name.Contains("Terrain"))
                {
                    return true;
                }
            }
        }

        return false;
    }


}
