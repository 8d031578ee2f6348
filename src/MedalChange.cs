/*
 * Holds the god-mode flag; Awake sets Current.
 */
using UnityEngine;

public class MedalChange : MonoBehaviour
{
    public static MedalChange Current;
    public bool GodModeOn;

    void Awake()
    {
        Current = this;
    }
}
