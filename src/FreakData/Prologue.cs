/*
 * The Prologue episode. It builds one checkpoint through CreateBaseCheckpoints with the Prologue
 * code. Its rewards, fuel cost and boss star requirement are all fixed at zero, and its boss music
 * path is an empty string. Only the folder, ambient and music paths read Constants.
 */
using System.Collections.Generic;

namespace FreakData
{
    /// <summary>
    /// The tutorial's episode, with its one checkpoint.
    /// </summary>
    public class Prologue : Episode
    {
        public Prologue()
        {
            // The count is the literal 1 rather than a constant. CheckpointData.Init has no
            // Prologue case, so no objectives come from its table.
            _checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Prologue, 1);
        }

        public override Enums.Episode Code
        {
            get { return Enums.Episode.Prologue; }
        }

        /// <summary>
        /// The constructor leaves Available at false.
        /// </summary>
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
            get { return 0; }
        }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            get { return 0; }
        }

        public override int FuelCost
        {
            // The fuel cost is zero, as are both credit rewards below.
            get { return 0; }
        }

        public override int PremiumCreditsReward
        {
            get { return 0; }
        }

        public override string LevelFolder
        {
            get { return Constants.PROLOGUE_LEVELS_FOLDER; }
        }

        public override string AmbientPath
        {
            get { return Constants.PROLOGUE_AMBIENT; }
        }
		
		public override string MusicPath
        {
            get { return Constants.PROLOGUE_MUSIC; }
        }
		public override string BossMusicPath
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// The Prologue uses the asphalt effects, like Ghetto, Scifi and FreakCircus.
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
