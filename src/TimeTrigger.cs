/*
 * Fires only once, on the first touch by a tire, body or head collider: Slow mode starts
 * GameManager.TimeSlower with Timer and 2, Normal mode starts TimeFastener with 1.
 */
using UnityEngine;

public class TimeTrigger : TerrainObject 
{
	public Enums.TimeScale ScaleMode;
	public float Timer;
	
	bool trigged;

	void OnTriggerEnter2D(Collider2D other) 
	{
		if(!trigged)
		{	
			if(other.CompareTag("front_tire") || other.CompareTag("rear_tire") || other.CompareTag("Body") || other.CompareTag("Head"))
			{
				trigged = true;

				switch(this.ScaleMode)
				{
					case Enums.TimeScale.Slow:

						StartCoroutine(GameManager.TimeSlower(Timer, 2));

						break;
					case Enums.TimeScale.Normal:

						StartCoroutine(GameManager.TimeFastener(1f));

						break;
				}
			}
		}
		
	}

    void Reset()
    {
    }

}
