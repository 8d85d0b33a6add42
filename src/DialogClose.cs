/*
 * Hides this object's parent when a mouse or touch release lands on its 2D collider. The screen
 * point is turned into a world point with the second entry in Camera.allCameras, which requires at
 * least two active cameras.
 */
using UnityEngine;

public class DialogClose : MonoBehaviour
{
    private bool fingerDown;

    void Start()
    {
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            fingerDown = true;
        }

        if (fingerDown)
        {

        }

        if (Input.GetMouseButtonUp(0))
        {
            fingerDown = false;

            Vector2 touchPos = Input.mousePosition;
            Vector3 wp = Camera.allCameras[1].ScreenToWorldPoint(touchPos);
            if (collider2D.OverlapPoint(new Vector2(wp.x, wp.y)))
            {
                // Deactivating the parent also stops this script's Update, since it is the
                // parent's child.
                transform.parent.gameObject.SetActive(false);
            }
        }
    }
}
