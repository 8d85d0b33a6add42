/*
 * Decides the race outcome when something enters the finish trigger. A player part wins, and
 * anything else not under a boss-named parent counts as a loss, with the camera turned onto the
 * line. In the Escobar episode a win also needs enough collected sacks.
 */
using UnityEngine;

public class FinishLine : MonoBehaviour
{
	private bool isRunning;

	private string dialogue;
	private bool runDialog;

	public bool visited { get; set; }

	// Use this for initialization
	void Start()
	{

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		//Jeśli to samochód bossa to nie koniec. Dlatego musimy wyjątkowo denerwować gracza!
		//Jeśli śmierć, to też nie koniec etapu
		if (!other.transform.parent.gameObject.name.Contains("Boss") && !GameManager.IsDead && !visited)
		{
			// Set before branching, so further colliders of the same car crossing the line are
			// ignored.
			this.visited = true;

			if (other.CompareTag("front_tire") || other.CompareTag("rear_tire") || other.CompareTag("Head") || other.CompareTag("Body"))
			{
				//FINISH!!!
				if (!other.transform.root.name.Contains("Boss"))
				{
					if (GameInfo.CurrentEpisode != (int)Enums.Episode.Escobar)
					{
						GameEvents.instance.FinishEpisode(true);
					}
					else
					{
						EscobarFinish();
					}

					return;
				}
				else
				{
					Dude.instance.Die(Enums.DeathType.BossLose);
					
				}
			}
			else
			{
				Dude.instance.Die(Enums.DeathType.BossLose);
			}

			// Reached only on a loss, since every winning path returns first.
			SmoothCamera2D.instance.SetTarget(this.transform);

			GameEvents.instance.FinishEpisode(false);
		}
	}

	private void EscobarFinish()
	{
		// Episode and checkpoint numbers are 1-based, hence the minus one.
		var data = PlayerProgression.Episodes[GameInfo.CurrentEpisode - 1].Checkpoints[(GameInfo.CurrentCheckpoint - 1)];

		// With no BallSack objective, nothing further happens here.
		foreach (var objective in data.Objectives)
		{
			if (objective is BallSack)
			{
				var ball = (objective as BallSack);

				// Without a sack counter the run counts as a loss.
				if (SackCounter.instance != null)
				{
					if (SackCounter.instance.SackCount >= ball.Requirement)
					{
						this.visited = true;
						GameEvents.instance.FinishEpisode(true);
					}
					else
					{
						this.visited = true;
						Dude.instance.Die(Enums.DeathType.BossLose);

						SmoothCamera2D.instance.SetTarget(this.transform);

						GameEvents.instance.FinishEpisode(false);
					}
				}
				else
				{
					Dude.instance.Die(Enums.DeathType.BossLose);

					SmoothCamera2D.instance.SetTarget(this.transform);

					GameEvents.instance.FinishEpisode(false);
				}
			}
		}
	}
}
