/*
 * Event payload carrying analog readings as name-to-integer pairs together with response info
 * entries; the constructor stores both references as given, without copying or null checks.
 */
using System.Collections.Generic;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{
    public class AnalogDataResponseEvent : BaseEventArgs
    {
        public List<ResponseInfoType> Response_info;
        public Dictionary<string, int> Analog_data_dictionary;

        public AnalogDataResponseEvent(List<ResponseInfoType> response_info, Dictionary<string, int> analog_data_dictionary)
        {
            Response_info = response_info;
            Analog_data_dictionary = analog_data_dictionary;
        }
    }
}
