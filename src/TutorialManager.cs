/*
 * Runs the tutorial's UI sequence. Start hides the token stack, both game bars and the stats
 * counter, then after two seconds slides the gas pedal in; the brake, boost and dashboard slides
 * are public coroutines for other code to start. OnDisable marks the tutorial completed, clears
 * its flags and resets the vehicle to the first one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialManager : MonoBehaviour
{
    private static TutorialManager _instance;

    public static TutorialManager instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<TutorialManager>();

            return _instance;
        }
    }

	public Transform GasPedal;
	public Transform SpeedoMeter;
	public Transform BrakePedal;
	public Transform BoostPedal;

	public int BoostShots = 3;

	void Start()
	{
		GameObject.Find("Reusable Token Stack").SetActive(false);

		UIManagerGame.instance.HideTopBar();
		UIManagerGame.instance.HideBottomBar();

        FindObjectOfType<StatsCounter>().enabled = false;

		Invoke("ShowGas", 2f);
	}
	
	void Update()
	{
		
	}

	void ShowGas()
	{
		StartCoroutine(this.SlideGasPedalCoroutine());
	}

    /// <summary>
    /// Drops the pedal 2.5 units and raises it at 3 units per real second, about 0.83 s; unscaled
    /// time keeps it moving while game time is slowed, and the last step may overshoot the start
    /// slightly.
    /// </summary>
    public IEnumerator SlideGasPedalCoroutine()
    {
        Vector3 gasPedalStartPosition = this.GasPedal.position;

        UIManagerGame.instance.ShowItem(GasPedal.gameObject);

        this.GasPedal.Translate(Vector3.down * 2.5f);

        while (this.GasPedal.position.y < gasPedalStartPosition.y)
        {
            this.GasPedal.Translate(Vector3.up * 3.0f * Time.unscaledDeltaTime);

            yield return new WaitForEndOfFrame();
        }
    }

    public IEnumerator SlideBrakePedalCoroutine()
    {
        Vector3 brakePedalStartPosition = this.BrakePedal.position;

        // Gravity is lowered to -3 for one second; Invoke counts scaled time, so under slowed time
        // both restores arrive later in real time.
        Physics2D.gravity = new Vector2(0.0F, -3.0F);
        Invoke("NormalTime", 1f);
        Invoke("ReturnGravity", 1f);

        UIManagerGame.instance.ShowItem(BrakePedal.gameObject);

        this.BrakePedal.Translate(Vector3.down * 2.5f);

        while (this.BrakePedal.position.y < brakePedalStartPosition.y)
        {
            this.BrakePedal.Translate(Vector3.up * 3.0f * Time.unscaledDeltaTime);

            yield return new WaitForEndOfFrame();
        }
    }

    public IEnumerator SlideBoostPedalCoroutine()
    {
        Vector3 boostPedalStartPosition = this.BoostPedal.position;

        Invoke("NormalTime", 1f);

        UIManagerGame.instance.ShowItem(BoostPedal.gameObject);
        // The boost pedal is also activated directly, then slides in from the left.
        BoostPedal.gameObject.SetActive(true);

        this.BoostPedal.Translate(Vector3.left * 2.5f);

        while (this.BoostPedal.position.x < boostPedalStartPosition.x)
        {
            this.BoostPedal.Translate(Vector3.right * 3.0f * Time.unscaledDeltaTime);

            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Repeats the gas pedal slide without ShowItem, so the pedal must already be visible.
    /// </summary>
    public IEnumerator SlideDashboardCoroutine()
    {
        Vector3 gasPedalStartPosition = this.GasPedal.position;

        this.GasPedal.Translate(Vector3.down * 2.5f);

        while (this.GasPedal.position.y < gasPedalStartPosition.y)
        {
            this.GasPedal.Translate(Vector3.up * 3.0f * Time.unscaledDeltaTime);

            yield return new WaitForEndOfFrame();
        }
    }

    public void NormalTime()
    {
        StartCoroutine(GameManager.TimeFastener(1f));
    }

    void ReturnGravity()
    {
        Physics2D.gravity = new Vector2(0.0F, Constants.NORMAL_GRAVITY);
    }

	/// <summary>
	/// Runs whenever the component is disabled, including scene unload, and sets vehicle 0 as both
	/// the saved and current vehicle.
	/// </summary>
	void OnDisable()
	{
        GameInfo.Tutorial = false;
        GameInfo.HelmetEnabled = false;
        GameInfo.BoostEnabled = false;
        PlayerProgression.TutorialCompleted = true;

        PlayerProgression.LastActiveVehicle = 0;
        GameInfo.CurrentVehicle = PlayerProgression.Vehicles[0];
	}
}
