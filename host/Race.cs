// GameScene as the host builds it, and the prefabs a race loads: each episode's levels, its start
// point, checkpoint and finish line, its background art and its terrain materials.
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds every GameScene object the game scripts look up, and fills the UIManagerGame,
        /// TouchInput and TutorialManager fields with the objects made here.
        /// </summary>
        static void Game()
        {
            // The tutorial object and the curtain panel are handed to GameInit through its fields.
            GameInit init = Make.Node("Game Init").Add<GameInit>();
            init.TutorialObject = Make.Node("Tutorial", null, 0f, 0f, false);
            TutorialManager tutorial = init.TutorialObject.Add<TutorialManager>();
            init.CurtainPanelObject = EngineHost.BuildAsset(Curtain);
            Make.Node("Game Manager").Add<GameManager>();
            Make.Node("Game Events").Add<GameEvents>();
            Make.Node("Car Info").Add<CarInfo>();
            // GameSound fills each clip field of the sound manager.
            GameSound(Make.Node("Game Sound Manager").Add<GameSoundManager>());
            Camera camera = Make.Camera("Main Camera", null, 0f, 0f, true);
            camera.gameObject.Add<SmoothCamera2D>();
            camera.gameObject.Add<takeScreenshot>();
            Make.Node("Reusable Token Stack");

            UIManagerGame ui = Make.Node("UI Manager").Add<UIManagerGame>();
            // The GUI camera sits at x 1000, away from the Main Camera at the origin. Every HUD
            // object below is parented to it, so their positions are relative to that camera.
            Camera gui = Make.Camera("GUI Camera", null, 1000f, 0f);
            gui.gameObject.Add<ScreenResolutionControl>();
            Transform screen = gui.transform;

            ui.TopBar = Make.Node("Top Bar", screen, 0f, 4f);
            Transform top = ui.TopBar.transform;
            Make.Text("Coins Text", top, "0", null, -3f);
            Make.Text("Food Text", top, "0", null, -1f);
            // These lookups go by the names just given to Make.Text, so renaming either text
            // breaks them. Transform.Find returns null for a name it does not find.
            ui.PremiumCredits = top.Find("Food Text").GetComponent<TextMesh>();
            ui.Credits = top.Find("Coins Text").GetComponent<TextMesh>();
            ui.Timer = Make.Text("Timer Text", top, "0:00", null, 1f);
            ui.PlayerLevel = Make.Text("Level Text", top, "1", null, 3f);
            ui.ProgressBar = Make.Sprite("Experience Bar", top, 3f, -0.3f).transform;
            GameButton("Pause Button", top, "ingame_pause", 6f, 0f);
            Transform track = Make.Sprite("Progress Track", top, 0f, -0.6f).transform;
            ui.PlayerIcon = Make.Sprite("Player Icon", track, -2f).gameObject;
            // The boss and torch icons start hidden under the progress track, beside the player
            // icon at x -2.
            ui.BossIcon = Make.Sprite("Boss Icon", track, -2f, 0f, true).gameObject;
            ui.BossIcon.SetActive(false);
            ui.TorchIcon = Make.Sprite("Torch Icon", track, -2f).gameObject;
            ui.TorchIcon.SetActive(false);
            ui.Fuse = Make.Sprite("Fuse", track).transform;
            ui.Countdown = Make.Text("Countdown Text", screen);
            // The countdown text exists but is not drawn until something enables its renderer
            // again.
            ui.Countdown.GetComponent<MeshRenderer>().enabled = false;
            ui.NotificationBox = Make.Node("Notification Box", screen, 0f, 2.5f).Add<NotificationBox>();
            ui.NotificationBox.Title = Make.Text("Title Text", ui.NotificationBox.transform);
            ui.NotificationBox.Message = Make.Text("Message Text", ui.NotificationBox.transform, "", null, 0f, -0.4f);
            ui.AirScore = ScoreText("Air Score Text", screen, 2f);
            ui.SpinScore = ScoreText("Spin Score Text", screen, 1.5f);

            // The left corner sits at x -6 on the top bar. It holds the stars widget, whose slices
            // and special delivery text are handed to Stars.
            Transform corner = Make.Node("Left Corner", top, -6f).transform;
            Stars stars = Make.Sprite("Stars", corner).gameObject.Add<Stars>();
            ui.StarsScript = stars;
            stars.SliceTop = Make.Sprite("Slice Top", stars.transform).gameObject;
            stars.SliceRight = Make.Sprite("Slice Right", stars.transform).gameObject;
            stars.SliceBottom = Make.Sprite("Slice Bottom", stars.transform).gameObject;
            Make.Sprite("Icon", stars.SliceBottom.transform);
            ui.SpecialDeliveryText = Make.Text("Special Delivery Text", stars.transform, "", null, 1f);
            ui.SpecialDeliveryText.GetComponent<MeshRenderer>().enabled = false;
            stars.SpecialDeliveryText = ui.SpecialDeliveryText.gameObject;
            Make.Sprite("Boss Special Delivery Icon", stars.transform, 1f);
            // Resources.Load returns null when nothing is found at the path, which would leave
            // these icon fields empty.
            ui.FlagIcon = Resources.Load<Sprite>("Art/Flag Icon");
            ui.ClockIcon = Resources.Load<Sprite>("Art/Clock Icon");
            ui.NoDamageIcon = Resources.Load<Sprite>("Art/No Damage Icon");
            ui.BallSackIcon = Resources.Load<Sprite>("Art/Ball Sack Icon");

            ui.BottomBar = Make.Node("Bottom Bar", screen, 0f, -4f);
            Transform bottom = ui.BottomBar.transform;
            TouchInput input = ui.BottomBar.Add<TouchInput>();
            input.GUICamera = gui;
            // Pedal returns the sprite child, not the collider node, so TouchInput gets the
            // sprites here.
            input.GasSprite = Pedal("Gas", bottom, 6f);
            input.BrakeSprite = Pedal("Break", bottom, -6f);
            ui.BoostButton = Make.Node("Boost", bottom, 4f);
            ui.BoostButton.Add<BoxCollider2D>();
            Make.Text("Boost Icon", Make.Sprite("Boost Sprite", ui.BoostButton.transform).transform, "0");
            ui.RPMPointer = Make.Sprite("RPM Pointer", bottom, -2f).gameObject;
            ui.SpeedPointer = Make.Sprite("Speed Pointer", bottom, 2f).gameObject;
            // These lookups must match the names given to Pedal above, "Gas" and "Break", or the
            // tutorial fields get null.
            tutorial.GasPedal = bottom.Find("Gas");
            tutorial.BrakePedal = bottom.Find("Break");
            tutorial.BoostPedal = ui.BoostButton.transform;
            tutorial.SpeedoMeter = ui.SpeedPointer.transform;

            ui.PausePanel = Make.Node("Pause Panel", screen, 0f, 0f, false);
            Transform pause = ui.PausePanel.transform;
            GameButton("Resume Button", pause, "ingame_resume", 0f, 1f);
            RestartButton(pause);
            GameButton("Exit Button", pause, "exit_button", 2f, -1f);
            // The SFX and Music buttons name their sprite child explicitly, so the "Disabled"
            // sprite can be placed under it through Find.
            Make.Sprite("Disabled", GameButton("SFX Button", pause, "sfx_button", -2f, -2f, "SFX Sprite").Find("SFX Sprite"), 0f, 0f, false);
            Make.Sprite("Disabled", GameButton("Music Button", pause, "music_button", 2f, -2f, "Music Sprite").Find("Music Sprite"), 0f, 0f, false);

            ui.OutOfFuelPanel = Make.Node("Out Of Fuel Panel", screen, 0f, 0f, false);
            Make.Text("Out Of Fuel Text", ui.OutOfFuelPanel.transform, "", "UI.OutOfFuel", 0f, 1f);
            GameButton("Exit Button", ui.OutOfFuelPanel.transform, "exit_button", 0f, -1f);

            ui.GameOverNotification = Make.Node("Game Over Panel", screen, 0f, 0f, false);
            Transform over = ui.GameOverNotification.transform;
            Make.Text("Game Over Text", over, "", "UI.GameOver", 0f, 2f);
            Make.Text("Episode Text", over, "", null, 0f, 1.5f);
            Make.Text("ProTip Text", over, "", null, 0f, 1f);
            RestartButton(over);
            GameButton("Exit Button", over, "exit_button", 2f, -1f);

            ui.VictoryPanel = Make.Node("Victory Panel", screen, 0f, 0f, false);
            Transform victory = ui.VictoryPanel.transform;
            ui.StarContainer = Make.Node("Star Container", victory, 0f, 2f);
            // The three stars sit at x -1, 0 and 1 (i - 2). Each star has its own particle node
            // and starts inactive.
            for (int i = 1; i <= 3; i++)
            {
                GameObject star = Make.Sprite("Star " + i, ui.StarContainer.transform, i - 2f).gameObject;
                Make.Node("Star Particles", star.transform).Add<ParticleSystem>();
                star.SetActive(false);
            }
            Transform challenges = Make.Node("Challenge Container", victory).transform;
            for (int i = 1; i <= 3; i++)
            {
                // The challenge rows go at y 0.5, 0 and -0.5 (1 - i * 0.5). Only the first row's
                // text gets the "Challenge.Complete" key.
                Transform challenge = Make.Node("Challenge " + i, challenges, 0f, 1f - i * 0.5f).transform;
                Make.Sprite("Challenge Icon", challenge, -2f);
                Make.Text("Challenge Text", challenge, "", i == 1 ? "Challenge.Complete" : null);
                Make.Sprite("Challenge OK Icon", challenge, 2f);
            }
            Make.Text("Best Time Value", Make.Node("Best Time Container", victory, 0f, -0.8f, false).transform);
            GameButton("Next Button", victory, "next_button", 2f, -2f);
            GameButton("Retry Button", victory, "retry_button", 0f, -2f);
            GameButton("Exit Button", victory, "exit_button", -2f, -2f);
        }

        /// <summary>
        /// A score text starts with its renderer off and carries a ScoreEffect.
        /// </summary>
        static TextMesh ScoreText(string name, Transform parent, float y)
        {
            TextMesh text = Make.Text(name, parent, "", null, 0f, y);
            text.GetComponent<MeshRenderer>().enabled = false;
            text.gameObject.Add<ScoreEffect>();
            return text;
        }

        /// <summary>A pedal: TouchInput knows it by its collider's name, and scales its sprite when pressed.</summary>
        static GameObject Pedal(string name, Transform parent, float x)
        {
            // The collider is 2 by 2. Rescale is turned off on the InGameButton.
            GameObject pedal = Make.Node(name, parent, x);
            pedal.Add<BoxCollider2D>().size = new Vector2(2f, 2f);
            InGameButton button = pedal.Add<InGameButton>();
            button.Rescale = false;
            return Make.Sprite(name + " Sprite", pedal.transform).gameObject;
        }

        /// <summary>
        /// The tag is set on the button node itself. The sprite child is named after the sprite
        /// argument or, failing that, name + " Sprite". The button's transform is returned so
        /// callers can Find that child.
        /// </summary>
        static Transform GameButton(string name, Transform parent, string tag, float x, float y, string sprite = null)
        {
            GameObject go = Make.Node(name, parent, x, y, true, tag);
            go.Add<BoxCollider2D>();
            go.Add<InGameButton>();
            Make.Sprite(sprite ?? name + " Sprite", go.transform);
            return go.transform;
        }

        static void RestartButton(Transform parent)
        {
            // The fuel text and fuel icon go under the restart sprite, at x 0.4 and -0.4.
            Transform restart = GameButton("Restart Button", parent, "retry_button", -2f, -1f, "Restart Sprite").Find("Restart Sprite");
            Make.Text("Fuel Text", restart, "", null, 0.4f);
            Make.Sprite("Fuel Icon", restart, -0.4f);
        }

        static void GameSound(GameSoundManager sound)
        {
            sound.ClickSound = Make.Sound("UI/Click");
            sound.ChingSound = Make.Sound("UI/Ching");
            sound.PauseSound = Make.Sound("UI/Pause");
            sound.AirScoreSound = Make.Sound("Race/Air Score");
            sound.FlipScoreSound = Make.Sound("Race/Flip Score");
            sound.FanfareSound = Make.Sound("Race/Fanfare");
            sound.VictoryWindowSound = Make.Sound("Race/Victory Window");
            sound.SlurpSound = Make.Sound("Race/Slurp");
            sound.CountDownSound = Make.Sound("Race/Countdown");
            sound.YouSuckSound = Make.Sound("Race/You Suck");
            sound.RaceIsOnSound = Make.Sound("Race/Race Is On");
            sound.ExplodeMixSound = Make.Sound("Race/Explode Mix");
            sound.StarHitSound = Make.Sound("Race/Star Hit");
        }

        /// <summary>
        /// Registers each episode's assets under paths built from its LevelFolder, with the
        /// Prologue first and then the base episodes. The folder is LevelFolder up to its last '/':
        /// "A/B/Levels" gives "A/B". A LevelFolder with no '/' makes Substring throw.
        /// </summary>
        static void RegisterEpisodes()
        {
            foreach (FreakData.Episode episode in new FreakData.Episode[] { new FreakData.Prologue() }.Concat(BellariaUtils.CreateBaseEpisodes()))
            {
                string folder = episode.LevelFolder.Substring(0, episode.LevelFolder.LastIndexOf('/'));
                // Mathf.Max(1, ...) gives an episode with no checkpoints one level, registered as
                // "/1".
                for (int c = 0; c < Mathf.Max(1, episode.Checkpoints.Count); c++)
                {
                    // The values are copied into locals so each lambda captures its own. A
                    // for-loop variable like c is shared by all iterations, and a lambda capturing
                    // it would see its final value.
                    int checkpoint = c + 1;
                    // A level is a boss level only when its checkpoint exists and is flagged. The
                    // single level of an episode with no checkpoints is never a boss level.
                    bool boss = c < episode.Checkpoints.Count && episode.Checkpoints[c].Boss;
                    Enums.Episode code = episode.Code;
                    EngineHost.RegisterAsset(episode.LevelFolder + "/" + checkpoint, () => Level(code, checkpoint, boss));
                }
                EngineHost.RegisterAsset(folder + "/Objects/Startpoint", Startpoint);
                // Prologue and FreakCircus get no Boss asset.
                if (episode.Code != Enums.Episode.Prologue && episode.Code != Enums.Episode.FreakCircus)
                    EngineHost.RegisterAsset(folder + "/Boss", () => Boss(folder.Substring(folder.LastIndexOf('/') + 1)));
                EngineHost.RegisterAsset(folder + "/Objects/Checkpoint", () => Trigger("Checkpoint").Add<Checkpoint>().gameObject);
                EngineHost.RegisterAsset(folder + "/Objects/FinishLine", () => Trigger("FinishLine").Add<FinishLine>().gameObject);
                // The road and cap materials are registered as plain new materials for each
                // episode folder.
                foreach (string material in new[] { "road", "cap" })
                    EngineHost.RegisterAsset(folder + "/Materials/" + material, () => new Material());
                foreach (string piece in ArtPieces(episode.Code))
                    EngineHost.RegisterAsset(folder + "/Art/" + piece, () => Make.Sprite(piece, null).gameObject.Add<ParallaxObject>().gameObject);
            }
        }

        /// <summary>
        /// Lists the parallax art registered for each episode. FreakCircus gets none, and any
        /// episode not listed gets one "Background".
        /// </summary>
        static string[] ArtPieces(Enums.Episode code)
        {
            switch (code)
            {
                case Enums.Episode.Prologue: return new[] { "Parallax Bottom", "Loop Background" };
                case Enums.Episode.Hillbilly: return new[] { "Parallax Front", "Background" };
                case Enums.Episode.Scifi: return new[] { "Loop Background" };
                case Enums.Episode.FreakCircus: return new string[0];
                default: return new[] { "Background" };
            }
        }

        /// <summary>A level: its generator, named by its checkpoint, lays a hill, and a boss point for a boss.</summary>
        static GameObject Level(Enums.Episode code, int checkpoint, bool boss)
        {
            // The level root is named by its checkpoint number, for example "2".
            GameObject level = Make.Node(checkpoint.ToString());
            RalvarexGenerator generator = level.Add<RalvarexGenerator>();
            generator.CurrentEpisode = code;
            generator.BossBattle = boss;
            // The level's blocks come from this hill, set to length 1010, height 0.05 and scale
            // 20.
            HillGenerator2000 hill = Make.Node("Hill", level.transform).Add<HillGenerator2000>();
            hill.Length = 1010;
            hill.Height = 0.05f;
            hill.Scale = 20f;
            // A boss level lists the hill first and the boss point second.
            generator.BlockTypes = boss ? new TerrainBlock[] { hill, Make.Node("Boss Point", level.transform).Add<BosspointBlock>() } : new TerrainBlock[] { hill };
            if (code == Enums.Episode.Prologue)
            {
                // The tutorial brings in each control where the track needs it, slowing time to let the player see.
                TrackTrigger("Brake Lesson", level.transform, 150f).Add<TimeTrigger>().Timer = 0.2f;
                // Each lesson object carries both a TimeTrigger with a 0.2 timer and a
                // TutorialTrigger. The second component is added by finding the object again by
                // its name.
                level.transform.Find("Brake Lesson").gameObject.Add<TutorialTrigger>().Shows = TutorialTrigger.Control.Brake;
                // The triggers sit along the track at x 150, 250, 350 and 450, in the order brake,
                // coin, boost, dashboard.
                TrackTrigger("Coin", level.transform, 250f).Add<CoinTrigger>();
                TrackTrigger("Boost Lesson", level.transform, 350f).Add<TimeTrigger>().Timer = 0.2f;
                level.transform.Find("Boost Lesson").gameObject.Add<TutorialTrigger>().Shows = TutorialTrigger.Control.Boost;
                TrackTrigger("Dashboard Lesson", level.transform, 450f).Add<TutorialTrigger>().Shows = TutorialTrigger.Control.Dashboard;
            }
            return level;
        }

        /// <summary>
        /// A track trigger is a 2 by 200 trigger box centred at y 600, so in the level's space it
        /// covers y 500 to 700 at its x.
        /// </summary>
        static GameObject TrackTrigger(string name, Transform level, float x)
        {
            BoxCollider2D area = Make.Node(name, level, x, 600f).Add<BoxCollider2D>();
            area.size = new Vector2(2f, 200f);
            area.isTrigger = true;
            return area.gameObject;
        }

        /// <summary>A boss: its brain and wheels on "Car", under a root whose name holds "Boss", as FinishLine tells them apart.</summary>
        static GameObject Boss(string episode)
        {
            // The boss root holds the AI controller and AiCarInfo, with AiCar on its "Car" child.
            GameObject root = Make.Node(episode + " Boss");
            AiCarController controller = root.Add<AiCarController>();
            root.Add<AiCarInfo>();
            Transform car = Make.Node("Car", root.transform).transform;
            car.gameObject.Add<AiCar>();
            GameObject body = Make.Sprite("Body", car).gameObject;
            // The body's Rigidbody2D is passed to both wheels, and the body is set as the
            // controller's frame.
            Rigidbody2D chassis = body.Add<Rigidbody2D>();
            body.Add<BoxCollider2D>().size = new Vector2(2f, 0.8f);
            body.Add<TestBrainStart>();
            // The body's centre of mass is set to a node placed 0.8 below it.
            FramePhysicsAdjustments balance = body.Add<FramePhysicsAdjustments>();
            balance.enableCenterOfMass = true;
            balance.centerOfMass = Make.Node("Center Of Mass", body.transform, 0f, -0.8f).transform;
            controller.frame = body;
            // The front wheel goes at x 1 and the back wheel at -1, each with its own string and
            // the chassis. Each wheel's WheelTouchingGround points at the same controller.
            foreach (string wheel in new[] { "Wheel Front", "Wheel Back" })
                Wheel(wheel, car, wheel == "Wheel Front" ? 1f : -1f, wheel == "Wheel Front" ? "front_tire" : "rear_tire", chassis).Add<WheelTouchingGround>().carController = controller;
            // The driver sits 0.5 above the car and the head 0.8 above the driver. The head has a
            // 0.3 circle collider and a HeadCollision with a particle child.
            GameObject head = Make.Node("Head", Make.Sprite("Driver", car, 0f, 0.5f).transform, 0f, 0.8f);
            head.Add<CircleCollider2D>().radius = 0.3f;
            HeadCollision collision = head.Add<HeadCollision>();
            collision.hitParticle = Make.Sprite("Hit Particles", head.transform).gameObject;
            collision.hitParticle.Add<ParticleSystem>();
            return root;
        }

        static void Cut()
        {
            Make.Camera("Main Camera", null, 0f, 0f, true);
            CutSceneManager cut = Make.Node("Cut Scene Manager").Add<CutSceneManager>();
            CutSceneSoundManager sound = Make.Node("Cut Scene Sound Manager").Add<CutSceneSoundManager>();
            cut.PrologueStrips = Art("Prologue Strip", 6);
            sound.PrologueMusic = Make.Sound("Cut Scene/Prologue");
            // Each episode's strips and music before and after its boss.
            foreach (string episode in new[] { "Hillbilly", "Ghetto", "Scifi", "Communism", "Escobar", "FreakCircus" })
            {
                // The fields are found by name through reflection. If a CutSceneManager or
                // CutSceneSoundManager field is renamed, GetField returns null and SetValue throws
                // at load time rather than at compile time.
                typeof(CutSceneManager).GetField(episode + "StartStrips").SetValue(cut, Art(episode + " Start Strip", 3));
                typeof(CutSceneManager).GetField(episode + "WinStrips").SetValue(cut, Art(episode + " Win Strip", 3));
                typeof(CutSceneSoundManager).GetField(episode + "PreMusic").SetValue(sound, Make.Sound("Cut Scene/" + episode + " Pre"));
                typeof(CutSceneSoundManager).GetField(episode + "Music").SetValue(sound, Make.Sound("Cut Scene/" + episode));
            }
            cut.CutsceneContainer = Make.Node("Cutscene Container", cut.transform);
            // Six strip nodes are made. The first three go under the cutscene container and the
            // last three directly under the manager. Each row gets x -4, 0 and 4, from (i % 3) * 4
            // - 4.
            GameObject[] strips = new GameObject[6];
            string[] names = { "First", "Second", "Third", "Fourth", "Fifth", "Sixth" };
            for (int i = 0; i < strips.Length; i++)
            {
                strips[i] = Make.Node(names[i] + " Strip", i < 3 ? cut.CutsceneContainer.transform : cut.transform, (i % 3) * 4f - 4f);
                Make.Sprite("Strip", strips[i].transform);
            }
            cut.FirstStrip = strips[0];
            cut.SecondStrip = strips[1];
            cut.ThirdStrip = strips[2];
            cut.FourthStrip = strips[3];
            cut.FifthStrip = strips[4];
            cut.SixthStrip = strips[5];

            // The continue button is a text with a collider and a ButtonCutScene.
            GameObject next = Make.Text("Continue Button", null, "", "UI.Continue", 0f, -4f).gameObject;
            next.Add<BoxCollider2D>();
            next.Add<ButtonCutScene>();
        }

        /// <summary>
        /// The start point is a caravan sprite with a sign 2 above it, holding the episode text
        /// and, 0.4 below that, the level text.
        /// </summary>
        static GameObject Startpoint()
        {
            GameObject start = Make.Node("Startpoint");
            Transform sign = Make.Node("Sign", Make.Sprite("Caravan", start.transform).transform, 0f, 2f).transform;
            Make.Text("Episode Text", sign);
            Make.Text("Level Text", sign, "", null, 0f, -0.4f);
            return start;
        }

        /// <summary>
        /// Checkpoint and FinishLine are both built from this: a sprite with a 2 by 20 trigger box.
        /// </summary>
        static GameObject Trigger(string name)
        {
            GameObject go = Make.Sprite(name, null).gameObject;
            BoxCollider2D area = go.Add<BoxCollider2D>();
            area.size = new Vector2(2f, 20f);
            area.isTrigger = true;
            return go;
        }
    }
}
