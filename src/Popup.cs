using UnityEngine;

public class Popup : MonoBehaviour
{
    /// <summary>
    /// The popup opened last.
    /// </summary>
    public static Popup Current;

    protected virtual void Awake()
    {
        Current = this;
    }

    /// <summary>
    /// A button closes its popup, with its key as the reason.
    /// </summary>
    public void ButtonClicked(string key)
    {
        Close(key);
    }

    public virtual void Close(string reason)
    {
        Utils.Printf("{0} closed: {1}", name, reason);
        gameObject.SetActive(false);
    }
}
