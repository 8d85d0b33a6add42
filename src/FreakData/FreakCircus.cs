/*
 * The FreakCircus episode. Its checkpoints come from CreateBaseCheckpoints with the FreakCircus
 * code and FREAK_CIRCUS_CHECKPOINT_COUNT. Rewards, fuel cost, folder and ambient path come from
 * FreakCircus constants. The music paths reuse other episodes' constants, and surfaces use the
 * asphalt effects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FreakData
{
    public class FreakCircus : Episode
    {
        public FreakCircus()
        {
            // Available keeps its default of false after construction.
            _checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.FreakCircus, Constants.FREAK_CIRCUS_CHECKPOINT_COUNT);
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
            // CheckpointData.Init flags no FreakCircus checkpoint as Boss, yet this requirement
            // and BossMusicPath still return values.
            get { return Constants.FREAK_CIRCUS_BOSS_STAR_REQUIREMENTS; }
        }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            get { return Constants.FREAK_CIRCUS_CREDITS_REWARD; }
        }

        public override int FuelCost
        {
            get { return Constants.FREAK_CIRCUS_FUEL_COST; }
        }

        public override int PremiumCreditsReward
        {
            get { return Constants.FREAK_CIRCUS_PREMIUM_CREDITS_REWARD; }
        }

        public override string LevelFolder
        {
            get { return Constants.FREAK_CIRCUS_LEVELS_FOLDER; }
        }

        public override string AmbientPath
        {
            get { return Constants.FREAK_CIRCUS_AMBIENT; }
        }
		
		public override string MusicPath
        {
            // This uses the Prologue's music constant rather than one of its own.
            get { return Constants.PROLOGUE_MUSIC; }
        }

		public override string BossMusicPath
        {
            // This uses the Hillbilly boss music constant.
            get { return Constants.HILLBILLY_BOSS_MUSIC; }
        }

        /// <summary>
        /// The asphalt effects are shared with Ghetto, Scifi and Prologue.
        /// </summary>
        public override string TireEffectPath
        {
            get
            {
                return Constants.ASPHALT_EFFECT;
            }
        }

        public override string BrakeEffectPath
        {
            get
            {
                return Constants.ASPHALT_BRAKE_EFFECT;
            }
        }
    }
}
