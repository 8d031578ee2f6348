/*
 * Event data for a closed popup, carrying nothing beyond EventArgs.
 */
using System;

class PopupClosedEventArgs : EventArgs
{
}
