// MenuScene's stats window as the host builds it: the achievements list and the stats.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the stats window and fills the StatsDialog fields: the tab buttons, the
        /// achievements scroll and the stats container.
        /// </summary>
        static void Stats(UIManagerMenu ui)
        {
            Transform panel = Make.Window("Stats Panel", "stats_window");
            ui.StatsPanel = panel.gameObject;
            StatsDialog dialog = panel.gameObject.Add<StatsDialog>();
            dialog.TabContainer = Make.Node("Tabs", panel, 0f, 3f);
            Make.Button("Achievements Tab Button", dialog.TabContainer.transform, "achievements_tab_button", -2f, 0f, "UI.Achievements");
            Make.Button("Stats Tab Button", dialog.TabContainer.transform, "stats_tab_button", 2f, 0f, "UI.Stats");

            dialog.AchievementsContainer = Make.Node("Achievements Container", panel);
            AchievementsScroll scroll = dialog.AchievementsContainer.Add<AchievementsScroll>();
            // The container and its drag area each get an 8 by 5 collider.
            dialog.AchievementsContainer.Add<BoxCollider2D>().size = new Vector2(8f, 5f);
            Make.Node("Drag Area", scroll.transform).Add<BoxCollider2D>().size = new Vector2(8f, 5f);
            scroll.ScrollContainer = Make.Node("Scroll Container", scroll.transform);
            scroll.TopSnapPoint = Make.Node("Top Snap Point", scroll.transform, 0f, 2f);
            scroll.BottomSnapPoint = Make.Node("Bottom Snap Point", scroll.transform, 0f, -2f);
            // The scroll camera is built with a ScrollCamera and then deactivated.
            scroll.ScrollCamera = Make.Camera("Scroll Camera", scroll.transform).gameObject;
            scroll.ScrollCamera.Add<ScrollCamera>();
            scroll.ScrollCamera.SetActive(false);
            // One row is made for each Enums.Achievement value, placed at y 2 - (int)type. Value 0
            // goes at y 2 and value 3 at y -1.
            foreach (Enums.Achievement type in System.Enum.GetValues(typeof(Enums.Achievement)))
            {
                Transform item = Make.Node(type + " Achievement", scroll.ScrollContainer.transform, 0f, 2f - (int)type).transform;
                AchievementItem achievement = item.gameObject.Add<AchievementItem>();
                achievement.AchievementType = type;
                // The title key is "Achievement." followed by the value's name.
                Make.Text("Title Text", item, "", "Achievement." + type, -2f);
                achievement.LevelContainer = Make.Node("Level Container", item, 1f);
                foreach (string level in new[] { "1st", "2nd", "3rd" })
                    Make.Sprite(level + " Level Sprite", achievement.LevelContainer.transform);
                achievement.ReclaimButton = Make.Button("Reclaim Button", item, "reclaim_button", 3f, 0f, "UI.Reclaim").gameObject;
                achievement.Reward = Make.Text("Reward", item, "", null, 2f);
                // The "Done" text starts hidden, beside the reclaim button and the reward text at
                // x 2.
                Make.Text("Done", item, "", "UI.Done", 2f).gameObject.SetActive(false);
                Transform progression = Make.Node("Progression", item, 0f, -0.3f).transform;
                Make.Sprite("Progress Bar", progression);
                Make.Text("Progress Text", progression);
            }

            dialog.StatsContainer = Make.Node("Stats Container", panel, 0f, 0f, false);
            StatsContainer stats = dialog.StatsContainer.Add<StatsContainer>();
            // The stat lines run from y 2 down to -0.5 in steps of 0.5.
            stats.OverallGameTime = StatLine(stats.transform, "Game Time", 2f);
            stats.AirTime = StatLine(stats.transform, "Air Time", 1.5f);
            stats.MetersTravelled = StatLine(stats.transform, "Meters", 1f);
            stats.FrontFlips = StatLine(stats.transform, "Front Flips", 0.5f);
            stats.BackFlips = StatLine(stats.transform, "Back Flips", 0f);
            stats.Deaths = StatLine(stats.transform, "Deaths", -0.5f);
        }

        /// <summary>
        /// The label's key drops the spaces from the stat name, so "Game Time" gives
        /// "Stats.GameTime". The label goes at x -2, and the value text at x 2 is returned.
        /// </summary>
        static TextMesh StatLine(Transform container, string stat, float y)
        {
            Make.Text(stat + " Label", container, "", "Stats." + stat.Replace(" ", string.Empty), -2f, y);
            return Make.Text(stat + " Text", container, "", null, 2f, y);
        }
    }
}
