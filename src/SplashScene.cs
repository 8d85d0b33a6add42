using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class SplashScene : MonoBehaviour 
{
    bool isPro;
    AsyncOperation operation;
    float brightness;
    public GameObject Logo;
    public GameObject ProgressBar;

	void Awake()
	{

		Debug.Log("Init ads");
		#if UNITY_ANDROID
			if (Advertisement.isSupported) 
			{ // If the platform is supported, initialize Unity Ads.
				Debug.Log ("Platform is supported for ads");
				Advertisement.allowPrecache = true;
                Advertisement.Initialize("UNITY_ADS_GAME_ID", true);
			}
			else
			{
				Debug.Log("Platform not supported");
			}
#endif
        Logo.renderer.material.SetColor("_Color", Color.black); 
	}

    void Start()
    {
        isPro = true;

        if (isPro)
        {
            StartCoroutine(StartLoading());
        }
        else
        {
            Logo.GetComponent<SplashFadeIn>().IsFading = false;
            Application.LoadLevel(Constants.MENU_SCENE);
        }
    }

    IEnumerator StartLoading()
    {
        this.operation = Application.LoadLevelAsync(Constants.MENU_SCENE);


        float timer = 0f;

        while (!this.operation.isDone)
        {
            timer += Time.deltaTime * 0.01f;

            if (brightness < 1f)
            {
                Logo.renderer.material.SetColor("_Color", new Color(brightness, brightness, brightness));
                brightness += Time.deltaTime * 4;
            }
            else
                Logo.renderer.material.SetColor("_Color", new Color(1, 1, 1));

            if (timer < 1f)
                ProgressBar.transform.localScale = new Vector3(timer, 0.05f, 1);

            yield return null;
        }
    }
}
