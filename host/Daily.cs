// DailyScene as the host builds it: the cannon, the driver, the diamonds, the safety net and the
// ground.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Each object is made in the order its references need, so the cannon's CannonPlayer
        /// exists before the driver, face and result window are assigned to it.
        /// </summary>
        static void Daily()
        {
            // Make.Camera tags the camera "MainCamera" and moves it to z = -10, in front of the
            // sprites at z = 0.
            Camera camera = Make.Camera("Main Camera", null, 0f, 0f, true);
            camera.gameObject.Add<SmoothCameraDailyBonus>().Offset = Vector2.zero;
            // Each Make.Sound call gives an FMODAsset whose path is "event:/" plus the argument
            // and whose name is the bare argument. For example, "Daily/Rope" becomes
            // "event:/Daily/Rope".
            DailySoundManager sound = Make.Node("Daily Sound Manager").Add<DailySoundManager>();
            sound.CannonBoom = Make.Sound("Daily/Cannon Boom");
            sound.DailyMusic = Make.Sound("Daily/Music");
            sound.Diamond_pick = Make.Sound("Daily/Diamond");
            sound.HeadHitAsset = Make.Sound("Daily/Head Hit");
            sound.WindowShow = Make.Sound("Daily/Window");
            sound.victoryFanfareAsset = Make.Sound("Daily/Fanfare");
            sound.ButtonClick = Make.Sound("UI/Click");
            sound.Rope_break = Make.Sound("Daily/Rope");

            GameObject cannon = Make.Sprite("Cannon", null, -8f, -3f).gameObject;
            cannon.Add<BoxCollider2D>().size = new Vector2(2f, 2f);
            CannonPlayer player = cannon.Add<CannonPlayer>();
            // The barrel's local offset (0.5, 0.5) from the cannon at (-8, -3) puts it at world
            // (-7.5, -2.5), the same point as the driver node below.
            Make.Sprite("Barrel", cannon.transform, 0.5f, 0.5f).gameObject.Add<CannonRotator>();

            Transform driver = Make.Node("Driver", null, -7.5f, -2.5f).transform;
            GameObject head = Make.Sprite("Head", driver, 0f, 0.4f).gameObject;
            head.Add<CircleCollider2D>().radius = 0.3f;
            GameObject body = Make.Sprite("Body", driver).gameObject;
            body.Add<BoxCollider2D>().size = new Vector2(0.4f, 0.6f);
            // Head comes first and body second in Driver, and each Add call both attaches and
            // returns the Rigidbody2D.
            player.Driver = new Rigidbody2D[] { head.Add<Rigidbody2D>(), body.Add<Rigidbody2D>() };
            foreach (Rigidbody2D part in player.Driver)
            {
                // Kinematic bodies are not moved by gravity or collisions, so both driver parts
                // hold their place inside the cannon.
                part.isKinematic = true;
                part.gameObject.Add<CannonBall_Control>();
            }
            player.Face = Make.Sprite("Face", head.transform);
            player.HurtFace = Resources.Load<Sprite>("Art/Face Hurt");

            for (int i = 0; i < 5; i++)
            {
                // Diamonds are spread 4 units apart at x = -4, 0, 4, 8, 12. The integer i % 2
                // raises every odd one by 1, so i = 1 sits at (0, 3) and i = 2 at (4, 2).
                CircleCollider2D diamond = Make.Sprite("Diamond", null, -4f + i * 4f, 2f + i % 2).gameObject.Add<CircleCollider2D>();
                // As triggers, diamonds report overlaps without stopping whatever passes through
                // them.
                diamond.isTrigger = true;
            }

            BoxCollider2D net = Make.Sprite("SafetyNet", null, 16f, -2f).gameObject.Add<BoxCollider2D>();
            net.size = new Vector2(6f, 0.5f);
            net.isTrigger = true;
            for (int i = 0; i < 4; i++)
            {
                // The four 1.5-wide parts sit at local x = -2.25, -0.75, 0.75 and 2.25, so
                // together they span -3 to 3, the full 6-unit width of the net.
                GameObject part = Make.Sprite("netPart", net.transform, i * 1.5f - 2.25f).gameObject;
                part.Add<BoxCollider2D>().size = new Vector2(1.5f, 0.2f);
                // No connectedBody is set, so each joint holds its part to a fixed point in the
                // world. Adding the joint also brings in the Rigidbody2D it requires.
                part.Add<DistanceJoint2D>();
            }

            EdgeCollider2D ground = Make.Node("Terrains", null, 0f, -4f).Add<EdgeCollider2D>();
            // The points are local to the node at y = -4. They run the ground from x = -20 to 40,
            // under both the cannon at -8 and the net at 16.
            ground.points = new Vector2[] { new Vector2(-20f, 0f), new Vector2(40f, 0f) };

            // The window starts inactive and is only filled in here.
            player.ResultWindow = Make.Node("Result Window", null, 0f, 0f, false);
            Make.Text("Result Title", player.ResultWindow.transform, "", "UI.DiamondsWon", 0f, 1f);
            // No key is passed, so this text gets no Translatable and starts empty.
            player.ResultText = Make.Text("Result Text", player.ResultWindow.transform);
        }
    }
}
