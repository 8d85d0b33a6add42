using System.Collections.Generic;
using UnityEngine;

namespace FreakData
{
    /// <summary>
    /// The first episode, and the only one set available when it is built.
    /// </summary>
    public class Hillbilly : Episode
    {
        public Hillbilly()
        {
            // Six checkpoints: 5×3 + 2 = 17 possible stars.
            _checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Hillbilly, 6);
            Available = true;
        }
        public override Enums.Episode Code
        {
            get { return Enums.Episode.Hillbilly; }
        }

        public override bool Available
        {
            get { return _available; }
            set { _available = value; }
        }

        public override bool BossBeaten
        {
            get { return _bossBeaten; }
            set { _bossBeaten = value; }
        }

        public override int BossStarRequirements
        {
            // Needs 9 of the 17 possible stars.
            get { return 9; }
        }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            get { return 10000; }
        }

        public override int FuelCost
        {
            get { return 1; }
        }

        public override int PremiumCreditsReward
        {
            get { return 10; }
        }

        public override string LevelFolder
        {
            get { return "Episodes/Hillbilly/Levels"; }
        }

        public override string AmbientPath
        {
            get { return "Sounds/Ambience/hillbilly_audience_excitement"; }
        }
		
		public override string MusicPath
        {
            get { return "Sounds/GameplayMusic/Hillbilly"; }
        }
		public override string BossMusicPath
        {
            get { return "Sounds/GameplayMusic/Hillbilly_boss"; }
        }
        public override string TireEffectPath
        {
            get
            {
                return "Sounds/FX/suti_gravel";
            }
        }

        public override string BrakeEffectPath
        {
            get
            {
                return "Sounds/FX/jarrutus_gravel";
            }
        }
    }
}
