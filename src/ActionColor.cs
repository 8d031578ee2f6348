/*
 * Adapts lerp phase updates to callbacks. ActionFloat passes the raw phase on, and ActionColor
 * lets its ColorMixer base blend first and then passes the resulting Color.
 */
using System;
using UnityEngine;

class ActionFloat : GameColor
{
    Action<float> _updateAction;

    public ActionFloat (Action<float> action)
    {
        _updateAction = action;
    }

    public override void SetLerpPhase (float lerpPhase)
    {
        _updateAction (lerpPhase);
    }
}

class ActionColor : ColorMixer
{
    Action<Color32> _updateAction;

    public ActionColor (Action<Color32> action, Color32[] colors) : base(colors)
    {
        _updateAction = action;
    }

    public override void SetLerpPhase (float lerpPhase)
    {
        // The base update has to run first so that Color already holds this phase's blend.
        base.SetLerpPhase (lerpPhase);
        _updateAction (Color);
    }
}
