using System.Collections.Generic;
using UnityEngine;

namespace FreakData
{
    /// <summary>
    /// Five checkpoints with three goals each, so only 15 stars are possible.
    /// </summary>
    public class FreakCircus : Episode
    {
        public FreakCircus()
        {
            _checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.FreakCircus, 5);
        }
        public override Enums.Episode Code
        {
            get { return Enums.Episode.FreakCircus; }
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
            // Needs 28 stars, which is more than the 15 this episode's own checkpoints can give.
            get { return 28; }
        }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            get { return 50000; }
        }

        public override int FuelCost
        {
            get { return 3; }
        }

        public override int PremiumCreditsReward
        {
            get { return 125; }
        }

        public override string LevelFolder
        {
            get { return "Episodes/FreakCircus/Levels"; }
        }

        public override string AmbientPath
        {
            get { return "Sounds/Ambience/Circus_audience_excitement"; }
        }
		
		public override string MusicPath
        {
            get { return "Sounds/GameplayMusic/Circus_jazz"; }
        }

		public override string BossMusicPath
        {
            // Reuses the Hillbilly boss track.
            get { return "Sounds/GameplayMusic/Hillbilly_boss"; }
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
