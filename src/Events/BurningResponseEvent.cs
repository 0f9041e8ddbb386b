/*
 * Event payload reporting whether a burning operation succeeded, with an accompanying message.
 */
namespace Server.Events
{
    public class BurningResponseEvent : BaseEventArgs
    {
        public bool Success;
        public string Message;

        public BurningResponseEvent(bool success, string message)
        {
            Success = success;
            Message = message;
        }
    }
}
