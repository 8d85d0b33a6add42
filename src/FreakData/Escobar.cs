/*
 * The Escobar episode. Its checkpoints come from CreateBaseCheckpoints with the Escobar code and
 * ESCOBAR_CHECKPOINT_COUNT. Availability and boss state live in the inherited fields, and the fuel
 * cost, folder and audio paths come from Escobar constants. Both credit rewards are fixed at zero.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FreakData
{
    public class Escobar : Episode
    {
        public Escobar()
        {
            // Available keeps its default of false after construction.
            _checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Escobar, Constants.ESCOBAR_CHECKPOINT_COUNT);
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
            get { return Constants.ESCOBAR_BOSS_STAR_REQUIREMENTS; }
        }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            // Unlike most episodes, which read a constant, Escobar returns zero for both credit
            // rewards.
            get { return 0; }
        }

        public override int FuelCost
        {
            get { return Constants.ESCOBAR_FUEL_COST; }
        }

        public override int PremiumCreditsReward
        {
            get { return 0; }
        }

        public override string LevelFolder
        {
            get { return Constants.ESCOBAR_LEVELS_FOLDER; }
        }

        public override string AmbientPath
        {
            get { return Constants.ESCOBAR_AMBIENT; }
        }
		
		public override string MusicPath
        {
            get { return Constants.ESCOBAR_MUSIC; }
        }
		public override string BossMusicPath
        {
            get { return Constants.ESCOBAR_BOSS_MUSIC; }
        }

        /// <summary>
        /// Escobar shares the gravel tire and brake effects with Hillbilly and Communism.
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
