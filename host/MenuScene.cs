// MenuScene as the host builds it.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Order matters: the panels and map holder are set on UIManagerMenu before Garage, Tuning
        /// and Map read them. Options runs as Map's argument, so the options window and like button
        /// exist first.
        /// </summary>
        static void Menu()
        {
            MenuInit init = Make.Node("Menu Init").Add<MenuInit>();
            // The curtain is built by Curtain through EngineHost.BuildAsset and kept as MenuInit's
            // prefab.
            init.CurtainPanelPrefab = EngineHost.BuildAsset(Curtain);
            Camera camera = Make.Camera("Main Camera", null, 0f, 0f, true);
            camera.gameObject.Add<takeScreenshot>();
            // MenuEvents is handed the camera made just above.
            Make.Node("Menu Events").Add<MenuEvents>().MainCamera = camera;

            MenuSoundManager sound = Make.Node("Menu Sound Manager").Add<MenuSoundManager>();
            sound.MenuMusic = Make.Sound("Menu/Music");
            sound.MenuAmbience = Make.Sound("Menu/Ambience");
            sound.ClickSound = Make.Sound("UI/Click");
            sound.CurtainSound = Make.Sound("UI/Curtain");
            sound.TabChangeSound = Make.Sound("UI/Tab");
            sound.CashRegisterSound = Make.Sound("UI/Cash Register");
            sound.UpgradeEffectSound = Make.Sound("UI/Upgrade");
            sound.Gasoline = Make.Sound("UI/Gasoline");
            sound.Splitter = Make.Sound("UI/Splitter");
            sound.Jingle = Make.Sound("UI/Jingle");
            sound.CheckpointJingle = Make.Sound("UI/Checkpoint Jingle");
            sound.MapMix = Make.Sound("Menu/Map Mix");

            UIManagerMenu ui = Make.Node("UI Manager").Add<UIManagerMenu>();
            // Top-bar items use local positions along the bar at y = 4.5: credits at -6, gems at
            // -3, fuel at 0, level at 4, experience at 6.
            Transform top = Make.Node("Top Bar", null, 0f, 4.5f).transform;
            ui.Credits = Make.Text("Credits Text", top, "0", null, -6f);
            ui.PremiumCredits = Make.Text("Gems Text", top, "0", null, -3f);
            // Fuel puts a FuelGod on the fuel button itself, with its two texts as children.
            ui.FuelIndicator = Fuel(Make.Button("Fuel Indicator", top, "fuel_button", 0f).transform);
            ui.PlayerLevel = Make.Text("Level Text", top, "1", null, 4f);
            ui.Experience = Make.Text("Experience Text", top, "0/0", null, 6f);
            ui.ExperienceBar = Make.Sprite("Experience Bar", top, 5f).transform;
            // The notification object is active, but its renderer starts disabled.
            Make.Sprite("Level Notification", top, 4.5f, 0.3f, false).gameObject.Add<LevelNotification>();
            Make.Button("Options Button", top, "options_button", 7f, -1f);
            Make.Button("Stats Button", top, "stats_button", 5f, -1f);
            Make.Button("Shop Button", top, "shop_button", 3f, -1f);

            // Both panels start inactive and must exist before Garage and Tuning run.
            ui.GaragePanel = Make.Node("Garage Panel", null, 0f, 0f, false);
            ui.TuningPanel = Make.Node("Tuning Panel", null, 0f, 0f, false);
            Garage(ui);
            Tuning(ui);
            Shop(ui);
            Transform map = Make.Node("Episode Panel", null, 0f, 0f, false).transform;
            ui.EpisodeSelectorPanel = map.gameObject;
            ui.MapHolder = Make.Node("Map Holder", map).transform;

            Map(ui, Options(ui));
            Stats(ui);

            Transform fuel = Make.Window("Fuel Panel", "fuel_window");
            ui.FuelPanel = fuel.gameObject;
            FuelDialog dialog = fuel.gameObject.Add<FuelDialog>();
            dialog.Price = 500;
            dialog.CreditType = Enums.CreditType.PremiumCredits;
            // The fuel window gets a second, separate FuelGod on its own indicator node.
            dialog.FuelIndicator = Fuel(Make.Node("Fuel Indicator", fuel, 0f, 1f).transform);
            Make.Button("Watch Ad Button", fuel, "watch_ad_button", -2f, -1f, "UI.WatchAd");
            dialog.UnlimitedFuelButton = Make.Button("Unlimited Fuel Button", fuel, "unlimited_fuel_button", 2f, -1f, "UI.UnlimitedFuel").gameObject;
            // The label is taken from dialog.Price, so it reads "500".
            Make.Text("Price Text", dialog.UnlimitedFuelButton.transform, dialog.Price.ToString(), null, 0f, -0.5f);

            // This dialog is not made by Make.Window: it starts active, its background sits on the
            // Content child, and its close button is at (2, -1) labelled "UI.No".
            Transform exit = Make.Node("Exit Dialog", null, 0f, 0f, true, "exit_confirmation_dialog").transform;
            ui.ExitDialog = exit.gameObject.Add<SuperDialog>();
            Transform question = Make.Node("Content", exit).transform;
            question.gameObject.Add<NotificationAnimation>();
            Make.Sprite("Background", question);
            Make.Text("Question Text", question, "", "UI.ExitQuestion");
            Make.Button("Close Button", exit, "close_button", 2f, -1f, "UI.No");
            Make.Button("Exit Button", exit, "exit_button", -2f, -1f, "UI.Yes");

            Transform gems = Make.Window("Buy Gem Dialog", "buy_more_gems_dialog");
            Make.Text("Question Text", gems, "", "UI.BuyMoreGems");
            Make.Button("Shop Button", gems, "shop_button", 0f, -1f, "UI.Shop");
            ui.BuyGemDialog = gems.gameObject;

            // The loading mask starts inactive. When shown, its 40 × 30 collider covers the screen
            // area behind it.
            Transform mask = Make.Node("Loading Mask", null, 0f, 0f, false, "mask").transform;
            mask.gameObject.Add<BoxCollider2D>().size = new Vector2(40f, 30f);
            ui.LoadingText = Make.Text("Loading Text", mask);
            ui.LoadingMask = mask.gameObject;
        }

        /// <summary>
        /// Used twice: once for the top-bar button and once inside the fuel window.
        /// </summary>
        static FuelGod Fuel(Transform indicator)
        {
            FuelGod fuel = indicator.gameObject.Add<FuelGod>();
            fuel.FuelText = Make.Text("Fuel Text", indicator, "0/0");
            fuel.TimerText = Make.Text("Fuel Timer Text", indicator, "", null, 0f, -0.4f);
            return fuel;
        }

        /// <summary>
        /// Returns the Like button's object, which Map hands to EpisodePanel.
        /// </summary>
        static GameObject Options(UIManagerMenu ui)
        {
            Transform options = Make.Window("Options Panel", "options_window");
            ui.OptionsPanel = options.gameObject;
            Make.Text("Options Title", options, "", "UI.Options", 0f, 3f);
            Make.Button("Options Tab Button", options, "options_tab_button", -2f, 2f, "UI.Options");
            Make.Button("Credits Tab Button", options, "credits_tab_button", 2f, 2f, "UI.Credits");

            Transform tab = Make.Node("Options Tab", options).transform;
            ui.OptionsTab = tab.gameObject;
            // Passing "SFX Sprite" as the sprite name makes Make.Button name its child that way,
            // so Find can locate it. A hidden "Disabled" sprite is then placed under it.
            Make.Sprite("Disabled", Make.Button("SFX Button", tab, "sfx_button", -2f, 1f, null, "SFX Sprite").transform.Find("SFX Sprite"), 0f, 0f, false);
            Make.Sprite("Disabled", Make.Button("Music Button", tab, "music_button", 2f, 1f, null, "Music Sprite").transform.Find("Music Sprite"), 0f, 0f, false);

            FlagSelector flags = Make.Node("Flag Selector", tab, 0f, 0f).Add<FlagSelector>();
            flags.Flag = Make.Sprite("Flag", flags.transform);
            // There is one flag per entry in Constants.AvailableLanguages, loaded as "Art/Flag "
            // plus that entry.
            flags.Flags = new Sprite[Constants.AvailableLanguages.Length];
            for (int i = 0; i < flags.Flags.Length; i++)
                flags.Flags[i] = Resources.Load<Sprite>("Art/Flag " + Constants.AvailableLanguages[i]);
            Make.Button("Previous Flag Button", tab, "previous_flag_button", -1.5f, 0f);
            Make.Button("Next Flag Button", tab, "next_flag_button", 1.5f, 0f);
            Make.Node("Language Title", tab, 0f, 0.6f).Add<SmartLocalization.Editor.LocalizedText>().localizedKey = "UI.Language";

            Make.Button("More Games Button", tab, "more_games_button", -3f, -1f, "UI.MoreGames");
            Make.Button("Privacy Button", tab, "privacy_button", -1f, -1f, "UI.Privacy");
            Make.Button("Team Button", tab, "team_button", 1f, -1f, "UI.Team");
            GameObject like = Make.Button("Like Button", tab, "facebook_button", 3f, -1f, "UI.Like").gameObject;
            // Make.Button creates the "Label" child only when a label is given, so
            // "Facebook.Login" is what makes this Find succeed.
            ui.GooglePlayConnectButton = Make.Button("Google Play Button", tab, "google_play_button", -2f, -2f, "Facebook.Login").transform.Find("Label").GetComponent<TextMesh>();
            Make.Button("Achievements Button", tab, "game_center_button", 0f, -2f, "UI.Achievements");
            ui.FacebookConnectButton = Make.Button("Facebook Connect Button", tab, "connect_facebook_button", 2f, -2f, "Facebook.Login").gameObject;
            // The connect and logout buttons share one tag and the same spot (2, -2).
            ui.FacebookLogoutButton = Make.Button("Facebook Logout Button", tab, "connect_facebook_button", 2f, -2f, "Facebook.Logout").gameObject;

            Transform credits = Make.Node("Credits Tab", options, 0f, 0f, false).transform;
            ui.CreditsTab = credits.gameObject;
            CreditScroll scroll = Make.Node("Credit Scroll", credits).Add<CreditScroll>();
            scroll.gameObject.Add<BoxCollider2D>().size = new Vector2(8f, 3f);
            // The scroll and its drag area each get the same 8 × 3 box.
            Make.Node("Drag Area", scroll.transform).Add<BoxCollider2D>().size = new Vector2(8f, 3f);
            scroll.ScrollContainer = Make.Node("Scroll Container", scroll.transform);
            Make.Text("Credits Text", scroll.ScrollContainer.transform, "", "UI.CreditsText");
            // The snap points sit 4 units either side of the scroll's centre.
            scroll.LeftSnapPoint = Make.Node("Left Snap Point", scroll.transform, -4f);
            scroll.RightSnapPoint = Make.Node("Right Snap Point", scroll.transform, 4f);
            // Make.Camera puts the scroll camera at local z = -10 under the credits tab. It is
            // switched off right after its ScrollCamera is added.
            scroll.ScrollCamera = Make.Camera("Scroll Camera", credits).gameObject;
            scroll.ScrollCamera.Add<ScrollCamera>();
            scroll.ScrollCamera.SetActive(false);
            return like;
        }

        /// <summary>
        /// The preloader scene holds only a main camera and the Preloader object.
        /// </summary>
        static void Preloader()
        {
            Make.Camera("Main Camera", null, 0f, 0f, true);
            Make.Node("Preloader").Add<Preloader>();
        }

        /// <summary>The curtain prefab: it opens on the start screen's play and Facebook buttons.</summary>
        static GameObject Curtain()
        {
            // The root is tagged "Curtain Panel".
            GameObject curtain = Make.Node("Curtain", null, 0f, 0f, true, "Curtain Panel");
            CurtainPanel panel = curtain.Add<CurtainPanel>();
            panel.CurtainAnimation = curtain.Add<Animator>();
            Transform content = Make.Node("Content", curtain.transform).transform;
            Button play = Make.Button("Play Button", content, "play_button", 0f, -1f, "UI.Play");
            // Both start-screen buttons get a SlideOut set to move down.
            play.gameObject.Add<SlideOut>().CurrentDirection = Enums.Direction.Down;
            panel.PlayButton = play.gameObject;
            Button facebook = Make.Button("Facebook Button", content, "connect_facebook_button", 0f, -3f, "Facebook.Login");
            facebook.gameObject.Add<SlideOut>().CurrentDirection = Enums.Direction.Down;
            panel.FacebookButton = facebook.gameObject;
            panel.Mask = Make.Sprite("Mask", curtain.transform).gameObject;
            return curtain;
        }
    }
}
