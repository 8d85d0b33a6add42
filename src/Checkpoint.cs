/*
 * Builds per-checkpoint progress data and provides the trigger that ends a level.
 * CheckpointData.Init fills in a checkpoint's objective list and its unlocked and boss flags from
 * a fixed table, keyed by episode code and checkpoint index. Each objective later counts as one
 * star in Episode.GetStarsUnlocked when its Done flag is set. Checkpoint reports the finish once
 * through GameEvents, the first time a car part touches it while the driver is alive.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Progress for one checkpoint of an episode. Objectives is null until Init runs, and BestTime is
/// left at its default by Init.
/// </summary>
public class CheckpointData
{
    public bool Unlocked;
    public bool Boss;
    public float BestTime;
    public List<Objective> Objectives;

    /// <summary>
    /// Init replaces Objectives with a new list, so calling it again discards any earlier objective
    /// state. Unlocked and Boss are set only inside matching table cases; for an index outside the
    /// table they keep their prior values.
    /// </summary>
    public void Init(int checkpoint, Enums.Episode episodeCode)
    {
        this.Objectives = new List<Objective>();
        // The caller passes a zero-based index, and this makes it one-based for the table. For
        // example, Init(0, Hillbilly) lands in case 1: it is unlocked and gets Completed, NoDamage
        // and a FastTime with a requirement of 90.
        checkpoint++;
        switch (episodeCode)
        {
            #region hillbilly
            // Every Hillbilly checkpoint starts with Completed and NoDamage. Case 1 here is the
            // only place in the whole table where Unlocked is set to true.
            case Enums.Episode.Hillbilly:
                Objectives.Add(new Completed());
                Objectives.Add(new NoDamage());
                switch (checkpoint)
                {
                    case 1:
                        this.Unlocked = true;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        break;
                    case 2:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        break;
                    // FastTime requirements in this episode rise from 90 to 100 across checkpoints
                    // 1 to 5.
                    case 3:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 95.0f });
                        break;
                    case 4:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 100.0f });
                        break;
                    case 5:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 100.0f });
                        break;
                    // The sixth checkpoint is the boss and gets no FastTime, so it has two
                    // objectives and at most two stars instead of three.
                    case 6:
                        this.Unlocked = false;
                        this.Boss = true;
                        break;
                    // An index past the table still gets the two shared objectives but no
                    // FastTime.
                    default:
                        break;
                }
                break;
            #endregion
            #region ghetto
            // Ghetto uses the same Completed and NoDamage base as Hillbilly. Unlike Hillbilly,
            // even its first checkpoint starts locked.
            case Enums.Episode.Ghetto:
                Objectives.Add(new Completed());
                Objectives.Add(new NoDamage());
                switch (checkpoint)
                {
                    case 1:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        break;
                    // Requirements here alternate between lower and higher values (75, 85, 75, 90,
                    // 75) rather than rising steadily.
                    case 2:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 75.0f });
                        break;
                    case 3:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 85.0f });
                        break;
                    case 4:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 75.0f });
                        break;
                    case 5:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        break;
                    case 6:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 75.0f });
                        break;
                    // The seventh checkpoint is the boss; as in Hillbilly, it gets no FastTime and
                    // so carries two objectives.
                    case 7:
                        this.Unlocked = false;
                        this.Boss = true;
                        break;
                    default:
                        break;
                }
                break;
            #endregion
            #region scifi
            // Scifi has eight table entries and the same Completed and NoDamage base; all start
            // locked.
            case Enums.Episode.Scifi:
                Objectives.Add(new Completed());
                Objectives.Add(new NoDamage());
                switch (checkpoint)
                {
                    case 1:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 70.0f });
                        break;
                    case 2:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 95.0f });
                        break;
                    case 3:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 85.0f });
                        break;
                    // The fourth checkpoint has the largest Scifi requirement, 120.
                    case 4:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 120.0f });
                        break;
                    case 5:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 100.0f });
                        break;
                    case 6:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 110.0f });
                        break;
                    case 7:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 105.0f });
                        break;
                    // Unlike the Hillbilly and Ghetto bosses, the Scifi boss at checkpoint 8 also
                    // gets a FastTime of 75, so it carries three objectives.
                    case 8:
                        this.Unlocked = false;
                        this.Boss = true;
                        Objectives.Add(new FastTime { Requirement = 75.0f });
                        break;
                    default:
                        break;
                }
                break;
            #endregion
            #region communism
            // Communism has nine table entries with the Completed and NoDamage base. Requirements
            // stay between 75 and 100.
            case Enums.Episode.Communism:
                Objectives.Add(new Completed());
                Objectives.Add(new NoDamage());
                switch (checkpoint)
                {
                    case 1:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 75.0f });
                        break;
                    case 2:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 85.0f });
                        break;
                    case 3:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        break;
                    case 4:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        break;
                    case 5:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        break;
                    case 6:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 100.0f });
                        break;
                    case 7:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        break;
                    case 8:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        break;
                    // The ninth checkpoint is the boss and, like the Scifi boss, still gets a
                    // FastTime, here 90.
                    case 9:
                        this.Unlocked = false;
                        this.Boss = true;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        break;
                    default:
                        break;
                }
                break;
            #endregion
            #region colombia
            // Escobar drops NoDamage. Each checkpoint instead gets Completed, a FastTime and a
            // BallSack, so every entry, the boss included, carries three objectives.
            case Enums.Episode.Escobar:
                Objectives.Add(new Completed());
                switch (checkpoint)
                {
                    // The BallSack requirement is 1 for most checkpoints, rises to 2 for
                    // checkpoints 7 to 9, and is 3 for checkpoints 3 and 10.
                    case 1:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 80.0f });
                        Objectives.Add(new BallSack { Requirement = 1.0f });
                        break;
                    case 2:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 80.0f });
                        Objectives.Add(new BallSack { Requirement = 1.0f });
                        break;
                    case 3:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 70.0f });
                        Objectives.Add(new BallSack { Requirement = 3.0f });
                        break;
                    case 4:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        Objectives.Add(new BallSack { Requirement = 1.0f });
                        break;
                    case 5:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 95.0f });
                        Objectives.Add(new BallSack { Requirement = 1.0f });
                        break;
                    case 6:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 105.0f });
                        Objectives.Add(new BallSack { Requirement = 1.0f });
                        break;
                    case 7:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        Objectives.Add(new BallSack { Requirement = 2.0f });
                        break;
                    case 8:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        Objectives.Add(new BallSack { Requirement = 2.0f });
                        break;
                    case 9:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        Objectives.Add(new BallSack { Requirement = 2.0f });
                        break;
                    // The tenth checkpoint is the boss, with a FastTime of 90 and the highest
                    // BallSack requirement of 3.
                    case 10:
                        this.Unlocked = false;
                        this.Boss = true;
                        Objectives.Add(new FastTime { Requirement = 90.0f });
                        Objectives.Add(new BallSack { Requirement = 3.0f });
                        break;
                    default:
                        break;
                }
                break;
            #endregion
            #region freakcircus
            // FreakCircus has five entries with the Completed and NoDamage base and none flagged
            // as Boss. Its requirements, 105 to 150, are the largest in the table.
            case Enums.Episode.FreakCircus:
                Objectives.Add(new Completed());
                Objectives.Add(new NoDamage());
                switch (checkpoint)
                {
                    case 1:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 105.0f });
                        break;
                    case 2:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 110.0f });
                        break;
                    case 3:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 135.0f });
                        break;
                    case 4:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 150.0f });
                        break;
                    case 5:
                        this.Unlocked = false;
                        Objectives.Add(new FastTime { Requirement = 120.0f });
                        break;
                    default:
                        break;
                }
                break;
            #endregion
            // Any other episode code, Prologue among them, leaves Objectives empty and does not
            // touch Unlocked or Boss. Such a checkpoint adds no stars.
            default:
                break;
        }
    }
}

/// <summary>
/// An empty class with no members.
/// </summary>
public class CheckpointItem
{
}

/// <summary>
/// The trigger at the end of a level; RalvarexGenerator gives it its id. The first car part to
/// reach it while the driver lives finishes the level, or the tutorial in the prologue.
/// </summary>
public class Checkpoint : MonoBehaviour
{
    /// <summary>
    /// No code in this class reads this id.
    /// </summary>
    public int checkPointId;

    /// <summary>
    /// Latches after the first qualifying contact. Several car parts enter the trigger one after
    /// another, and this stops the finish event from firing again for each of them.
    /// </summary>
    private bool reached;

    /// <summary>
    /// Unity calls this for each 2D collider entering the trigger. A contact while
    /// GameManager.IsDead is true returns before the latch is set.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (reached || GameManager.IsDead)
        {
            return;
        }

        // Only colliders tagged as a tire, the body or the head count; any other collider passes
        // without effect.
        if (other.CompareTag("front_tire") || other.CompareTag("rear_tire") || other.CompareTag("Body") || other.CompareTag("Head"))
        {
            reached = true;

            if (GameInfo.Tutorial)
            {
                GameEvents.instance.FinishTutorial();
            }
            else
            {
                // FinishLevel receives this checkpoint's transform; the tutorial path passes
                // nothing.
                GameEvents.instance.FinishLevel(transform);
            }
        }
    }
}
