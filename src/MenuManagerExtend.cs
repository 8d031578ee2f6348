/*
 * Holds the image used when there is no user image; Awake sets Current.
 */
using UnityEngine;

public class MenuManagerExtend : MonoBehaviour
{
    public static MenuManagerExtend Current;
    public Texture2D NoUserImage;

    void Awake()
    {
        Current = this;
    }
}
