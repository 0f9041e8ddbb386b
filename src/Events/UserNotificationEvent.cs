/*
 * Event payload carrying a notification number and a list of notification messages.
 */
using System.Collections.Generic;
using Server.Global_Variables;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{
    public class UserNotificationEvent : BaseEventArgs
    {
        public int Notification_number;
        public List<string> Notification_messages;

        /// <summary>
        /// The list is stored as passed, without copying, and its length is not checked against the
        /// number.
        /// </summary>
        public UserNotificationEvent(int notification_number, List<string> notification_message)
        {
            Notification_number = notification_number;
            Notification_messages = notification_message;
        }
    }
}
