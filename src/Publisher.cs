using System;
using Server.Events;

namespace Server
{
    /// <summary>
    /// The one event bus to the front end. Manager.Publish hands every event here, from any
    /// thread; each event is stamped and passed to the subscribers one at a time.
    /// </summary>
    public class Publisher
    {
        private static readonly Publisher instance = new Publisher();
        private readonly object publish_lock = new object();

        public event EventHandler<BaseEventArgs> Event_published;

        public static Publisher Instance
        {
            get { return instance; }
        }

        public void Publish(BaseEventArgs base_event)
        {
            lock (publish_lock)
            {
                base_event.Publish_time = DateTime.Now;
                Event_published?.Invoke(this, base_event);
            }
        }
    }
}
