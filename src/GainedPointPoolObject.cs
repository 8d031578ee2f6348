/*
 * A pooled "+N" score label whose shown value shrinks on each scheduled update while its pending
 * realPoint drains into the displayed score. A static counter tracks how many labels are active,
 * and when the last one returns to the pool, the HUD top bar's scale tween plays with forward set
 * to false.
 */
using UnityEngine;

class GainedPointPoolObject : MonoPoolObject
{
    public UILabel Label;
    public float point;
    public static int ActiveGainedPointPoolObjects;
    bool updateEnabled;
    public int realPoint;

    void Update ()
    {
        // Does nothing once the points are drained, or on frames the scheduler does not run.
        if (!updateEnabled ||  Utils.Approximately (realPoint, 0.0f) || !FrameScheduler.Instance.ShouldRun(true))
            return;
        int newPoint = Mathf.FloorToInt (Mathf.Lerp (point, 0, Time.deltaTime * 9 * FrameScheduler.Instance.FramePartitions));
        // The lerp factor is scaled by the partition count to make up for skipped frames; with
        // realPoint 100 and a factor of 0.3, the lerp gives 70, so diff is 30.
        int diff = Mathf.FloorToInt (realPoint) - Mathf.FloorToInt (Mathf.Lerp (realPoint, 0, Time.deltaTime * 9 * FrameScheduler.Instance.FramePartitions));
        if (realPoint > 0)
        {
        	// Caps the transfer so realPoint never drops below zero.
        	if (realPoint >= diff) {
        		ScoreManager.Current.DisplayedScore += diff;
                realPoint -= diff;
            } else {
                ScoreManager.Current.DisplayedScore += realPoint;
                realPoint = 0;
            }
        }

        point = newPoint;
        Label.text = "+" + point;
    }

    public void EnableUpdate ()
    {
        // Pairs with the decrement in OnVirtualized, which plays the tween once the count reaches
        // zero.
        ActiveGainedPointPoolObjects++;
        updateEnabled = true;
    }

    protected override void OnVirtualized ()
    {
        if (--ActiveGainedPointPoolObjects == 0)
            HUDManagerScript.Current.TopBar.ScaleTween.Play(false);
        base.OnVirtualized ();
        updateEnabled = false;
        Label.text = string.Empty;
        point = 0;
    }

    public void MakeVirtual ()
    {
        PointsPoolManager.Current.pool.Virtualize (this);
    }
}
