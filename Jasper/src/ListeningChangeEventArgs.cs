/*
 * Carries the new listening flag to handlers of the listening-change event.
 */
using System;

namespace Jasper
{
    public class listeningChangeEventArgs : EventArgs
    {
        public bool state;
        public listeningChangeEventArgs(bool newState)
        {
            state = newState;
        }
    }
}
