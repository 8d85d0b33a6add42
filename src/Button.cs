/*
 * Turns a 2D collider into a touch menu button: a press squashes and tints its sprite, and a
 * release restores it and, unless the press turned into a scroll, runs the menu action chosen by
 * the collider's tag. OnMouseDown records the drag start and marks this object as MenuEvents'
 * pressed button. While the button is held, Update measures touch movement along ScrollDirection
 * and raises the shared MenuEvents.IsScrolling flag once the finger has moved far enough.
 * OnMouseExit and OnMouseEnter undo and redo the pressed look as the finger leaves and returns.
 * OnMouseUp and OnMouseUpAsButton restore the look, dispatch the action, play a click sound and
 * clear the drag state through Reset.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Unity sends the OnMouse callbacks below only to objects with a collider, and the Disabled setter
/// switches this BoxCollider2D on and off.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class Button : MonoBehaviour {
    
    #region Inspector members
    /// <summary>
    /// Object whose scale and SpriteRenderer color show the pressed state; when left empty, Start
    /// fills it from the first SpriteRenderer found on this object or its children.
    /// </summary>
    public GameObject ButtonSpriteObject;
    /// <summary>
    /// When false, the sprite scale never changes on press, exit, enter or release.
    /// </summary>
    public bool Rescale = true;
    public bool Recolor = true; 
    public bool Selected;
    /// <summary>
    /// Only scrollable buttons measure drag distance in Update; on other buttons this button never
    /// sets IsScrolling itself.
    /// </summary>
    public bool Scrollable;
    /// <summary>
    /// Axis along which the scroll is measured; every value other than Vertical measures along x.
    /// </summary>
    public Enums.ScrollDirection ScrollDirection;
    /// <summary>
    /// Integer handed to the credit and premium credit handlers.
    /// </summary>
    public int Parameter;
    #endregion
    #region Props
    private bool _disabled;
    /// <summary>
    /// Disabling turns off the BoxCollider2D, which stops all pointer callbacks on this button;
    /// without a collider the flag is only stored.
    /// </summary>
    public bool Disabled 
    { 
        get { return _disabled; }
        set { 
            _disabled = value;

            BoxCollider2D boxCollider = this.gameObject.GetComponent< BoxCollider2D >();
            if (boxCollider != null) {
                boxCollider.enabled = !value;
            }
        }
    }
    
    /// <summary>
    /// Extra arguments set from outside this class and passed to the buy item, use gems, reclaim,
    /// buy shot and unlimited fuel handlers.
    /// </summary>
    public Component ComponentParameter { get; set; } 
    public System.Object ObjectParameter { get; set; } 
    
    #endregion
    #region Voids
    
    /// <summary>
    /// True from a press until Reset runs or the drag passes the scroll threshold; it gates touch
    /// tracking in Update and the look changes in OnMouseEnter and OnMouseExit.
    /// </summary>
    private bool isDragging;
    
    /// <summary>
    /// Rest scale of the sprite, restored on release and exit; currentSize holds the scale last
    /// chosen, and it equals originalSize only after OnMouseExit.
    /// </summary>
    private Vector3 originalSize;
    private Vector3 currentSize;
    
    private Vector2 originalPosition;
    private Vector2 newPosition;
    
    private GameObject pressedButton;

    /// <summary>
    /// Resolves the sprite target before any press, because every later scale and color write goes
    /// through ButtonSpriteObject.
    /// </summary>
    void Start() {
        if (ButtonSpriteObject == null) {
            SpriteRenderer spriteRenderer = this.gameObject.GetComponentInChildren< SpriteRenderer >();

            if (spriteRenderer != null) {
                ButtonSpriteObject = spriteRenderer.gameObject;
            }
        }

        // Fallback empty object so later scale writes have a target. It has no SpriteRenderer, so
        // there is nothing to recolor.
        if (ButtonSpriteObject == null) {
            ButtonSpriteObject = new GameObject();
            ButtonSpriteObject.name = "SpurdoButton";
            Recolor = false;
        }


        
        // Captured once here; OnMouseEnter may capture it again.
        this.originalSize = ButtonSpriteObject.transform.localScale;
    }
    
    /// <summary>
    /// Signed world distance from dragStart along the scroll axis, measured each frame while
    /// dragging.
    /// </summary>
    float distanceScrolled;

    /// <summary>
    /// Read by OnMouseUpAsButton to suppress the tag action after a scroll.
    /// </summary>
    bool scrolled;

    Vector2 dragStart;
    
    void Update() {
        if(this.Scrollable) {
            // Only the first touch is read, so with a mouse and no touches the distance is never
            // measured and the press cannot become a scroll.
            if (this.isDragging && Input.touchCount > 0) {
				
                Vector2 pos =  Input.GetTouch(0).position;
                
                // MouseWP is a shared static, so this world point is visible to MenuEvents and to
                // every other button.
                MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint((Vector3)pos);
                
                switch(this.ScrollDirection) {
				case Enums.ScrollDirection.Horizontal:
                    this.distanceScrolled = MenuEvents.MouseWP.x - this.dragStart.x;
                    break;
                    
				case Enums.ScrollDirection.Vertical: 
                    this.distanceScrolled = MenuEvents.MouseWP.y - this.dragStart.y;
                    break;
                    
                default:
                    this.distanceScrolled = MenuEvents.MouseWP.x - this.dragStart.x;
                    break;
                }
                
                
                MenuEvents.OldMouseWP = MenuEvents.MouseWP;
                
                // The threshold is 0.075 world units in either direction: with dragStart.x = 1.0
                // and the touch now at 1.1, the distance of 0.1 ends the drag and sets
                // IsScrolling, so the tap action on release is skipped; at 1.05 the drag
                // continues.
                if (Mathf.Abs(this.distanceScrolled) > 0.075f) {
                    // Clearing isDragging stops further measuring and keeps OnMouseEnter and
                    // OnMouseExit from changing the look.
                    this.isDragging = false;
                    MenuEvents.IsScrolling = true;
                }
            }
        }
    }
    
    void OnMouseDown() {
        // Marks this object as the one being pressed; OnMouseExit and OnMouseEnter react only
        // while this still points at it.
        MenuEvents.instance.PressedButton = this.gameObject;
        
        this.dragStart = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // dragStart is already a world point; Update overwrites MouseWP from the touch position on
        // the next frame.
        MenuEvents.MouseWP = this.dragStart;
                
        this.isDragging = true;
        
        // The pressed scale is the rest scale with y cut to 80 percent, e.g. (1, 1, 1) becomes (1,
        // 0.8, 1); x and z are kept.
        this.currentSize = new Vector3(this.originalSize.x, this.originalSize.y, this.originalSize.z);
        
        this.currentSize.y *= 0.8f;
       
        if (this.Rescale == true) {
           
            this.ButtonSpriteObject.transform.localScale = this.currentSize;
        }
        
        if (this.Recolor == true) {
            // Needs a SpriteRenderer on ButtonSpriteObject; Start turns Recolor off for the empty
            // fallback object.
            this.ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Constants.FADE_COLOR;
        }
    }
    
    void OnMouseUp() {
        // Reset clears IsScrolling. Unity calls OnMouseUp before OnMouseUpAsButton, so whether the
        // press became a scroll is kept for the tap.
        this.scrolled = MenuEvents.IsScrolling;
        this.Reset();
        
        MenuEvents.OldMouseWP = MenuEvents.MouseWP;
        
        // Cleared on release, so a later exit or enter no longer changes this button's look.
        MenuEvents.instance.PressedButton = null;
        
        if (this.Rescale == true) {
            this.ButtonSpriteObject.transform.localScale = this.originalSize;
        }
        
        if (this.Recolor == true) {
            this.ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }
    
    void OnMouseEnter() {
        // Re-applies the pressed look when the finger comes back onto the button it pressed.
        // currentSize equals originalSize only after OnMouseExit has undone the look, so this does
        // not run while the look is already applied, and it does not run at all once a scroll has
        // begun.
        if (this.isDragging == true &&
            MenuEvents.instance.PressedButton == this.gameObject &&
            this.currentSize == this.originalSize &&
            MenuEvents.IsScrolling == false) {
			
            // The rest scale is read again from the sprite, which OnMouseExit has just restored
            // when Rescale is on.
            this.originalSize = ButtonSpriteObject.transform.localScale;
			
            this.currentSize = new Vector3(this.originalSize.x, this.originalSize.y, this.originalSize.z);
            this.currentSize.y *= 0.8f;
			
            if (this.Rescale == true) {
                ButtonSpriteObject.transform.localScale = this.currentSize;
            }
			
            if (this.Recolor == true) {
                ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Constants.FADE_COLOR;
            }
			
        }
    }
    
    void OnMouseExit() {
        // Only the pressed button, while still dragging, undoes its look; resetting currentSize
        // lets OnMouseEnter apply the look again.
        if (this.isDragging == true && MenuEvents.instance.PressedButton == this.gameObject) {
            if (this.Rescale == true) {
                this.ButtonSpriteObject.transform.localScale = this.originalSize;
            }
            
            this.currentSize = this.originalSize;
            
            if (this.Recolor == true) {
                this.ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
    }
    
    /// <summary>
    /// Unity calls this only when the pointer is released over the same collider it went down on.
    /// </summary>
    void OnMouseUpAsButton() {
        if (this.Rescale == true) {
            this.ButtonSpriteObject.transform.localScale = this.originalSize;
        }
        
        if (this.Recolor == true) {
            ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Color.white;
        }
        
        // scrolled carries this press's scroll flag, because the Reset in OnMouseUp has already
        // cleared IsScrolling; IsScrolling can still be set here by another button.
        if (MenuEvents.IsScrolling == false && this.scrolled == false) {

            // Sound played after dispatch; branches either replace it directly or let the handler
            // change it through ref, and when no tag matches, the default click still plays.
            var clip = Enums.UISounds.Default;
            
            // Tags are tested in order, and only the first match runs.
            if (this.collider2D.CompareTag("play_button") == true) {
                AnalyticsUI.Instance.ButtonPress("play_button");
                
                clip = Enums.UISounds.Curtain;//curtain
                MenuEvents.instance.OnPlayButtonClicked(this.gameObject);
            } else if (this.collider2D.CompareTag("close_button") == true) {
                AnalyticsUI.Instance.ButtonPress("close_button");
                
                MenuEvents.instance.OnCloseButtonClick(transform.parent.gameObject);
            } else if (this.collider2D.CompareTag("options_button") == true) {
                AnalyticsUI.Instance.ButtonPress("options_button");
                
                MenuEvents.instance.OnOptionsButtonClick();
                // The google_play_button branch below stores 2 after starting a connection and 1
                // after disconnecting, so the options label offers logout only after a connect.
                if (PlayerPrefs.GetInt("Google_play_connect") == 2) {
                    Debug.Log("Set disconnect");
                    UIManagerMenu.instance.GooglePlayConnectButton.text = Translatable.GetTranslation("Facebook.Logout");                
                }
                else
                {
                    Debug.Log("Set connect");
                    UIManagerMenu.instance.GooglePlayConnectButton.text = Translatable.GetTranslation("Facebook.Login"); 
                }
            } else if (this.collider2D.CompareTag("checkpoint_button") == true) {
                AnalyticsUI.Instance.ButtonPress("checkpoint_button");
                
                MenuEvents.instance.OnCheckpointButtonClick(this.gameObject);
            } else if (this.collider2D.CompareTag("next_button") == true) {
                AnalyticsUI.Instance.ButtonPress("next_button");
                
                MenuEvents.instance.OnNextButtonClick(ref clip);
            } else if (this.collider2D.CompareTag("previous_button") == true) {
                AnalyticsUI.Instance.ButtonPress("previous_button");
                
                MenuEvents.instance.OnPreviousButtonClick();
            } else if (this.collider2D.CompareTag("shop_button") == true) {
                AnalyticsUI.Instance.ButtonPress("shop_button");
                
                MenuEvents.instance.OnShopButtonClick(transform.parent.gameObject);
            } else if (this.collider2D.CompareTag("next_flag_button") == true) {
                AnalyticsUI.Instance.ButtonPress("next_flag_button");
                
                MenuEvents.instance.OnNextFlagButtonClick();
            } else if (this.collider2D.CompareTag("previous_flag_button") == true) {
                AnalyticsUI.Instance.ButtonPress("previous_flag_button");
                
                MenuEvents.instance.OnPreviousFlagButtonClick();
            } else if (this.collider2D.CompareTag("sfx_button") == true) {
                AnalyticsUI.Instance.ButtonPress("sfx_button");
                
                MenuEvents.instance.OnSFXButtonClick(this.gameObject);
            } else if (this.collider2D.CompareTag("music_button") == true) {
                AnalyticsUI.Instance.ButtonPress("music_button");
                
                MenuEvents.instance.OnMusicButtonClick(this.gameObject);
            } else if (this.collider2D.CompareTag("exit_button") == true) {
                AnalyticsUI.Instance.ButtonPress("exit_button");
                
                MenuEvents.instance.OnExitButtonClick(transform.parent.gameObject);
            } else if (this.collider2D.CompareTag("more_games_button") == true) {
                AnalyticsUI.Instance.ButtonPress("more_games_button");
                
                // Opens a store search page; the next two branches open fixed web pages.
                Application.OpenURL("market://search?q=pub:Sample Studio");
            } else if (this.collider2D.CompareTag("privacy_button") == true) {
                AnalyticsUI.Instance.ButtonPress("privacy_button");
                
                Application.OpenURL("http://game-site.example/privacypolicy.html");
            } else if (this.collider2D.CompareTag("team_button") == true) {
                AnalyticsUI.Instance.ButtonPress("team_button");
                
                Application.OpenURL("http://game-site.example/credits.html");
            } else if (this.collider2D.CompareTag("google_play_button") == true) {
                // States other than connected, disconnected and unconfigured change nothing, and
                // only the click plays.
                if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
                    SA_Singleton<CloudPlayServices>.instance.Disconnect();

                    PlayerPrefs.SetInt("Google_play_connect",1);
                    PlayerPrefs.Save();

                    Debug.Log("Disconnect");
                }
                //Disconnected
                else if (GooglePlayConnection.state == GPConnectionState.STATE_DISCONNECTED || GooglePlayConnection.state == GPConnectionState.STATE_UNCONFIGURED) {
               
                    SA_Singleton<CloudPlayServices>.instance.Init();

                    PlayerPrefs.SetInt("Google_play_connect", 2);
                    PlayerPrefs.Save();

                    Debug.Log("Google play");
                }
            } else if (this.collider2D.CompareTag("credits_button") == true) {
                AnalyticsUI.Instance.ButtonPress("credits_button");
                
                MenuEvents.instance.OnCreditButtonClick(this.gameObject.GetComponent<Button>().Parameter);
            } else if (this.collider2D.CompareTag("premium_credits_button") == true) {
                AnalyticsUI.Instance.ButtonPress("premium_credits_button");
                
                // The button with this exact name sends no purchasable item; every other premium
                // button looks up its item on the IAPItems component two levels up, using its own
                // transform.
                if (this.gameObject.collider2D.gameObject.name != "Secret Buy Gems Button") {
                    MenuEvents.instance.OnPremiumCreditButtonClick(this.gameObject.GetComponent<Button>().Parameter, this.transform.parent.parent.GetComponent<IAPItems>().GetPurchasableItem(this.transform));
                } else {
                    MenuEvents.instance.OnPremiumCreditButtonClick(this.gameObject.GetComponent<Button>().Parameter, null);
                }
            } else if (this.collider2D.CompareTag("car_button") == true) {
                AnalyticsUI.Instance.ButtonPress("car_button");
                
                MenuEvents.instance.OnCarButtonClick(this.gameObject.GetComponent<CarItem>(), ref clip);
            } else if (this.collider2D.CompareTag("garage_button") == true) {
                AnalyticsUI.Instance.ButtonPress("garage_button");
                
                clip = Enums.UISounds.Splitter;//splitter
                MenuEvents.instance.OnGarageButtonClick();
            } else if (this.collider2D.CompareTag("upgrade_button") == true) {
                AnalyticsUI.Instance.ButtonPress("upgrade_button");
                
                MenuEvents.instance.OnUpgradeButtonClick(this.gameObject.GetComponent<UpgradeItem>(), ref clip);
            } else if (this.collider2D.CompareTag("freakstuff_button") == true) {
                AnalyticsUI.Instance.ButtonPress("freakstuff_button");
                
                MenuEvents.instance.OnFreakStuffButtonClick(this.gameObject.GetComponent<FreakShopItem>(), ref clip);
            } else if (this.collider2D.CompareTag("car_tab") == true) {
                AnalyticsUI.Instance.ButtonPress("car_tab_button");
                
                clip = Enums.UISounds.Tab; //tab
                MenuEvents.instance.TabButtonClick(Enums.Tab.Car);
            } else if (this.collider2D.CompareTag("character_tab") == true) {
                AnalyticsUI.Instance.ButtonPress("character_tab_button");
                
                clip = Enums.UISounds.Tab; // tab
                MenuEvents.instance.TabButtonClick(Enums.Tab.Character);
            } else if (this.collider2D.CompareTag("freak_tab") == true) {
                AnalyticsUI.Instance.ButtonPress("freak_tab_button");
                
                clip = Enums.UISounds.Tab;//tab
                MenuEvents.instance.TabButtonClick(Enums.Tab.FreakStuff);
            } else if (this.collider2D.CompareTag("buy_item_button") == true) {
                AnalyticsUI.Instance.ButtonPress("buy_item_button");
                
                clip = Enums.UISounds.CashRegister;//cash register
                MenuEvents.instance.BuyItemButtonClick(this.ComponentParameter);
            } else if (this.collider2D.CompareTag("play_checkpoint_button") == true) {
                AnalyticsUI.Instance.ButtonPress("play_checkpoint_button");
                
                MenuEvents.instance.OnPlayCheckpointButtonClick(ref clip);
            } else if (this.collider2D.CompareTag("stats_button") == true) {
                AnalyticsUI.Instance.ButtonPress("stats_button");
                
                MenuEvents.instance.OnStatsButtonClick();
            } else if (this.collider2D.CompareTag("mask") == true) {
                AnalyticsUI.Instance.ButtonPress("mask_button");
                
                MenuEvents.instance.OnCloseButtonClick(this.gameObject.transform.parent.gameObject);
            } else if (this.collider2D.CompareTag("fuel_button") == true) {
                AnalyticsUI.Instance.ButtonPress("fuel_button");
                
                clip = Enums.UISounds.Gasoline;//gasoline
                MenuEvents.instance.OnFuelButtonClick();
            } else if (this.collider2D.CompareTag("daily_dropdown_button") == true) {
                AnalyticsUI.Instance.ButtonPress("daily_dropdown_button");
                
                MenuEvents.instance.OnDailyDropDownClicked(this.gameObject);
            } else if (this.collider2D.CompareTag("game_center_button") == true) {
                SA_Singleton<CloudPlayServices>.instance.ShowAchievementsUI();
            } else if (this.collider2D.CompareTag("daily_challenge_button") == true) {
                System.DateTime nextOpen;
                // A missing or unparseable stored value leaves nextOpen at DateTime.MinValue, so
                // the first press opens the challenge.
                System.DateTime.TryParse(PlayerPrefs.GetString("NextDailyChallenge"), out nextOpen);
                if (System.DateTime.Now.CompareTo(nextOpen) > 0) {
					Debug.Log("Daily");

                    // The next opening is 24 hours after this press: a press at 10:00 gives 10:00
                    // the next day, and the notification below is scheduled about 86400 seconds
                    // ahead.
                    nextOpen = System.DateTime.Now.AddDays(1);
                    // Written with ToString and read back with TryParse, both of which use the
                    // current culture.
                    PlayerPrefs.SetString("NextDailyChallenge", nextOpen.ToString());
                    PlayerPrefs.Save();
                    MenuEvents.instance.OnDailyChallengeButtonClicked();
                    LocalNotificationService.Instance.ScheculeLocalNotification(100, Constants.GAME_TITLE, "Daily Challenge is ready to launch!", (int)nextOpen.Subtract(System.DateTime.Now).TotalSeconds);
                    Debug.Log(nextOpen.Subtract(System.DateTime.Now).TotalSeconds + " To next daily open");
					// Hides this button's parent once the challenge has opened.
					this.transform.parent.gameObject.SetActive(false);
                } else {
                    Debug.Log("Not Ready yet" + nextOpen.Subtract(System.DateTime.Now).Seconds);
                }
                AnalyticsUI.Instance.ButtonPress("daily_challenge_button");
            } else if (this.collider2D.CompareTag("use_gems_button") == true) {
                AnalyticsUI.Instance.ButtonPress("use_gems_button");
                
                clip = MenuEvents.instance.OnUseGemsButtonClicked(this.ComponentParameter);
            } else if (this.collider2D.CompareTag("watch_ad_button") == true) {
                System.DateTime timeToWatchAgain;
                AnalyticsUI.Instance.ButtonPress("watch_ad_button");
                System.DateTime.TryParse(PlayerPrefs.GetString("NextAdWatch"), out timeToWatchAgain);
                Debug.Log("Watch ad button pressed");
                // An ad shows only when the ad service is ready and the wait stored in NextAdWatch
                // has passed; as with the daily challenge, an unparseable value counts as passed.
                if (Advertisement.isReady()) {
                    if (System.DateTime.Now.CompareTo(timeToWatchAgain) > 0) {
                        Debug.Log("Trying to show add!");
                        ShowOptions options = new ShowOptions();
                        options.pause = true;
                        // The callback branches on no result value: it refills fuel to the
                        // maximum, notifies MenuEvents, sets the next allowed time 12 hours ahead
                        // and cancels notification 200.
                        options.resultCallback = result => {
                            Debug.Log("result: " + result);

                            PlayerProgression.Fuel = PlayerProgression.MaxFuel;
                            MenuEvents.instance.ADWatched();
                            timeToWatchAgain = System.DateTime.Now.AddHours(12);
                            PlayerPrefs.SetString("NextAdWatch", timeToWatchAgain.ToString());
                            PlayerPrefs.Save();
                            LocalNotificationService.Instance.CancelScheculedLocalNotification(200);
                        };

                        // A null placement shows the default placement, with the game paused
                        // through options.pause.
                        Advertisement.Show(null, options);
                    } else {
                        Debug.Log("Not Ready yet" + timeToWatchAgain.Subtract(System.DateTime.Now).Seconds);
                    }
                } else {
                    Debug.Log("Not Ready yet" + timeToWatchAgain.Subtract(System.DateTime.Now).Seconds);
                }
            } else if (this.collider2D.CompareTag("facebook_button") == true) {
                AnalyticsUI.Instance.ButtonPress("facebook_button");
                
                MenuEvents.instance.OnFacebookLikeButtonClicked(this.gameObject);
            } else if (this.collider2D.CompareTag("achievements_tab_button") == true) {
                MenuEvents.instance.OnAchievementsTabClicked();
            } else if (this.collider2D.CompareTag("stats_tab_button") == true) {
                MenuEvents.instance.OnStatsTabClicked();
            } else if (this.collider2D.CompareTag("options_tab_button") == true) {
                MenuEvents.instance.OnOptionsTabClicked();
            } else if (this.collider2D.CompareTag("credits_tab_button") == true) {
                MenuEvents.instance.OnCreditsTabClicked();
            } else if (this.collider2D.CompareTag("reclaim_button") == true) {
                MenuEvents.instance.OnReclaimButtonClicked(this.ObjectParameter, this.ComponentParameter);
                // Set after the handler runs, so the cash register sound replaces any default.
                clip = Enums.UISounds.CashRegister;
            } else if (this.collider2D.CompareTag("buy_shot_button") == true) {
                MenuEvents.instance.OnBuyShotButtonClicked(this.ComponentParameter, ref clip);
            } else if (this.collider2D.CompareTag("connect_facebook_button") == true) {
                MenuEvents.instance.OnFacebookButtonClicked();
            } else if (this.collider2D.CompareTag("unlimited_fuel_button") == true) {
                MenuEvents.instance.OnBuyUnlimitedFuelClicked(this.ComponentParameter as ShopItem, ref clip);
            }

            // Plays for every tap that was not a scroll, whichever branch ran.
            MenuEvents.instance.PlayClickSound(clip);
        }
        
        // Clears the drag state and the shared scroll flag again after the action.
        this.Reset();
    }
    
    /// <summary>
    /// Returns drag tracking to rest and clears the shared IsScrolling flag, which every button
    /// checks before acting.
    /// </summary>
    private void Reset() {
        this.distanceScrolled = 0;
        this.isDragging = false;
        this.dragStart = Vector2.zero;
        MenuEvents.IsScrolling = false;
        this.distanceScrolled = 0.0f;
    }
    
    #endregion
}
