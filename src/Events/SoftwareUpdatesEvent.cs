/*
 * Event payload for a software update check: whether the check failed, whether an update exists,
 * an error message and a version name.
 */
using Server.Global_Variables;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{
    public class SoftwareUpdatesEvent : BaseEventArgs
    {
        public bool Check_Fail;
        public bool Have_update;
        public string Error_message;
        public string Version_name;
        /// <summary>
        /// All four values are required.
        /// </summary>
        public SoftwareUpdatesEvent(bool check_Fail, bool have_update, string error_message, string version_name)
        {
            Check_Fail = check_Fail;
            Have_update = have_update;
            Error_message = error_message;
            Version_name = version_name;
        }
    }
}
