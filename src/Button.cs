using System;
using UnityEngine;

/// <summary>
/// Raises Click when NGUI sends OnClick; LocalizationScript holds the button's text key.
/// </summary>
public class Button : MonoBehaviour
{
    public UILocalize LocalizationScript;
    public event EventHandler Click;

    protected virtual void Awake()
    {
    }

    protected virtual void Start()
    {
    }

    void OnClick()
    {
        if (Click != null)
            Click(this, EventArgs.Empty);
    }
}
