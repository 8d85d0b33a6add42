using UnityEngine;

/// <summary>
/// A point on the tutorial track that brings in the next control: the first car part to reach it
/// starts TutorialManager's slide for the brake, the boost or the dashboard.
/// </summary>
public class TutorialTrigger : TerrainObject
{
    public enum Control
    {
        Brake,

        Boost,

        Dashboard
    }

    public Control Shows;

    bool trigged;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!trigged && (other.CompareTag("front_tire") || other.CompareTag("rear_tire") || other.CompareTag("Body") || other.CompareTag("Head")))
        {
            trigged = true;
            TutorialManager tutorial = TutorialManager.instance;

            switch (Shows)
            {
                case Control.Brake:
                    tutorial.StartCoroutine(tutorial.SlideBrakePedalCoroutine());
                    break;
                case Control.Boost:
                    tutorial.StartCoroutine(tutorial.SlideBoostPedalCoroutine());
                    break;
                case Control.Dashboard:
                    tutorial.StartCoroutine(tutorial.SlideDashboardCoroutine());
                    break;
            }
        }
    }
}
