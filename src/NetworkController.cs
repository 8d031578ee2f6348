using System;
using System.Collections.Generic;

namespace MeldeNor.Networking
{
    /// <summary>
    /// The game's network state. A method subscribed to a status runs when the state changes to it,
    /// and at once if it already is; a kept one runs every time, the others once.
    /// </summary>
    public static class NetworkController
    {
        static NetworkStatus _status;
        static readonly List<(NetworkStatus Status, Action Method, bool Keep)> Subscribers = new List<(NetworkStatus, Action, bool)>();

        public static NetworkStatus Status
        {
            get { return _status; }
            set
            {
                if (value == _status)
                    return;
                _status = value;
                foreach (var subscriber in Subscribers.ToArray())
                {
                    if (subscriber.Status != value)
                        continue;
                    if (!subscriber.Keep)
                        Subscribers.Remove(subscriber);
                    subscriber.Method();
                }
            }
        }

        public static void SubsribeMethod(NetworkStatus status, Action method, bool keep)
        {
            if (status == _status)
            {
                method();
                if (!keep)
                    return;
            }
            Subscribers.Add((status, method, keep));
        }
    }
}
