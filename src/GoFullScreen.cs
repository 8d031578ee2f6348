/*
 * Holds a camera reference in CameraToUse and has no behaviour of its own.
 */
using UnityEngine;

public class GoFullScreen : MonoBehaviour
{
    public Camera CameraToUse;
}
