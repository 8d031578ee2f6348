/*
 * An error popup that first closes as any popup does, then runs its OnPopupClosed delegates.
 */
using System.Collections.Generic;

public class ErrorFeedbackPopup : Popup
{
    public List<EventDelegate> OnPopupClosed = new List<EventDelegate>();

    public override void Close(string reason)
    {
        base.Close(reason);
        EventDelegate.Execute(OnPopupClosed);
    }
}
