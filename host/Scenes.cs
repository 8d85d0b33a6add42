// The build's scenes, in build-index order as Enums.Scene has them, and SplashScene by name. Scenes
// and prefabs are engine assets this project does not hold, so the host builds their objects here:
// the names, paths, tags, components and inspector fields the scripts look up, with blank art.
using System;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public static void Register()
        {
            EngineHost.Scenes.Clear();
            foreach (Enums.Scene scene in Enum.GetValues(typeof(Enums.Scene)))
                EngineHost.Scenes.Add(scene == Enums.Scene.CutScene ? "CutScene" : scene + "Scene");
            EngineHost.Scenes.Add("SplashScene");
            EngineHost.SceneLoader = Build;
            RegisterVehicles();
            RegisterEpisodes();
        }

        static void Build(string scene)
        {
            switch (scene)
            {
                case "SplashScene": Splash(); break;
                case "MenuScene": Menu(); break;
                case "InitScene": Init(); break;
                case "PreloaderScene": Preloader(); break;
                case "GameScene": Game(); break;
                case "CutScene": Cut(); break;
                case "DailyScene": Daily(); break;
                default: Debug.Log("Scene " + scene + " has no objects"); break;
            }
        }

        static void Splash()
        {
            Make.Camera("Main Camera", null, 0f, 0f, true);
            SplashScene splash = Make.Node("Splash").Add<SplashScene>();
            splash.Logo = Make.Sprite("Logo", null).gameObject;
            splash.Logo.Add<SplashFadeIn>();
            splash.ProgressBar = Make.Sprite("Progress Bar", null, 0f, -3f).gameObject;
        }

        /// <summary>Loaded beside the menu on a first start: the objects kept for the whole run.</summary>
        static void Init()
        {
            GameObject init = Make.Node("Init");
            init.Add<GraphicsInitializer>();
            init.Add<SpriteLoader>();
            GameObject backend = Make.Node("Backend");
            backend.Add<God>();
            backend.Add<Backend>();
        }
    }
}
