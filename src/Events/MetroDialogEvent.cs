/*
 * Same shape as AnalogDataResponseEvent: a name-to-integer dictionary and a response info list.
 */
using Server.Global_Variables;
using System.Collections.Generic;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{
    /// <summary>
    /// Class designed to send analog data
    /// </summary>
    public class MetroDialogEvent : BaseEventArgs
    {
        public List<ResponseInfoType> Response_info;
        public Dictionary<string, int> Analog_data_dictionary;

        /// <summary>
        /// Neither argument is checked or copied, so later changes to the caller's collections show
        /// through.
        /// </summary>
        public MetroDialogEvent(List<ResponseInfoType> response_info, Dictionary<string, int> analog_data_dictionary)
        {
            Response_info = response_info;
            Analog_data_dictionary = analog_data_dictionary;
        }
    }
}
