/*
 * Event payload carrying telemetry as a name-to-integer dictionary with response info entries.
 */
using System.Collections.Generic;
using Server.Global_Variables;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{
    public class TelemetryResponseEvent : BaseEventArgs
    {
        public List<ResponseInfoType> Response_info;
        public Dictionary<string, int> Telemetry_data_dictionary;

        /// <summary>
        /// The explicit base() call matches the implicit one; the publish time is still left at its
        /// default.
        /// </summary>
        public TelemetryResponseEvent(List<ResponseInfoType> response_info, Dictionary<string, int> telemetry_data_dictionary) : base()
        {
            Response_info = response_info;
            Telemetry_data_dictionary = telemetry_data_dictionary;
        }
    }
}
