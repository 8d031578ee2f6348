using UnityEngine;

/// <summary>
/// Blends from the colour it had when a target was picked towards that target's colour.
/// </summary>
class ColorMixer : GameColor
{
    readonly Color32[] _colors;
    Color32 _from, _to;

    public ColorMixer(Color32[] colors)
    {
        _colors = colors;
        Color = _from = _to = colors[0];
    }

    public Color32 Color { get; private set; }

    public override void SetTarget(int phase)
    {
        _from = Color;
        _to = _colors[phase % _colors.Length];
    }

    public override void SetLerpPhase(float lerpPhase)
    {
        Color = Color32.Lerp(_from, _to, lerpPhase);
    }
}
