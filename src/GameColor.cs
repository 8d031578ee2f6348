/*
 * Base for colors driven by a lerp phase; by default SetTarget does nothing.
 */
using UnityEngine;

abstract class GameColor
{
    public abstract void SetLerpPhase (float lerpPhase);

    public virtual void SetTarget (int phase)
    {
    }
}
