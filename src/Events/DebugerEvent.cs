/*
 * Event payload carrying a single debugger message string.
 */
namespace Server.Events
{   
    public class DebugerEvent : BaseEventArgs
    {
        public string Message;

        public DebugerEvent(string message)
        {
            Message = message;
        }
    }
}
