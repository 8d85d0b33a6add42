/*
 * Once IsFading is set, dims the material colour from white to black, then destroys the object.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour {
    public bool IsFading;

    private float brightness = 1.0f;

    void Start()
    {
    }

	// Update is called once per frame
	void Update () 
    {
        if(IsFading)
        {
            if (brightness > 0.0f)
            {
                gameObject.renderer.material.SetColor("_Color", new Color(brightness, brightness, brightness));
                // Brightness falls by deltaTime, so the fade from 1.0 takes about one second.
                brightness -= Time.deltaTime;
            }
            else
            {
                Destroy(gameObject);
            }
        }
	}
}
