/*
 * Blends two color sets in step and, on each phase, passes both results to PalyafenyManager.
 * SetTarget forwards the phase to both mixers.
 */
using UnityEngine;

class PalyafenyColor : GameColor
{
    ColorMixer startMixer, endMixer;

    public PalyafenyColor(Color32[] start, Color32[] end)
    {
        startMixer = new ColorMixer(start);
        endMixer = new ColorMixer(end);
    }

    public override void SetLerpPhase(float lerpPhase)
    {
        startMixer.SetLerpPhase(lerpPhase);
        endMixer.SetLerpPhase(lerpPhase);
        PalyafenyManager.Current.SetFenyColors(startMixer.Color, endMixer.Color);
    }

    public override void SetTarget(int phase)
    {
        startMixer.SetTarget(phase);
        endMixer.SetTarget(phase);
    }
}
