using System.Collections.Generic;
using UnityEngine;

public class PopupScreenManager : MonoBehaviour
{
    public static PopupScreenManager Current;
    /// <summary>
    /// Run when a popup screen has closed.
    /// </summary>
    public List<EventDelegate> OnFinished = new List<EventDelegate>();

    void Awake()
    {
        Current = this;
    }
}
