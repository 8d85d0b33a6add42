// MenuScene's episode map, its level and boss previews and the car deliverer, as the host builds them.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Menu must set EpisodeSelectorPanel and MapHolder before this runs. likeButton is the
        /// object that Options returns.
        /// </summary>
        static void Map(UIManagerMenu ui, GameObject likeButton)
        {
            Transform panel = ui.EpisodeSelectorPanel.transform;
            EpisodePanel map = panel.gameObject.Add<EpisodePanel>();
            map.FacebookLikeButton = likeButton;
            map.FacebookFriendPrefab = EngineHost.BuildAsset(() =>
            {
                FacebookFriend friend = Make.Node("Facebook Friend").Add<FacebookFriend>();
                friend.Name = Make.Text("Name Text", friend.transform, "", null, 0f, 0.5f);
                friend.ProfilePicture = Make.Sprite("Profile Picture", friend.transform);
                return friend.gameObject;
            });
            // The order is current, locked, open.
            ui.CheckpointIcons = new Sprite[] { Resources.Load<Sprite>("Art/Checkpoint Current"), Resources.Load<Sprite>("Art/Checkpoint Locked"), Resources.Load<Sprite>("Art/Checkpoint Open") };
            ui.StarIcons = new Sprite[4];
            for (int stars = 0; stars < ui.StarIcons.Length; stars++)
                ui.StarIcons[stars] = Resources.Load<Sprite>("Art/Stars " + stars);

            int e = 0;
            foreach (FreakData.Episode episode in BellariaUtils.CreateBaseEpisodes())
            {
                // e is incremented before use, so names start at "Episode 1". Each map is 20 units
                // right of the last, for example episode 2 at x = 20.
                Transform episodeMap = Make.Node("Episode " + (++e), ui.MapHolder, (e - 1) * 20f).transform;
                for (int c = 0; c < episode.Checkpoints.Count; c++)
                {
                    // Checkpoints step 3 units right and zigzag: even c at y = 0, odd c at y = 1.
                    // All of them share the "Checkpoint Sprite" art.
                    Button checkpoint = Make.Button("Checkpoint " + (c + 1), episodeMap, "checkpoint_button", c * 3f, c % 2 == 0 ? 0f : 1f, null, "Checkpoint Sprite");
                    // Parameter is the 1-based checkpoint number, one more than the list index.
                    checkpoint.Parameter = c + 1;
                    // Boss checkpoints show a gate, the others a star sprite.
                    Make.Sprite(episode.Checkpoints[c].Boss ? "Gate" : "Stars Sprite", checkpoint.transform, 0f, 0.6f);
                }
            }

            Button daily = Make.Button("Daily Dropdown", panel, "daily_dropdown_button", 6f, 4f);
            DropDown dropDown = daily.gameObject.Add<DropDown>();
            dropDown.OffSet = -2f;
            dropDown.Slow = 0.2f;
            Make.Button("Daily Challenge Button", Make.Node("Daily Panel", daily.transform, 0f, 1f).transform, "daily_challenge_button", 0f, 0f, "UI.DailyChallenge");

            Transform preview = Make.Window("Level Preview Panel", "checkpoint_window");
            ui.LevelPreviewPanel = preview.gameObject;
            Make.Text("Title Text", preview, "", null, 0f, 3f);
            Transform challenges = Make.Node("Challenge Container", preview).transform;
            for (int i = 1; i <= 3; i++)
            {
                // The three challenge rows sit at y = 1, 0 and -1.
                Transform challenge = Make.Node("Challenge " + i, challenges, 0f, 2f - i).transform;
                Make.Text("Challenge Text", challenge);
                Make.Sprite("Challenge OK Icon", challenge, 3f);
            }
            Make.Text("Best Time Label", preview, "", "UI.BestTime", -1f, -1.5f);
            Make.Text("Best Time Text", preview, "-", null, 1f, -1.5f);
            PlayButton(preview, 0f, -3f);

            Transform boss = Make.Window("Boss Preview Panel", "boss_window");
            ui.BossPreviewPanel = boss.gameObject;
            BossDialog dialog = boss.gameObject.Add<BossDialog>();
            dialog.CarIcons = new Sprite[5];
            for (int i = 0; i < dialog.CarIcons.Length; i++)
                dialog.CarIcons[i] = Resources.Load<Sprite>("Art/Car Icon " + (i + 1));
            dialog.AvailableContainer = Make.Node("Available Container", boss);
            PlayButton(dialog.AvailableContainer.transform, 0f, -3f);
            // The bonus note shares the play button's position (0, -3) and starts hidden.
            Make.Text("Bonus Requirement", dialog.AvailableContainer.transform, "", "UI.BonusRequirement", 0f, -3f).gameObject.SetActive(false);
            dialog.NotAvailableContainer = Make.Node("Not Available Container", boss);
            Make.Text("Not Available Text", dialog.NotAvailableContainer.transform, "", "UI.BossNotAvailable", 0f, -2f);
            Make.Text("Star Text", Make.Node("Star Cell", dialog.NotAvailableContainer.transform, -1f, -3f).transform);
            dialog.StarOkIcon = Make.Sprite("Star OK Icon", dialog.NotAvailableContainer.transform, 0f, -3f);
            dialog.LevelOkIcon = Make.Sprite("Level OK Icon", dialog.NotAvailableContainer.transform, 1f, -3f);
            Make.Text("Rewards Text", boss, "", "UI.Rewards", 0f, 2f);
            dialog.BlockContainer = Make.Node("Block Container", boss);
            Make.Sprite("Car Reward Sprite", Make.Sprite("1st Reward Sprite", dialog.BlockContainer.transform, -2f).transform);
            Make.Text("Token Reward Text", Make.Sprite("2nd Reward Sprite", dialog.BlockContainer.transform).transform);
            Make.Text("Token Reward Text", Make.Sprite("3rd Reward Sprite", dialog.BlockContainer.transform, 2f).transform);
            // The last-boss reward block starts inactive beside the normal one.
            dialog.BlockContainerLastBoss = Make.Node("Block Container Last Boss", boss, 0f, 0f, false);
            Make.Text("Last Boss Reward Text", dialog.BlockContainerLastBoss.transform, "", "UI.LastBossReward");

            Make.Node("Car Deliverer").Add<CarDeliverer>();
        }

        /// <summary>
        /// The fuel cost text sits right of centre and the fuel icon left, both just under the
        /// label.
        /// </summary>
        static void PlayButton(Transform parent, float x, float y)
        {
            Button play = Make.Button("Play Button", parent, "play_checkpoint_button", x, y, "UI.Play");
            Make.Text("Fuel Cost Text", play.transform, "", null, 0.5f, -0.4f);
            Make.Sprite("Fuel Icon", play.transform, -0.5f, -0.4f);
        }
    }
}
