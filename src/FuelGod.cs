using UnityEngine;
using System;

/// <summary>
/// A fuel indicator: the fuel and the time until the next unit comes back, or the unlimited sign.
/// </summary>
public class FuelGod : MonoBehaviour
{
    public TextMesh FuelText;
    public TextMesh TimerText;

    void Update()
    {
        Refresh();
    }

    public void Refresh()
    {
        if (PlayerProgression.UnlimitedFuel)
        {
            FuelText.text = "\u221E";
            TimerText.text = string.Empty;
            return;
        }

        FuelText.text = BellariaUtils.GetFuelText();
        TimeSpan left = GameInfo.TimeForNextGasTank - DateTime.Now;
        // A full tank has nothing coming, so no time shows.
        TimerText.text = PlayerProgression.Fuel < PlayerProgression.MaxFuel && left > TimeSpan.Zero ? BellariaUtils.GetClockFormat((float)left.TotalSeconds) : string.Empty;
    }
}
