using UnityEngine;

/// <summary>
/// Ramps the material colour from black to white once Delay runs out.
/// </summary>
public class FadeIn : MonoBehaviour {
    public bool IsFading;
    public float Speed = 1.0f;
    public float Delay;

    private float brightness = 0.0f;
	
	void Awake()
	{
		gameObject.renderer.material.SetColor("_Color", Color.black);
	}

	// Update is called once per frame
	void Update () 
	{
        Delay -= Time.deltaTime;

        if (Delay < 0)
        {
            if (brightness < 1.0f)
            {
                gameObject.renderer.material.SetColor("_Color", new Color(brightness, brightness, brightness));
                // Speed 1 takes about 1 s to reach full white, and Speed 2 about 0.5 s.
                brightness += Speed * Time.deltaTime;
            }
            else
            {
                // Clamps to pure white, since brightness can go past 1 on the last step.
                gameObject.renderer.material.SetColor("_Color", new Color(1, 1, 1));
            }
        }
	}
}
