/*
 * Defines the abstract episode record and the Communism episode. Each concrete episode builds its
 * checkpoint list in its constructor through BellariaUtils.CreateBaseCheckpoints, passing its code
 * and a checkpoint count. It stores Available and BossBeaten in the protected fields. Its fixed
 * settings come from Constants: rewards, fuel cost, level folder, and the ambient, music and
 * surface effect paths. GetStarsUnlocked totals the stars across all checkpoints.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FreakData {
    /// <summary>
    /// The protected fields back the abstract properties in each subclass. The base class reaches
    /// them only through those properties.
    /// </summary>
    public abstract class Episode {
        protected bool _available;
        protected bool _bossBeaten;
        protected List<CheckpointData> _checkpoints;

        public abstract bool Available { get; set; }
        public abstract bool BossBeaten { get; set; }
        public abstract Enums.Episode Code { get; }
        public abstract int BossStarRequirements { get; }
        public abstract List<CheckpointData> Checkpoints { get; set; }
        public abstract int CreditsReward { get; }
        public abstract int PremiumCreditsReward { get; }
        public abstract int FuelCost { get; }
        public abstract string LevelFolder { get; }
        public abstract string AmbientPath { get; }
        public abstract string MusicPath { get; }
        public abstract string BossMusicPath { get; }
        public abstract string TireEffectPath { get; }
        public abstract string BrakeEffectPath { get; }

        /// <summary>
        /// Counts one star for each objective whose Done is true, across every checkpoint. For
        /// example, Hillbilly's first checkpoint has three objectives, so it contributes at most
        /// three. Checkpoints and each Objectives list must be non-null, because a foreach over
        /// null throws.
        /// </summary>
        public virtual int GetStarsUnlocked() {
            int counter = 0;
            foreach (var checkpoint in this.Checkpoints)
                foreach (var objective in checkpoint.Objectives)
                    if (objective.Done)
                        counter++;
            return counter;
        }
    }
    public class Communism : Episode {
        public Communism() {
            // Available is left false here, so Communism starts unavailable until something sets
            // it.
            this._checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Communism, Constants.COMMUNISM_CHECKPOINT_COUNT);
        }
        public override Enums.Episode Code {
            get {
                return Enums.Episode.Communism;
            }
        }
        public override bool Available {
            get {
                return this._available;
            }
            set {
                this._available = value;
            }
        }
        public override bool BossBeaten {
            get {
                return this._bossBeaten;
            }
            set {
                this._bossBeaten = value;
            }
        }
        public override int BossStarRequirements {
            get {
                return Constants.COMMUNISM_BOSS_STAR_REQUIREMENTS;
            }
        }
        public override List<CheckpointData> Checkpoints {
            get {
                return this._checkpoints;
            }
            set {
                this._checkpoints = value;
            }
        }
        public override int CreditsReward {
            get {
                return Constants.COMMUNISM_CREDITS_REWARD;
            }
        }
        public override int FuelCost {
            get {
                return Constants.COMMUNISM_FUEL_COST;
            }
        }
        public override int PremiumCreditsReward {
            get {
                return Constants.COMMUNISM_PREMIUM_CREDITS_REWARD;
            }
        }
        public override string LevelFolder {
            get {
                return Constants.COMMUNISM_LEVELS_FOLDER;
            }
        }
        public override string AmbientPath {
            get {
                return Constants.COMMUNISM_AMBIENT;
            }
        }

        public override string MusicPath {
            get {
                return Constants.COMMUNISM_MUSIC;
            }
        }
        public override string BossMusicPath {
            get {
                return Constants.COMMUNISM_BOSS_MUSIC;
            }
        }
        /// <summary>
        /// Communism uses the gravel tire and brake effects, as Hillbilly and Escobar do.
        /// </summary>
        public override string TireEffectPath {
            get {
                return Constants.GRAVEL_EFFECT;
            }
        }
        public override string BrakeEffectPath {
            get {
                return Constants.GRAVEL_BRAKE_EFFECT;
            }
        }
    }
}
