using UnityEngine;
using IFacebook;
using System;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MenuInit : MonoBehaviour
{
    private static MenuInit _instance;

    public static MenuInit instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<MenuInit>();

            return _instance;
        }
    }

    public GameObject CurtainPanelPrefab;
    private GameObject instantiatedCurtain;

    void Awake()
    {
        Translatable.Init();

        if (PlayerProgression.Initialized)
            AnalyticsUI.Instance.NotFromStart();

        if (!PlayerProgression.Initialized)
        {
            Application.LoadLevelAdditive(Constants.INIT_SCENE);

            BillingService.Instance.CheckIfReady();

            PlayerProgression.TimesPlayedWithoutAd = PlayerPrefs.GetInt("TimesPlayedWithoutAd");

            GameInfo.CurrentWindow = Enums.Window.Start;

            BellariaUtils.SetFrameCap();
            BellariaUtils.InitGame();

            GameObject curtain = GameObject.FindGameObjectWithTag("Curtain Panel");

            if (curtain == null)
            {
                curtain = Instantiate(CurtainPanelPrefab) as GameObject;
                curtain.name = "Curtain";
            }

			
			Debug.Log("Init ads");
		#if UNITY_ANDROID
			if (Advertisement.isSupported) 
			{ // If the platform is supported, initialize Unity Ads.
				Debug.Log ("Platform is supported for ads");
				Advertisement.debugLevel = Advertisement.DebugLevel.None;
				Advertisement.allowPrecache = true;
				string gameId = string.Empty;
                  
					gameId = "UNITY_ADS_GAME_ID";
            
				Advertisement.Initialize( gameId, false);
			}
			else
			{
				Debug.Log("Platform not supported");
			}
        #endif
            FB.Init(FacebookInited);
        }

        Resources.UnloadUnusedAssets();
        GC.Collect();

        if (AchievementManager.IsUnreclaimedAchievements)
            FindObjectOfType<LevelNotification>().enabled = true;
        else
            FindObjectOfType<LevelNotification>().enabled = false;

        BellariaUtils.InitFuel();
        AnalyticsServices.Instance.Connect();

        AnalyticsUI.Instance.StartUIAnalytics();

        MenuEvents.instance.BackButtonDisabled = true;

        Invoke("EnableButtons", 2.0f);
    }

    public void FacebookInited()
    {
        Debug.Log("Facebook initialized");
        if (FB.IsLoggedIn)
        {
            Debug.Log("Already logged in to Facebook, proceeding with login");
            UIManagerMenu.instance.SetLoadingMask(true, "Facebook.Processing");
            Invoke("FacebookLoginInoke", 0.75f);
        }
        else
        {
            UIManagerMenu.instance.SetFacebookButtons(false);
        }
    }

    void FacebookLoginInoke()
    {
        Backend.instance.Login();
    }

    void EnableButtons()
    {
        MenuEvents.instance.BackButtonDisabled = false;
    }

    void OnApplicationQuit()
    {
        BellariaUtils.SavePlayerData();
    }

    void OnApplicationFocus(bool value)
    {
        if (value)
        {
            if (System.DateTime.Now.CompareTo(GameInfo.TimeForFullTank) >= 0)
                PlayerProgression.Fuel = PlayerProgression.MaxFuel;
            else
                BellariaUtils.InitFuel();

            UIManagerMenu.instance.UpdateStats();
        }
        else
        {
            BellariaUtils.SavePlayerData();
        }
    }
}
