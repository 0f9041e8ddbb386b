namespace Server.Events
{
    public class MainboardReplecementEvent : BaseEventArgs
    {
        public string Message;
        public bool Software_update_fail;
        public bool Need_software_update;
        
        /// <summary>
        /// The two flags are independent, so a failed update and a needed update can both be
        /// reported in one event.
        /// </summary>
        public MainboardReplecementEvent(string message, bool software_update_fail, bool need_software_update)
        {
            Message = message;
            Software_update_fail = software_update_fail;
            Need_software_update = need_software_update;
        }
    }
}
