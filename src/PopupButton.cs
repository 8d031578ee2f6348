/*
 * Forwards clicks to an owning popup as LocalizationScript.key; Awake subscribes the handler, and
 * Start supplies the popup if none was assigned.
 */
using UnityEngine;
using System;

internal class PopupButton : Button
{
    Popup parentPopup;

    public Popup ParentPopup
    {
        get
        {
            return parentPopup;
        }
        set
        {
            parentPopup = value;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        Click += ClickHandler;
    }

    protected override void Start()
    {
        base.Start();

        // A popup assigned before Start is kept; otherwise Popup.Current is used.
        if (ParentPopup == null)
        {
            ParentPopup = Popup.Current;
        }

        Utils.Assert(ParentPopup != null, "Please set field \"p\" for this script");
    }

    protected virtual void ClickHandler(object sender, EventArgs e)
    {
        ParentPopup.ButtonClicked(LocalizationScript.key);
    }
}
