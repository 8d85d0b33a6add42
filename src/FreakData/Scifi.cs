/*
 * The Scifi episode. Its checkpoints come from CreateBaseCheckpoints with the Scifi code and
 * SCIFI_CHECKPOINT_COUNT. Availability and boss state are kept in the inherited fields. Rewards,
 * fuel cost, folder and the ambient, music and boss music paths read Scifi constants, and surfaces
 * use the asphalt effects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FreakData
{
    public class Scifi : Episode
    {
        public Scifi()
        {
            // Available keeps its default of false after construction.
            _checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Scifi, Constants.SCIFI_CHECKPOINT_COUNT);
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
            // The value is compared elsewhere against the stars that GetStarsUnlocked totals.
            // Scifi's boss checkpoint itself carries three objectives.
            get { return Constants.SCIFI_BOSS_STAR_REQUIREMENTS; }
        }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            get { return Constants.SCIFI_CREDITS_REWARD; }
        }

        public override int FuelCost
        {
            get { return Constants.SCIFI_FUEL_COST; }
        }

        public override int PremiumCreditsReward
        {
            get { return Constants.SCIFI_PREMIUM_CREDITS_REWARD; }
        }

        public override string LevelFolder
        {
            get { return Constants.SCIFI_LEVELS_FOLDER; }
        }

        public override string AmbientPath
        {
            get { return Constants.SCIFI_AMBIENT; }
        }
		
		public override string MusicPath
        {
            get { return Constants.SCIFI_MUSIC; }
        }
		public override string BossMusicPath
        {
            get { return Constants.SCIFI_BOSS_MUSIC; }
        }

        /// <summary>
        /// The asphalt effects are shared with Ghetto, FreakCircus and Prologue.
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
