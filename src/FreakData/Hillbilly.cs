/*
 * The Hillbilly episode. Its checkpoints come from CreateBaseCheckpoints with the Hillbilly code
 * and HILLBILLY_CHECKPOINT_COUNT. It is available from construction. Rewards, fuel cost, folder
 * and all audio paths read Hillbilly constants, and surfaces use the gravel effects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FreakData
{
    public class Hillbilly : Episode
    {
        public Hillbilly()
        {
            _checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Hillbilly, Constants.HILLBILLY_CHECKPOINT_COUNT);
            // This is the only episode constructor here that sets Available to true. It matches
            // CheckpointData.Init, where only Hillbilly's first checkpoint starts unlocked.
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
            // FreakCircus's BossMusicPath also reuses this episode's boss music constant.
            get { return Constants.HILLBILLY_BOSS_STAR_REQUIREMENTS; }
        }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            get { return Constants.HILLBILLY_CREDITS_REWARD; }
        }

        public override int FuelCost
        {
            get { return Constants.HILLBILLY_FUEL_COST; }
        }

        public override int PremiumCreditsReward
        {
            get { return Constants.HILLBILLY_PREMIUM_CREDITS_REWARD; }
        }

        public override string LevelFolder
        {
            get { return Constants.HILLBILLY_LEVELS_FOLDER; }
        }

        public override string AmbientPath
        {
            get { return Constants.HILLBILLY_AMBIENT; }
        }
		
		public override string MusicPath
        {
            get { return Constants.HILLBILLY_MUSIC; }
        }
		public override string BossMusicPath
        {
            get { return Constants.HILLBILLY_BOSS_MUSIC; }
        }
        /// <summary>
        /// Hillbilly uses the gravel effects, as Communism and Escobar do.
        /// </summary>
        public override string TireEffectPath
        {
            get
            {
                return Constants.GRAVEL_EFFECT;
            }
        }

        public override string BrakeEffectPath
        {
            get
            {
                return Constants.GRAVEL_BRAKE_EFFECT;
            }
        }
    }
}
