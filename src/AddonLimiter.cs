using UnityEngine;

/// <summary>
/// A cooldown on the ship's addon: Progress runs from 0 at a use to 1 after Cooldown seconds.
/// </summary>
public class AddonLimiter : MonoBehaviour
{
    public float Cooldown;
    float _lastUse = float.NegativeInfinity;

    public float Progress()
    {
        return Mathf.Clamp01((Time.time - _lastUse) / Cooldown);
    }

    public bool IsAvailable()
    {
        return Progress() >= 1f;
    }

    public void AddonUsed()
    {
        _lastUse = Time.time;
    }
}
