using System.Collections.Generic;
using UnityEngine;

namespace FreakData
{
    /// <summary>
    /// Eight checkpoints with three goals each, so 24 stars are possible.
    /// </summary>
    public class Scifi : Episode
    {
        public Scifi()
        {
            _checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Scifi, 8);
        }
        public override Enums.Episode Code
        {
            get { return Enums.Episode.Scifi; }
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
            // Needs 16 of the 24 possible stars.
            get { return 16; }
        }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            get { return 20000; }
        }

        public override int FuelCost
        {
            get { return 2; }
        }

        public override int PremiumCreditsReward
        {
            get { return 50; }
        }

        public override string LevelFolder
        {
            get { return "Episodes/Scifi/Levels"; }
        }

        public override string AmbientPath
        {
            get { return "Sounds/Ambience/scifi_air"; }
        }
		
		public override string MusicPath
        {
            get { return "Sounds/GameplayMusic/scifi2_demo"; }
        }
		public override string BossMusicPath
        {
            get { return "Sounds/GameplayMusic/scifi_boss"; }
        }

        public override string TireEffectPath
        {
            get
            {
                return "Sounds/FX/tyres_screeching";
            }
        }

        public override string BrakeEffectPath
        {
            get
            {
                return "Sounds/FX/jarrutus_asfaltti";
            }
        }
    }
}
