/*
 * Lets a horizontal credits strip be dragged sideways, coast and snap back within bounds. It uses
 * the same pattern as the vertical achievements list, sharing MenuEvents' drag flag and pointer
 * positions. A press on this object's collider starts the drag. Each moved touch then shifts the
 * container by the finger's world x change. After release, the last shift decays as momentum, and
 * SmoothDamp pulls the container back to the left or right snap point once it passes one. Enabling
 * turns on and zooms the scroll camera, and disabling turns it off.
 */
using UnityEngine;

public class CreditScroll : MonoBehaviour {

    public GameObject ScrollCamera;
    public GameObject ScrollContainer;
    public GameObject LeftSnapPoint;
    public GameObject RightSnapPoint;

    /// <summary>
    /// World x shift from the last frame, reused as momentum once the finger lifts.
    /// </summary>
    private float translation;

    /// <summary>
    /// Separate SmoothDamp velocities, kept across frames by ref, one per snap side.
    /// </summary>
    private Vector3 leftSnapVelocity;
    private Vector3 rightSnapVelocity;

    private Transform containerTransform;

    void Start()
    {
        containerTransform = ScrollContainer.transform;
    }

    void Update()
    {
        if (MenuEvents.IsScrolling && Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Moved)
        {
            MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            // For example, a finger going from world x 0.5 to 0.2 gives -0.3, which moves the
            // strip left.
            translation = MenuEvents.MouseWP.x - MenuEvents.OldMouseWP.x;
            containerTransform.Translate(Vector2.right * (translation));
            // Saved so each frame's delta covers only that frame.
            MenuEvents.OldMouseWP = MenuEvents.MouseWP;
        }
        else
        {
            // Momentum moves toward zero by deltaTime per frame and stops applying once it is 0.1
            // or less. At 30 fps, 0.4 drops about 0.033 per frame and coasts about nine frames.
            if (Mathf.Abs(translation) > 0.1f)
            {
                if (translation < 0)
                {
                    translation += Time.deltaTime;
                }
                else if (translation > 0)
                {
                    translation -= Time.deltaTime;
                }
                containerTransform.Translate(Vector2.right * (translation));
            }

            //snap
            if (containerTransform.position.x < LeftSnapPoint.transform.position.x)
            {
                // Clearing momentum keeps coasting from fighting the snap-back.
                translation = 0.0f;
                containerTransform.position = Vector3.SmoothDamp(containerTransform.position, LeftSnapPoint.transform.position, ref leftSnapVelocity, 0.2f);
            }
            else if (containerTransform.position.x > RightSnapPoint.transform.position.x)
            {
                translation = 0.0f;
                containerTransform.position = Vector3.SmoothDamp(containerTransform.position, RightSnapPoint.transform.position, ref rightSnapVelocity, 0.2f);
            }
        }
    }

    void OnMouseDown()
    {
        MenuEvents.IsScrolling = true;
        MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Seeding both positions with the press point keeps the first delta from using a stale
        // position.
        MenuEvents.OldMouseWP = MenuEvents.MouseWP;
    }

    void OnMouseUp()
    {
        MenuEvents.IsScrolling = false;
    }

    void OnEnable()
    {
        ScrollCamera.SetActive(true);
        // Needs a child named "Drag Area" with a BoxCollider2D.
        ScrollCamera.GetComponent<ScrollCamera>().SetDrawCollider(transform.FindChild("Drag Area").GetComponent<BoxCollider2D>());
        // Orthographic size is half the view height, so the camera shows 4 world units vertically.
        ScrollCamera.GetComponent<Camera>().orthographicSize = 2f;
    }
    void OnDisable()
    {
        // Skips the call when the reference is unset or already destroyed.
        if (ScrollCamera != null)
            ScrollCamera.SetActive(false);
    }
}
