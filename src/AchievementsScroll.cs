/*
 * Lets a vertical list be dragged with one finger, coast after release and spring back inside its
 * limits. OnMouseDown on this object's collider sets the drag flag in MenuEvents, which it shares
 * with CreditScroll, and seeds the stored pointer position. While the flag is set and the first
 * touch moves, Update shifts the container by the change in the finger's world y. Otherwise, the
 * last shift is kept as momentum, and SmoothDamp pulls the container back to whichever snap point
 * it has passed.
 */
using UnityEngine;

public class AchievementsScroll : MonoBehaviour {

	public GameObject ScrollCamera;
	public GameObject ScrollContainer;
	public GameObject TopSnapPoint;
	public GameObject BottomSnapPoint;

	/// <summary>
	/// World-space y shift applied in the last frame; after release it is reused as momentum.
	/// </summary>
	private float translation;

	/// <summary>
	/// Each snap target keeps its own SmoothDamp velocity, carried between frames by ref.
	/// </summary>
	private Vector3 topSnapVelocity;
	private Vector3 bottomSnapVelocity;

    private Transform achievementsTransform;
    private GameObject[] achievementButtons;

    void Start()
	{
        achievementsTransform = ScrollContainer.transform;
	}

	void Update()
	{
        if (MenuEvents.IsScrolling && Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Moved)
        {
            Vector2 touchPos = Input.GetTouch(0).position;
            MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(touchPos);
            // For example, a finger at world y 1.2 after 1.0 the previous frame moves the list up
            // by 0.2.
            translation = MenuEvents.MouseWP.y - MenuEvents.OldMouseWP.y;
            achievementsTransform.Translate(Vector2.up * (translation));
            // Stored so the next frame measures only its own movement, not the total since the
            // press.
            MenuEvents.OldMouseWP = MenuEvents.MouseWP;
		}
		else
		{
            // Momentum shrinks toward zero by deltaTime each frame. At 60 fps a shift of 0.5 loses
            // about 0.017 per frame and coasts for roughly 24 frames before stopping at 0.1.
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
				achievementsTransform.Translate(Vector2.up * (translation));
			}

            //snap
            if (achievementsTransform.position.y > TopSnapPoint.transform.position.y)
			{
				// Momentum is cleared so coasting does not push against the spring-back.
				translation = 0.0f;
				achievementsTransform.position = Vector3.SmoothDamp(achievementsTransform.position, TopSnapPoint.transform.position, ref topSnapVelocity, 0.2f);
			}
            else if (achievementsTransform.position.y < BottomSnapPoint.transform.position.y)
			{
				translation = 0.0f;
				achievementsTransform.position = Vector3.SmoothDamp(achievementsTransform.position, BottomSnapPoint.transform.position, ref bottomSnapVelocity, 0.2f);
			}
		}
	}

	void OnMouseDown()
	{
		MenuEvents.IsScrolling = true;
        MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Old and new positions start equal, so the first moved frame measures from the press
        // point.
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
		ScrollCamera.GetComponent<Camera>().orthographicSize = 3.5f;
	}
	void OnDisable()
	{
		// Skips the call when the camera reference is unset or already destroyed.
		if(ScrollCamera != null)
			ScrollCamera.SetActive(false);
	}
}
