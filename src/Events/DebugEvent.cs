/*
 * Event payload for debug output: a raw text line plus optional structured debug info.
 */
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{
    public class DebugEvent : BaseEventArgs
    {
        public string Debug_data;
        public DebugInfoType Debug_smart_data;

        /// <summary>
        /// Debug_smart_data stays null unless supplied.
        /// </summary>
        public DebugEvent(string debug_data, DebugInfoType debug_smart_data = null)
        {
            Debug_data = debug_data;
            Debug_smart_data = debug_smart_data;
        }
    }
}
