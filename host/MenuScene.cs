// MenuScene as the host builds it.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void Menu()
        {
            MenuInit init = Make.Node("Menu Init").Add<MenuInit>();
            init.CurtainPanelPrefab = EngineHost.BuildAsset(Curtain);
            Camera camera = Make.Camera("Main Camera", null, 0f, 0f, true);
            camera.gameObject.Add<takeScreenshot>();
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
            Transform top = Make.Node("Top Bar", null, 0f, 4.5f).transform;
            ui.Credits = Make.Text("Credits Text", top, "0", null, -6f);
            ui.PremiumCredits = Make.Text("Gems Text", top, "0", null, -3f);
            ui.Fuel = Make.Text("Fuel Text", top, "0/0", null, 0f);
            ui.PlayerLevel = Make.Text("Level Text", top, "1", null, 4f);
            ui.Experience = Make.Text("Experience Text", top, "0/0", null, 6f);
            ui.ExperienceBar = Make.Sprite("Experience Bar", top, 5f).transform;
            Make.Sprite("Level Notification", top, 4.5f, 0.3f, false).gameObject.Add<LevelNotification>();

            Transform map = Make.Node("Episode Panel", null, 0f, 0f, false).transform;
            ui.MapHolder = Make.Node("Map Holder", map).transform;
        }

        /// <summary>The curtain prefab: it opens on the start screen's play and Facebook buttons.</summary>
        static GameObject Curtain()
        {
            GameObject curtain = Make.Node("Curtain", null, 0f, 0f, true, "Curtain Panel");
            CurtainPanel panel = curtain.Add<CurtainPanel>();
            panel.CurtainAnimation = curtain.Add<Animator>();
            Transform content = Make.Node("Content", curtain.transform).transform;
            Button play = Make.Button("Play Button", content, "play_button", 0f, -1f, "UI.Play");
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
