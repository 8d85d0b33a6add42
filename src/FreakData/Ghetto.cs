/*
 * The Ghetto episode. Its checkpoints come from CreateBaseCheckpoints with the Ghetto code and
 * GHETTO_CHECKPOINT_COUNT. Availability and boss state are kept in the inherited fields. Rewards,
 * fuel cost, folder and the ambient, music and boss music paths all read Ghetto constants, and
 * surfaces use the asphalt effects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FreakData
{
    public class Ghetto : Episode
    {
        public Ghetto()
        {
            // Available keeps its default of false after construction. Ghetto's first checkpoint
            // is also created locked by CheckpointData.Init.
            _checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Ghetto, Constants.GHETTO_CHECKPOINT_COUNT);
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
            // The value is compared elsewhere against the stars that GetStarsUnlocked totals.
            get { return Constants.GHETTO_BOSS_STAR_REQUIREMENTS; }
        }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            get { return Constants.GHETTO_CREDITS_REWARD; }
        }

        public override int FuelCost
        {
            get { return Constants.GHETTO_FUEL_COST; }
        }

        public override int PremiumCreditsReward
        {
            get { return Constants.GHETTO_PREMIUM_CREDITS_REWARD; }
        }

        public override string LevelFolder
        {
            get { return Constants.GHETTO_LEVELS_FOLDER; }
        }

        public override string AmbientPath
        {
            get { return Constants.GHETTO_AMBIENT; }
        }
		
		public override string MusicPath
        {
            get { return Constants.GHETTO_MUSIC; }
        }
		public override string BossMusicPath
        {
            get { return Constants.GHETTO_BOSS_MUSIC; }
        }
        /// <summary>
        /// The asphalt effects are shared with FreakCircus, Scifi and Prologue.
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
