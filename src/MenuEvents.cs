/*
 * Routes menu input for the front-end scene. Update maps the Escape key to a back action chosen by
 * GameInfo.CurrentWindow. Public click handlers change GameInfo and PlayerProgression, spend or
 * grant credits and gems, and show or hide windows through UIManagerMenu. Handlers with a ref
 * sound parameter report which UI sound fits the outcome, and PlayClickSound maps such a value to
 * a MenuSoundManager call. Scene changes set GameInfo.NextScene and then run LoadGame, mostly
 * through a delayed Invoke, while a repeating timer started in Start refills fuel over time.
 */
using com.ootii.Messages;
using Facebook.MiniJSON;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SUI;

/// <summary>
/// Main class that handles the input events for the whole game.
/// </summary>
public class MenuEvents : MonoBehaviour {
	/// <summary>
	/// The instance.
	/// </summary>
	private static MenuEvents _instance;

	public Camera MainCamera;
	/// <summary>
	/// The mouse position using world coordinates.
	/// </summary>
	public static Vector3 MouseWP;
	/// <summary>
	/// The mouse position using world coordinates in the last frame..
	/// </summary>
	public static Vector3 OldMouseWP;
	/// <summary>
	/// The pointer collider used for objects that register when the object is pressed.
	/// </summary>
	private Collider2D onPressCollider;
	/// <summary>
	/// The pointer collider used for objects  that register when the object is released.
	/// </summary>
	private Collider2D onReleaseCollider;

	/// <summary>
	/// Gets the pressed button.
	/// </summary>
	/// <value>The pressed button.</value>
	public GameObject PressedButton {
		get {
			return _pressedButton;
		}
		set {
			_pressedButton = value;
		}
	}
	/// <summary>
	/// The pressed button.
	/// </summary>
	private GameObject _pressedButton;
	/// <summary>
	/// Gets a value indicating whether this <see cref="MenuEvents"/> is dragging.
	/// </summary>
	/// <value><c>true</c> if is dragging; otherwise, <c>false</c>.</value>
	public static bool IsDragging {
		get;
		set;
	}

	/// <summary>
	/// Gets a value indicating whether this instance is scrolling.
	/// </summary>
	/// <value><c>true</c> if this instance is scrolling; otherwise, <c>false</c>.</value>
	public static bool IsScrolling {
		get;
		set;
	}

	/// <summary>
	/// Gets the singleton instance.
	/// </summary>
	/// <value>The instance.</value>
	public static MenuEvents instance {
		get {
			// Looked up lazily with FindObjectOfType on first access and cached. If no MenuEvents
			// exists in the scene, this returns null and the next access searches again.
			if (_instance == null)
				_instance = FindObjectOfType<MenuEvents>();
			
			return _instance;
		}
	}

	/// <summary>
	/// Gates the Escape handling in Update. Within this class it is only ever set to true, by the
	/// checkpoint, daily, tuning-exit and garage transitions, so Escape stays dead during those
	/// fades and loads.
	/// </summary>
	public bool BackButtonDisabled { get; set; }

