/*
 * EventArgs base for the event payloads, adding a publish time.
 */
using System;

namespace Server.Events
{
    public class BaseEventArgs : EventArgs
    {
        DateTime publish_Time;

        public BaseEventArgs()
        {
        }

        
        /// <summary>
        /// Unset by the constructor; holds default(DateTime) until assigned.
        /// </summary>
        public DateTime Publish_time
        {
            get
            {
                return publish_Time;
            }
            set
            {
                publish_Time = value;
            }
        }
    }
}
