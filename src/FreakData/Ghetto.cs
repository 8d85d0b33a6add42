using System.Collections.Generic;
using UnityEngine;

namespace FreakData
{
    /// <summary>
    /// Seven checkpoints. The boss has two goals, so 6×3+2 = 20 stars are possible.
    /// </summary>
    public class Ghetto : Episode
    {
        public Ghetto()
        {
            _checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Ghetto, 7);
        }
        public override Enums.Episode Code
        {
            get { return Enums.Episode.Ghetto; }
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
            // Needs 15 of the 20 possible stars.
            get { return 15; }
        }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            get { return 15000; }
        }

        public override int FuelCost
        {
            get { return 2; }
        }

        public override int PremiumCreditsReward
        {
            get { return 25; }
        }

        public override string LevelFolder
        {
            get { return "Episodes/Ghetto/Levels"; }
        }

        public override string AmbientPath
        {
            get { return "Sounds/Ambience/ghetto_jump_excitement"; }
        }
		
		public override string MusicPath
        {
            get { return "Sounds/GameplayMusic/ghetto"; }
        }
		public override string BossMusicPath
        {
            get { return "Sounds/GameplayMusic/ghetto_boss"; }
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
