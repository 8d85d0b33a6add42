using UnityEngine;

public class SplashFadeIn : MonoBehaviour {
	private float brightness = 0.0f;
	public float Delay;
	public bool IsFading = true;
	public float Speed = 1.0f;

	/// <summary>
	/// Starts black so nothing shows during Delay.
	/// </summary>
	void Awake() {		
		gameObject.renderer.material.SetColor("_Color", Color.black);
	}

	void Start() {
		if (!IsFading) {
			gameObject.renderer.material.SetColor("_Color", new Color(1f, 1f, 1f));
		}
	}

	void Update () {
		if (IsFading) {
			Delay -= Time.deltaTime;
			if (Delay < 0.0f) {
				// brightness rises from 0 to 1 at Speed per second. With Speed 1, the fade from black to
				// white takes one second.
				if (brightness < 1.0f) {
					gameObject.renderer.material.SetColor("_Color", new Color(brightness, brightness, brightness));
					brightness += Speed * Time.deltaTime;
				} else {
					// brightness can pass 1 in its last step, so the colour is pinned to exact white.
					gameObject.renderer.material.SetColor("_Color", new Color(1f, 1f, 1f));
				}
			}
		}
	}
}
