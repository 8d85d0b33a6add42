using System.Collections.Generic;
using UnityEngine;

namespace FreakData
{
    /// <summary>
    /// Ten checkpoints with three goals each, so 30 stars are possible. Its rewards are zero.
    /// </summary>
    public class Escobar : Episode
    {
        public Escobar()
        {
            _checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Escobar, 10);
        }
        public override Enums.Episode Code
        {
            get { return Enums.Episode.Escobar; }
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
            // Needs 24 of the 30 possible stars.
            get { return 24; }
        }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            // No credit reward, unlike the other full episodes.
            get { return 0; }
        }

        public override int FuelCost
        {
            get { return 3; }
        }

        public override int PremiumCreditsReward
        {
            get { return 0; }
        }

        public override string LevelFolder
        {
            get { return "Episodes/Escobar/Levels"; }
        }

        public override string AmbientPath
        {
            get { return "Sounds/Ambience/ghetto_jump_excitement"; }
        }
		
		public override string MusicPath
        {
            get { return "Sounds/GameplayMusic/Colombiano"; }
        }
		public override string BossMusicPath
        {
            get { return "Sounds/GameplayMusic/Colombiano_boss"; }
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