	/// <summary>
	/// Monobehaviour - called when is instantiated
	/// </summary>
	private void Start()
	{
		// Schedules TimedEvents by method name, first after half a second and then every half
		// second. Renaming TimedEvents without updating this string stops the fuel refill without
		// any compile error.
		InvokeRepeating("TimedEvents", 0.5f, 0.5f);
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update() {
		// Escape only acts when back is enabled, and each window has its own back action. A window
		// not listed in the switch, such as Game or Daily, ignores the key.
		if (!BackButtonDisabled)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				switch (GameInfo.CurrentWindow)
				{
					case Enums.Window.EpisodeSelector:
						// From the episode selector, back means returning to the garage with a
						// fade rather than just hiding a panel.
						OnGarageButtonClick();
					break;
					case Enums.Window.Start:
						// Escape on the start window closes the application directly, while the
						// garage asks for confirmation first.
						Application.Quit();
					break;
					case Enums.Window.Garage:
						UIManagerMenu.instance.ShowExitConfirmationDialog();
					break;
					case Enums.Window.Tuning:
						OnPreviousButtonClick();
					break;
					case Enums.Window.Shop:
						UIManagerMenu.instance.HideShop();
					break;
					case Enums.Window.Options:
						UIManagerMenu.instance.HideOptions();
					break;
					case Enums.Window.Fuel:
						UIManagerMenu.instance.HideFuelWindow();
					break;
					case Enums.Window.LevelPreview:
						UIManagerMenu.instance.HideLevelPreview();
					break;
					case Enums.Window.Stats:
						UIManagerMenu.instance.HideStatsWindow();
					break;
					case Enums.Window.UseGems:
						UIManagerMenu.instance.HideOutOfCoinsDialog();
					break;
					case Enums.Window.BuyGems:
						UIManagerMenu.instance.HideBuyGemConfirmation();
					break;
					case Enums.Window.BossPreview:
						UIManagerMenu.instance.HideBossPreview();
					break;
					case Enums.Window.QuitConfirmation:
						UIManagerMenu.instance.HideExitConfirmationDialog();
					break;
				}
			}
		}
	}

	public void PlayClickSound(Enums.UISounds sound = Enums.UISounds.Default)
	{
		switch(sound)
		{
			// Default and any value not matched below both fall back to the plain click sound.
			case Enums.UISounds.Default:
				MenuSoundManager.instance.PlayClick();
			break;
			case Enums.UISounds.Curtain:
				MenuSoundManager.instance.PlayCurtain();
			break;
			case Enums.UISounds.Tab:
				MenuSoundManager.instance.PlayTab();
			break;
			case Enums.UISounds.CashRegister:
				MenuSoundManager.instance.PlayCashRegister();
			break;
			case Enums.UISounds.UpgradeSound:
				MenuSoundManager.instance.PlayUpgradeEffect();
			break;
			case Enums.UISounds.Gasoline:
				MenuSoundManager.instance.PlayGasolineEffect();
			break;
			case Enums.UISounds.Splitter:
				MenuSoundManager.instance.PlaySplitter();
			break;
			case Enums.UISounds.Jingle:
				MenuSoundManager.instance.PlayJingle();
			break;
			case Enums.UISounds.CheckpointJingle:
				MenuSoundManager.instance.PlayCheckpointJingle();
			break;
			default:
				MenuSoundManager.instance.PlayClick();
			break;
		}
	}

	public void ADWatched()
	{
		// After an ad only the stats display is refreshed; no currency is granted here.
		UIManagerMenu.instance.UpdateStats();
	}

	public void OnFacebookButtonClicked()
	{
		// A tap on an uninitialised SDK only starts initialisation with MenuInit's callback, so
		// logging in takes a second tap. Once initialised, the loading mask goes up first and the
		// login toggle runs 0.35 seconds later through LateLogin.
		if(FB.IsInitialized)
		{		
			UIManagerMenu.instance.SetLoadingMask(true, "Facebook.Processing");
			Invoke ("LateLogin", 0.35f);
		}
		else
		{
			FB.Init(MenuInit.instance.FacebookInited);
		}
	}

	private void LateLogin()
	{
		Backend.instance.ToggleLogin();
	}

	/// <summary>
	/// Raises the play button click event.
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnPlayButtonClicked(GameObject go)
	{
		Button b = go.GetComponent<Button>();
		// If the button has a SlideOut component, make it play the animation when disabling it.
		// This is used to hide the stuff off screen, and then proceeed to load the new stuff.
		var bFacebook = GameObject.Find("Curtain/Content/Facebook Button");
		// The Facebook button is found by its full hierarchy path. If it or its SlideOut is
		// missing, it is simply not animated.
		if(bFacebook != null)
		{
			var facebookSlideOut = bFacebook.GetComponent<SlideOut>();
			if(facebookSlideOut != null)
			{
				facebookSlideOut.IsSliding = true;
			}
		}
		if(b != null)
		{
			// Disabling the play button keeps a second tap from starting the transition twice.
			b.Disabled = true;
		}

		var playSlideOut = go.GetComponent<SlideOut>();
		if(playSlideOut != null)
		{
			playSlideOut.IsSliding = true;
		}
		// The first play goes straight into the prologue as a tutorial. It sets episode 0 and the
		// prologue data, then loads the game scene 0.75 seconds later without showing the garage.
		if(!PlayerProgression.TutorialCompleted)
		{
			GameInfo.CurrentWindow = Enums.Window.Garage;
			GameInfo.NextScene = Enums.Scene.Game;
			GameInfo.Tutorial = true;
			GameInfo.CurrentEpisodeData = BellariaUtils.CreateEpisode(Enums.Episode.Prologue);
			GameInfo.CurrentEpisode = 0;
			Invoke ("LoadGame", 0.75f);
		}
		else
		{
			// With the tutorial done, the curtain toggles and the garage is loaded, while
			// CurrentWindow is set to EpisodeSelector so the next Escape runs OnGarageButtonClick.
			CurtainPanel.instance.Toggle();
			GameInfo.CurrentWindow = Enums.Window.EpisodeSelector;
			UIManagerMenu.instance.LoadGarage();
		}
	}

	/// <summary>
	/// Raises the checkpoint button click event.
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnCheckpointButtonClick(GameObject go)
	{	
		// Should show the dialogs
		int checkpoint = go.GetComponent<Button>().Parameter;
		GameInfo.CurrentCheckpoint = checkpoint;
		// Episode and checkpoint numbers are 1-based here. A parent whose name gives 2 and a
		// button Parameter of 3 read Episodes[1].Checkpoints[2].
		GameInfo.CurrentEpisode = BellariaUtils.ParseNumber(go.transform.parent.name);
		GameInfo.CurrentEpisodeData = PlayerProgression.Episodes [GameInfo.CurrentEpisode - 1];
		GameInfo.CurrentCheckpointData = PlayerProgression.Episodes [GameInfo.CurrentEpisode - 1].Checkpoints [checkpoint - 1];
		// Boss checkpoints also set the pre-battle cutscene, and OnPlayCheckpointButtonClick later
		// reads BossBattle to choose the cutscene scene over the game scene.
		if (GameInfo.CurrentCheckpointData.Boss)
		{
			GameInfo.BossBattle = true;
			GameInfo.CutScene = Enums.CutScene.PreScene;
			UIManagerMenu.instance.ShowBossPreview();
		}
		else
		{
			GameInfo.BossBattle = false;
			UIManagerMenu.instance.ShowLevelPreview();
		}
	}

	/// <summary>
	/// Raises the play checkpoint button click event.
	/// </summary>
	/// <param name="currentSound">Current sound.</param>
	public void OnPlayCheckpointButtonClick(ref Enums.UISounds currentSound)
	{
		// Play is refused when the fuel left after paying the episode's cost would be negative.
		// With Fuel 5 and FuelCost 5 the result is 0 and play goes ahead, while Fuel 3 gives -2
		// and opens the fuel window. Unlimited fuel skips both the check and the deduction.
		if (!PlayerProgression.UnlimitedFuel && (PlayerProgression.Fuel - GameInfo.CurrentEpisodeData.FuelCost) < 0)
		{
			// Both preview windows are hidden because this handler serves both the level and the
			// boss preview.
			currentSound = Enums.UISounds.Gasoline;
			UIManagerMenu.instance.HideLevelPreview();
			UIManagerMenu.instance.HideBossPreview();
			UIManagerMenu.instance.ShowFuelWindow();
		}
		else
		{
			currentSound = Enums.UISounds.CheckpointJingle;
			// Restar la gasolina.
			if (!PlayerProgression.UnlimitedFuel)
				BellariaUtils.UseFuel(GameInfo.CurrentEpisodeData.FuelCost);
			
			GameInfo.PreviousWindow = Enums.Window.EpisodeSelector;
			GameInfo.CurrentWindow = Enums.Window.Game;
			// The car prefab is created on demand before the next line reparents it under "Car
			// Deliverer". That object must exist in the scene.
			if (GameInfo.CarPrefab == null)
			{
				UIManagerMenu.instance.SetCarPrefab();
			}
			GameInfo.CarPrefab.transform.parent = GameObject.Find("Car Deliverer").transform;
			// The last active episode and checkpoint are stored here and saved to disk by LoadGame
			// before the scene changes.
			PlayerProgression.LastActiveEpisode = GameInfo.CurrentEpisode; // Should be EpisodeCode but is the same field.
			PlayerProgression.LastActiveCheckpoint = GameInfo.CurrentCheckpoint;
			BackButtonDisabled = true;
			CurtainPanel.instance.Toggle();
			// The map's horizontal position is kept as a positive distance so the map can be
			// placed back when the menu is reloaded.
			GameInfo.PreviousMapPosition = Mathf.Abs(GameObject.Find("Map Holder").transform.position.x);
			AnalyticsUI.Instance.PostActionWithTime("Start_Racing");
			if (GameInfo.BossBattle)
			{
				GameInfo.NextScene = Enums.Scene.CutScene;
			}
			else
			{
				GameInfo.NextScene = Enums.Scene.Game;
			}
			
			// The scene loads 0.75 seconds after the curtain toggle starts, through LoadGame,
			// which is invoked by name.
			Invoke("LoadGame", 0.75f);
			
		}
	}

	/// <summary>
	/// Raises the close button click event.
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnCloseButtonClick(GameObject go)
	{
		// A null object is ignored. Known tags close their window through UIManagerMenu so its own
		// bookkeeping runs, and any other tag just deactivates the object.
		if (go != null)
		{
			switch (go.tag)
			{
				case "shop_window":
					UIManagerMenu.instance.HideShop();
					break;
				case "options_window":
					UIManagerMenu.instance.HideOptions();
					break;
				case "buy_window":
					UIManagerMenu.instance.HideBuyDialog();
					break;
				case "checkpoint_window":
					UIManagerMenu.instance.HideLevelPreview();
					break;
				case "boss_window":
					UIManagerMenu.instance.HideBossPreview();
					break;
				case "stats_window":
					UIManagerMenu.instance.HideStatsWindow();
					break;
				case "fuel_window":
					UIManagerMenu.instance.HideFuelWindow();
					break;
				case "out_of_coins_window":
					UIManagerMenu.instance.HideOutOfCoinsDialog();
					break;
				case "buy_more_gems_dialog":
					UIManagerMenu.instance.HideBuyGemConfirmation();
					break;
				case "exit_confirmation_dialog":
					UIManagerMenu.instance.HideExitConfirmationDialog();
				break;
				default:
					go.SetActive(false);
				break;
			}
		}
	}

	/// <summary>
	/// Raises the options button click event.
	/// </summary>
	public void OnOptionsButtonClick()
	{
		UIManagerMenu.instance.ShowOptions();
	}

	/// <summary>
	/// Raises the shop button click event.
	/// </summary>
	/// <param name="previousWindow">Previous window.</param>
	public void OnShopButtonClick(GameObject previousWindow)
	{
		// The shop needs to know where to return. It defaults to the episode selector, but an
		// active tuning panel takes priority over an active garage panel when both are on.
		Enums.Window previous = Enums.Window.EpisodeSelector;
		// Opening the shop from the buy-more-gems dialog hides that dialog first so it does not
		// stay behind the shop.
		if (previousWindow.CompareTag("buy_more_gems_dialog"))
		{
			previousWindow.SetActive(false);
		}
		if (UIManagerMenu.instance.TuningPanel.activeSelf)
		{
			previous = Enums.Window.Tuning;
		}
		else if (UIManagerMenu.instance.GaragePanel.activeSelf)
		{
			previous = Enums.Window.Garage;
		}
		UIManagerMenu.instance.ShowShop(previous, Enums.CreditType.All);
	}

	/// <summary>
	/// Raises the credit button click event.
	/// </summary>
	/// <param name="value">Value.</param>
	public void OnCreditButtonClick(int value)
	{
		float exchangeRate = 2;
		// Credits are added only when Shop.BuyCredits reports success, with the exchange rate
		// passed through unchanged. The stats display refreshes either way.
		if(Shop.BuyCredits(value, exchangeRate))
		{		
			PlayerProgression.Credits += value;
		}
		UIManagerMenu.instance.UpdateStats();
	}

	/// <summary>
	/// Raises the premium credit button click event.
	/// </summary>
	/// <param name="value">Value.</param>
	/// <param name="purchasableItem">Purchasable item.</param>
	public void OnPremiumCreditButtonClick (int value, PurchasableItem purchasableItem)
	{
		float exchangeRate = 2;
		
		// With a purchasable item, granting the gems is left to Shop.BuyPremiumCredits. Without
		// one, the value is added to PremiumCredits directly.
		if(purchasableItem != null)
		{
			Shop.BuyPremiumCredits(value, exchangeRate, purchasableItem);
		}
		else
		{
			PlayerProgression.PremiumCredits += value;
		}
		UIManagerMenu.instance.UpdateStats();
	}
	/// <summary>
	/// Raises the next button click event.
	/// </summary>
	/// <param name="currentSound">Current sound.</param>
	public void OnNextButtonClick(ref Enums.UISounds currentSound)
	{
		switch(GameInfo.CurrentWindow)
		{
			case Enums.Window.Garage:
				// Next on an owned car moves to tuning. On an unowned car, the CarItem whose
				// CarCode matches the current vehicle's ID is handled as if it had been tapped,
				// which may buy it or open a dialog. Only the first match is used, and with no
				// match nothing happens.
				if(GameInfo.CurrentVehicle.Bought)
				{
					currentSound = Enums.UISounds.Splitter;
					UIManagerMenu.instance.HideGarage();
					UIManagerMenu.instance.LoadTuning();
				}
				else
				{
					foreach (CarItem c in FindObjectsOfType<CarItem>())
					{
						if (c.CarCode == GameInfo.CurrentVehicle.GetID())
						{
							OnCarButtonClick(c, ref currentSound);
							break;
						}
					}
				}
				break;
			case Enums.Window.Tuning:
				// Leaving tuning locks back, fades out the music and starts the tuning fade
				// coroutine. Any window other than Garage or Tuning makes this handler do nothing.
				instance.BackButtonDisabled = true;
				currentSound = Enums.UISounds.Jingle;
				MenuSoundManager.instance.FadeOutMusic();
				StartCoroutine(UIManagerMenu.instance.FadeOutTuning());
				break;
		}
	}

	/// <summary>
	/// Saves the player data and loads the preloader scene.
	/// </summary>
	private void LoadGame()
	{
		// Player data is written before the scene changes. Each delayed caller sets
		// GameInfo.NextScene before invoking this.
		BellariaUtils.SavePlayerData();
		Application.LoadLevel(Constants.PRELOADER_SCENE);
	}

	/// <summary>
	/// Raises the daily challenge button clicked event.
	/// </summary>
	public void OnDailyChallengeButtonClicked()
	{
		AnalyticsUI.Instance.DailyChallengeClick();
		GameInfo.PreviousWindow = Enums.Window.EpisodeSelector;
		// The daily challenge follows the same sequence as a checkpoint start: set the windows and
		// the next scene, toggle the curtain, lock back, and load 0.75 seconds later.
		GameInfo.CurrentWindow = Enums.Window.Daily;
		GameInfo.NextScene = Enums.Scene.Daily;
		CurtainPanel.instance.Toggle();
		BackButtonDisabled = true;
		Invoke("LoadGame", 0.75f);
	}


	public void OnPreviousButtonClick()
	{
		switch(GameInfo.CurrentWindow)
		{
			case Enums.Window.Garage:
					UIManagerMenu.instance.HideGarage();
					UIManagerMenu.instance.LoadEpisodeSelector();
				break;
			case Enums.Window.Tuning:
				// Returning from tuning moves the car prefab back under the garage slot and onto
				// the position of its "Garage Slot" child before the panels swap.
				GameInfo.CarPrefab.transform.parent = GameInfo.GarageSlot.transform;
				GameInfo.CarPrefab.transform.position = GameInfo.GarageSlot.transform.FindChild("Garage Slot").position;
				UIManagerMenu.instance.HideTuning();
				UIManagerMenu.instance.LoadGarage();
				break;
		}
	}

	/// <summary>
	/// Raises the SFX button click event.
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnSFXButtonClick(GameObject go)
	{
		// The flag is flipped first, so the stored option and the "Disabled" overlay both reflect
		// the new state. The option is stored as "TRUE" or "FALSE" because the bool text is
		// upper-cased. The overlay sprite shows while SFX is off.
		GameInfo.SFXEnabled = !GameInfo.SFXEnabled;
		MenuSoundManager.instance.ToggleSFX(GameInfo.PreviousWindow);
		BellariaUtils.SetOption(Constants.SFX_ENABLED, GameInfo.SFXEnabled.ToString().ToUpper());
		GameObject.Find("SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.SFXEnabled;
	}

	/// <summary>
	/// Raises the music button click event.
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnMusicButtonClick(GameObject go)
	{
		// Works like the SFX toggle: flip, apply through the sound manager, store "TRUE" or
		// "FALSE", and show the overlay while music is off.
		GameInfo.MusicEnabled = !GameInfo.MusicEnabled;
		MenuSoundManager.instance.ToggleMusic(GameInfo.PreviousWindow);
		BellariaUtils.SetOption(Constants.MUSIC_ENABLED, GameInfo.MusicEnabled.ToString().ToUpper());
		GameObject.Find("Music Button/Music Sprite/Disabled").GetComponent<SpriteRenderer>().enabled = !GameInfo.MusicEnabled;
	}

	/// <summary>
	/// Raises the next flag button click event.
	/// </summary>
	public void OnNextFlagButtonClick()
	{
		FlagSelector.instance.NextLanguage();
	}

	/// <summary>
	/// Raises the previous flag button click event.
	/// </summary>
	public void OnPreviousFlagButtonClick()
	{
		FlagSelector.instance.PreviousLanguage();
	}

	/// <summary>
	/// Raises the exit button click event.
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnExitButtonClick(GameObject go)
	{
		Application.Quit();
	}

	/// <summary>
	/// Raises the car button click event.
	/// </summary>
	/// <param name="carItem">Car item.</param>
	/// <param name="currentSound">Current sound.</param>
	public void OnCarButtonClick(CarItem carItem, ref Enums.UISounds currentSound)
	{
		// Tapping a car that is not the current one only scrolls it into the snap position. Acting
		// on a car, whether buying or entering tuning, needs a tap on the already-current car.
		if(carItem.Vehicle == GameInfo.CurrentVehicle)
		{
			// Buy it
			// Comprobar que pueda comprarlo
			if(carItem.Vehicle.Bought)
			{
				currentSound = Enums.UISounds.Splitter;
				// LastActiveVehicle is 0-based, so a car item whose name gives 1 is stored as 0.
				PlayerProgression.LastActiveVehicle = BellariaUtils.ParseNumber(carItem.name) - 1;
				UIManagerMenu.instance.HideGarage();
				UIManagerMenu.instance.LoadTuning();
			}
			else
			{
				if(Shop.CanAfford(carItem.CreditType, carItem.Vehicle.BasePrice))
				{
					currentSound = Enums.UISounds.CashRegister;
					carItem.Vehicle.Bought = true;
					// Only Credits and PremiumCredits are deducted here, based on the item's
					// CreditType.
					switch(carItem.CreditType)
					{
						case Enums.CreditType.Credits:
							PlayerProgression.Credits -= carItem.Vehicle.BasePrice;
						break;
						case Enums.CreditType.PremiumCredits:
							PlayerProgression.PremiumCredits -= carItem.Vehicle.BasePrice;
						break;
					}
					carItem.Refresh();
					// Refreshing the item and its upgrade graphics right after purchase makes the
					// car show as owned without reloading the garage.
					carItem.GetComponentInChildren<UpgradeGraphics>().SetUpgrades(true);
					UIManagerMenu.instance.UpdateStats();
				}
				else
				{
					currentSound = Enums.UISounds.Default;
					int cost = carItem.Price;
					switch (carItem.CreditType)
					{

						case Enums.CreditType.Credits:
							int remaining = (carItem.Price - PlayerProgression.Credits);
							// The gem price of the missing coins is one gem per thousand coins,
							// truncated, with a floor of 10. For example, 20000 missing gives 20
							// gems, while 3000 missing gives 3, which is raised to 10.
							int gemCost = (int)(remaining * 0.001f);
							if (gemCost < 10)
								gemCost = 10;
							UIManagerMenu.instance.ShowOutOfCoinsDialog(remaining, gemCost, cost);
							break;
						case Enums.CreditType.PremiumCredits:
							// A car priced in gems that cannot be afforded opens the shop,
							// returning to the garage, instead of the coin-to-gem dialog.
							UIManagerMenu.instance.ShowShop(Enums.Window.Garage, Enums.CreditType.All);
							break;
					}
				}
			}
		}
		else
		{
			CarScroll.instance.SetSnapPoint(carItem);
		}
	}

	/// <summary>
	/// Raises the upgrade button click event.
	/// </summary>
	public void OnUpgradeButtonClick(UpgradeItem upgradeItem, ref Enums.UISounds currentSound)
	{
		// Check if you can buy.
		if(Shop.CanAfford(upgradeItem.CreditType, upgradeItem.Price))
		{
			currentSound = Enums.UISounds.UpgradeSound;
			GameObject.Find("Sparkles").GetComponent<ParticleSystem>().Play();
			// The upgrade counter is changed on the PlayerProgression entry found by IndexOf for
			// the current vehicle, so the saved progression is what records the new level.
			int vehicleIndex = PlayerProgression.Vehicles.IndexOf(GameInfo.CurrentVehicle);
			switch(upgradeItem.UpgradeType)
			{
				case Enums.CarUpgrade.TopSpeed:
					PlayerProgression.Vehicles[vehicleIndex].TopSpeedUpgrades++;
					break;
				case Enums.CarUpgrade.Spin:
					PlayerProgression.Vehicles[vehicleIndex].SpinUpgrades++;
					break;
				case Enums.CarUpgrade.Suspension:
					PlayerProgression.Vehicles[vehicleIndex].SuspensionUpgrades++;
					break;
				case Enums.CarUpgrade.Tires:
					PlayerProgression.Vehicles[vehicleIndex].TireUpgrades++;
					break;
			}
			PlayerProgression.Credits -= upgradeItem.Price;
			// Every UpgradeItem in the scene is refreshed, because a purchase changes the credit
			// balance that all of them display against.
			foreach (UpgradeItem ui in FindObjectsOfType<UpgradeItem>())
				ui.Refresh();
			// The car prefab's visible parts are updated from the current vehicle after the
			// counter has been raised.
			GameInfo.CarPrefab.GetComponent<UpgradeGraphics>().UpdateParts(GameInfo.CurrentVehicle);
			UIManagerMenu.instance.UpdateStats();
		}
		else
		{
			currentSound = Enums.UISounds.Default;
			// Show error sound, and dialog.
			int cost = upgradeItem.Price;
			int remaining = (upgradeItem.Price - PlayerProgression.Credits);
			// Uses the same coin-to-gem rule as car purchases: one gem per thousand missing coins,
			// truncated, with a minimum of 10.
			int gemCost = (int)(remaining * 0.001f);
			if (gemCost < 10)
				gemCost = 10;
			UIManagerMenu.instance.ShowOutOfCoinsDialog(remaining, gemCost, cost);
		}
	}

	/// <summary>
	/// Raises the freak stuff button click event.
	/// </summary>
	public void OnFreakStuffButtonClick(FreakShopItem freakShopItem, ref Enums.UISounds currentSound)
	{
		// Unbought items are purchased with premium credits. Bought items instead act as toggles.
		if(!freakShopItem.Bought)
		{
			if(Shop.CanAfford(freakShopItem.CreditType, freakShopItem.Price))
			{
				currentSound = Enums.UISounds.CashRegister;
				PlayerProgression.PremiumCredits -= freakShopItem.Price;
				if (freakShopItem.FreakItemCode == Enums.FreakItem.Boost)
				{
					AnalyticsServices.Instance.CustomEvent( "gem_purchase", new Dictionary<string, object>(){{"boost", 1}} );
					GameInfo.BoostEnabled = true;
					// Buying boost enables it with 3 charges and marks the stored boost data as
					// bought, then refreshes the tuning panel, upgrade graphics and boost item so
					// they show the new state.
					GameInfo.BoostCount = 3;
					GameObject.Find("Sparkles").GetComponent<ParticleSystem>().Play();
					BellariaUtils.GetFreakItem<FreakData.Boost>().Bought = true;
					FindObjectOfType<TuningPanel>().Refresh();
					FindObjectOfType<UpgradeGraphics>().SetUpgrades(true);
					freakShopItem.GetComponent<BoostItem>().RefreshItem();
				}
				else if (freakShopItem.FreakItemCode == Enums.FreakItem.Helmet)
				{
					AnalyticsServices.Instance.CustomEvent( "gem_purchase", new Dictionary<string, object>(){{"helmet", 1}} );
					GameObject.Find("Sparkles").GetComponent<ParticleSystem>().Play();
					GameInfo.HelmetEnabled = true;
				}
				freakShopItem.Refresh();
				UIManagerMenu.instance.UpdateStats();
			}
			else
			{
				currentSound = Enums.UISounds.Default;
				UIManagerMenu.instance.ShowShop(Enums.Window.Tuning, Enums.CreditType.All);
			}
		}
		else
		{
			switch (freakShopItem.FreakItemCode)
			{
				case Enums.FreakItem.GhostCar:
					// Ghost car and power grip flip on each tap, while helmet is only ever
					// switched on here. Any other item code only refreshes the item and the stats.
					GameInfo.GhostEnabled = !GameInfo.GhostEnabled;
					break;
				case Enums.FreakItem.Helmet:
					GameInfo.HelmetEnabled = true;
					break;
				case Enums.FreakItem.PowerGrip:
					GameInfo.PowerGripEnabled = !GameInfo.PowerGripEnabled;
					break;
			}
			freakShopItem.Refresh();
			UIManagerMenu.instance.UpdateStats();
		}
	}

	public void OnBuyShotButtonClicked(Component item, ref Enums.UISounds currentSound)
	{
		// The component must be a BoostItem. The as cast yields null for any other type, and the
		// price read on the next line would then throw.
		BoostItem boostItem = item as BoostItem;
		if(Shop.CanAfford(Enums.CreditType.PremiumCredits, boostItem.Price))
		{
			currentSound = Enums.UISounds.CashRegister;
			PlayerProgression.PremiumCredits -= boostItem.Price;
			UIManagerMenu.instance.UpdateStats();
			// The count starts from the stored boost Count before adding the purchased shot. A
			// stored Count of 2 gives a BoostCount of 3.
			GameInfo.BoostCount = BellariaUtils.GetFreakItem<FreakData.Boost>().Count;
			GameInfo.BoostCount++;
			FindObjectOfType<TuningPanel>().Refresh();
			boostItem.RefreshItem();
		}
		else
		{
			currentSound = Enums.UISounds.Default;
			UIManagerMenu.instance.ShowShop(Enums.Window.Tuning, Enums.CreditType.All);
		}
	}

	/// <summary>
	/// Buys the given item.
	/// </summary>
	/// <param name="item">Item.</param>
	public void BuyItemButtonClick(Component item)
	{
		// The exact type is compared, so only a CarItem itself is handled and any other component
		// is ignored. Affordability is not checked here; the vehicle's BasePrice is deducted in
		// the currency of its CreditType.
		if (item.GetType() == typeof(CarItem))
		{
			CarItem carItem = item as CarItem;
			if (carItem.Vehicle.CreditType == Enums.CreditType.Credits)
			{
				PlayerProgression.Credits -= carItem.Vehicle.BasePrice;
			}
			else if (carItem.Vehicle.CreditType == Enums.CreditType.PremiumCredits)
			{
				PlayerProgression.PremiumCredits -= carItem.Vehicle.BasePrice;
			}
			carItem.Vehicle.Bought = true;
			carItem.Refresh();
			UIManagerMenu.instance.UpdateStats();
			UIManagerMenu.instance.HideBuyDialog();
		}
	}

	/// <summary>
	/// Raises the tab button click event.
	/// </summary>
	/// <param name="tab">Tab.</param>
	public void TabButtonClick(Enums.Tab tab)
	{
		// Only the Car, Character and FreakStuff tabs are forwarded to UIManagerMenu. Any other
		// tab value does nothing.
		switch (tab)
		{
			case Enums.Tab.Car:
				UIManagerMenu.instance.ChangeTab(tab);
				break;
			case Enums.Tab.Character:
				UIManagerMenu.instance.ChangeTab(tab);
				break;
			case Enums.Tab.FreakStuff:
				UIManagerMenu.instance.ChangeTab(tab);
				break;
		}
	}

	public void ChallengeButtonClick()
	{
		GameInfo.CurrentGameMode = Enums.GameMode.Challenge;
		GameInfo.NextScene = Enums.Scene.Game;
		// Unlike the delayed paths through LoadGame, this loads the preloader at once and does not
		// save player data first.
		Application.LoadLevel(Constants.PRELOADER_SCENE);
	}

	/// <summary>
	/// Raises the daily drop down clicked event.
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnDailyDropDownClicked(GameObject go)
	{
		go.GetComponent<DropDown>().Toggle();
	}
	
	public void BuyFreakStuffButtonClick(FreakData.FreakItem freakItem)
	{
	}

	public void OnFuelButtonClick()
	{
		UIManagerMenu.instance.ShowFuelWindow();
	}

	public void OnStatsButtonClick()
	{
		UIManagerMenu.instance.ShowStatsWindow();
	}

	public void OnGarageButtonClick()
	{
		// Back stays locked while the episode selector fades out, so Escape cannot start the same
		// transition again.
		BackButtonDisabled = true;
		StartCoroutine(UIManagerMenu.instance.FadeOutEpisodeSelector());
		MenuSoundManager.instance.FadeInMusic();
	}

	

	#region Achievements
	public void OnReclaimButtonClicked(object objectParameter, Component componentParameter)
	{
		var itemComponent = componentParameter as AchievementItem;
		var reclaimAchievement = objectParameter as Achievement;
		// The prize is read at the index equal to the number of levels already reclaimed, so the
		// first reclaim pays PrizeLevels[0]. The achievement code also uses that count; with 0
		// reclaimed, it ends in the type's enum name followed by ".0". Both values must be read
		// before LevelsReclaimed is raised at the end.
		PlayerProgression.PremiumCredits += itemComponent.Achievement.PrizeLevels[itemComponent.Achievement.LevelsReclaimed];
		string achievementCode = Constants.ACHIEVEMENT_ID_START + System.Enum.GetName(typeof(Enums.Achievement), itemComponent.AchievementType) + "." + itemComponent.Achievement.LevelsReclaimed.ToString();
		CloudPlayServices.instance.ReportAchievement(achievementCode);

		bool found = false;
		// Every saved reclaim entry for the same achievement type has its level raised. If none
		// exists, a new entry starts at level 1.
		foreach (var reclaim in PlayerProgression.Reclaims)
		{
			if (reclaim.AchievementType == reclaimAchievement.AchievementType)
			{
				found = true;
				reclaim.Level++;
			}
		}
		if (!found)
		{
			PlayerProgression.Reclaims.Add(new Reclaim {AchievementType = reclaimAchievement.AchievementType, Level = 1});
		}
		// Raising LevelsReclaimed last moves the next reclaim to the next prize level and code
		// suffix.
		itemComponent.Achievement.LevelsReclaimed++;
		itemComponent.RefreshItem();
		UIManagerMenu.instance.UpdateStats();
	}
	#endregion


	public void OnCheckBoxClick(GameObject go)
	{
		if (go.GetComponent<CheckBox>() != null)
		{
			go.GetComponent<CheckBox>().Toggle();
		}
	}

	public Enums.UISounds OnUseGemsButtonClicked(Component item)
	{
		Enums.UISounds sound = Enums.UISounds.Default;
		// Anything other than a GemDialog skips the exchange but still refreshes the stats and
		// returns the default sound.
		if (item != null && item is GemDialog)
		{
			var gemDialog = item as GemDialog;
			int coinsMissing = gemDialog.CoinsMissing;
			int gemsNeeded = gemDialog.GemsNeeded;

			// The out-of-coins dialog closes first. Either the missing coins are bought with the
			// quoted gems, for example 20000 coins for 20 gems, or the buy-more-gems confirmation
			// opens.
			UIManagerMenu.instance.HideOutOfCoinsDialog();
			if (Shop.CanAfford(Enums.CreditType.PremiumCredits, gemsNeeded))
			{
				sound = Enums.UISounds.CashRegister;
				PlayerProgression.PremiumCredits -= gemsNeeded;
				PlayerProgression.Credits += coinsMissing;
			}
			else
			{
				sound = Enums.UISounds.Default;
				UIManagerMenu.instance.ShowBuyGemConfirmation();
			}
		}

		UIManagerMenu.instance.UpdateStats();
		return sound;
	}

	public void OnAchievementsTabClicked()
	{
		UIManagerMenu.instance.ShowAchievementsTab();
	}

	public void OnStatsTabClicked()
	{
		UIManagerMenu.instance.ShowStatsTab();
	}

	public void OnBuyUnlimitedFuelClicked(ShopItem parameter, ref Enums.UISounds currentSound)
	{
		// On success, unlimited fuel is set and scheduled local notifications are cancelled, then
		// the fuel displays are refreshed. When gems are short, the fuel window closes and the
		// shop opens, returning to PreviousWindow, and currentSound is left unchanged.
		if (Shop.CanAfford(Enums.CreditType.PremiumCredits, parameter.Price))
		{
			currentSound = Enums.UISounds.CashRegister;
			PlayerProgression.PremiumCredits -= parameter.Price;
			PlayerProgression.UnlimitedFuel = true;
			LocalNotificationService.Instance.CancelAllScheculedLocalNotifications();
			UIManagerMenu.instance.UpdateStats();
			FindObjectOfType<FuelGod>().Refresh();
			FindObjectOfType<FuelDialog>().Refresh();
		}
		else
		{
			UIManagerMenu.instance.HideFuelWindow();
			UIManagerMenu.instance.ShowShop(GameInfo.PreviousWindow, Enums.CreditType.All);
		}
	}

	/// <summary>
	/// Runs every half second. A negative span from UpdateFuelTimer grants one unit of fuel and
	/// moves LastRefuel to Now plus that span, back by the time overdue, so at most one unit is
	/// added per call. The time of the next tank is stored on every call, whether or not fuel was
	/// added.
	/// </summary>
	private void TimedEvents()
	{
		TimeSpan timer = BellariaUtils.UpdateFuelTimer();
		if (timer < TimeSpan.Zero)
		{
			PlayerProgression.Fuel++;
			PlayerProgression.LastRefuel = DateTime.Now + timer;
			UIManagerMenu.instance.UpdateStats();
		}
		// When fuel was just granted, this equals the new LastRefuel, except for the two separate
		// reads of the clock.
		GameInfo.TimeForNextGasTank = System.DateTime.Now + timer;
	}

	private void OnDisable()
	{
		// When this component is disabled, including when its scene is unloaded, every sprite
		// under the car prefab is hidden. The prefab is kept in GameInfo and may outlive the menu.
		if (GameInfo.CarPrefab != null)
		{
			foreach (var o in GameInfo.CarPrefab.transform.GetComponentsInChildren<SpriteRenderer>())
			{
				o.enabled = false;
			}
		}
	}

	public void OnOptionsTabClicked()
	{
		UIManagerMenu.instance.ShowOptionsTab();
	}

	public void OnCreditsTabClicked()
	{
		UIManagerMenu.instance.ShowCreditsTab();
	}

	public void OnFacebookLikeButtonClicked(GameObject go)
	{
		Application.OpenURL("https://www.facebook.com/pages/Example-Game-Page/000000000000000");
		// The like is recorded in PlayerPrefs under "Liked" and the button is hidden once the page
		// has been opened.
		PlayerPrefs.SetString("Liked", Constants.TRUE);
		go.SetActive(false);
	}

}
