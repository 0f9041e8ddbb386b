using Server.Global_Variables;

namespace Server.Events
{
    /// <summary>
    /// Class designed to update User Message Window in case of send notification request by the server side logic
    /// </summary>
    public class UserMessageEvent : BaseEventArgs
    {
        public string Header;
        public string Message;
        public string Image_path;

        /// <summary>
        /// Image_path defaults to null, which gives a text-only message with just a header and
        /// body.
        /// </summary>
        public UserMessageEvent(string header, string message, string image_path = null)
        {
            Header = header;
            Message = message;
            Image_path = image_path;
        }
    }
}
