/*
 * Holds the HUD's top bar and grey-cube flash; Awake sets Current.
 */
using UnityEngine;

public class HUDManagerScript : MonoBehaviour
{
    public static HUDManagerScript Current;
    public TopBar TopBar;
    public TweenAlpha GreyCubeFlash;

    void Awake()
    {
        Current = this;
    }

    public void GreyCubeCollected()
    {
        // Rewinding to 0 first lets the flash restart even after it has already played.
        GreyCubeFlash.tweenFactor = 0f;
        GreyCubeFlash.PlayForward();
    }
}
