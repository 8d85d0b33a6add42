/*
 * Blinks the renderer, visible for 0.8 s and hidden for 0.4 s, repeating, driven by one countdown
 * timer.
 */
using UnityEngine;

public class Blink : MonoBehaviour {

    private Vector3 newSize;
    private float timer = 0.8f;
	private bool isVisible = true;	

	void Start()
	{
        newSize = gameObject.transform.localScale;
	}
    void Update()
    {
        timer -= Time.deltaTime;
        // Both checks run in the same frame, but the first resets the timer to 0.4, so the second
        // cannot fire at once.
        if(isVisible && timer < 0.0f)
        {
            isVisible = false;
            timer = 0.4f;
            gameObject.renderer.enabled = isVisible;
            newSize.x += 0.1f;
            newSize.y += 0.1f;
        }
        if(!isVisible && timer < 0.0f)
        {
            isVisible = true;
            timer = 0.8f;
            gameObject.renderer.enabled = isVisible;
        }
    }
}
