/*
 * Hides the linked cube when it leaves view, but only after its playback time has passed and never
 * while the pool is virtualizing it.
 */
using UnityEngine;

public class CubeVisibilityScript : MonoBehaviour
{
    [SerializeField]
    CubeScript SignalTarget;

    void OnBecameInvisible ()
    {
        if (SignalTarget.Virtualizing)
            return;

        if (!gameObject.activeInHierarchy || SignalTarget.DobozTime >= AudioSourcePlus.Current.playTime)
            return;

        SignalTarget.Hide ();
    }
}
