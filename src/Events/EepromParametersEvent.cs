/*
 * Two EEPROM event payloads: one holds a single parameter's index, value and name, and the other
 * holds a batch of parameter values with response info and completion flags.
 */
using System.Collections.Generic;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{   
    public class EepromParameterResponseEvent : BaseEventArgs
    {
        public int Param_index;
        public int Param_value;
        public string Param_name;

        public EepromParameterResponseEvent(int param_index, int param_value, string param_name)
        {
            Param_index = param_index;
            Param_value = param_value;
            Param_name = param_name;
        }
    }

    public class EepromParametersResponseEvent : BaseEventArgs
    {
        public bool Get_settings_init;
        public List<ResponseInfoType> Response_info;
        /// <summary>
        /// Static, so it belongs to the class rather than to each event, and every construction
        /// overwrites it; after building events A then B,
        /// EepromParametersResponseEvent.Eeprom_param_values holds B's list while A's other fields
        /// still hold A's values.
        /// </summary>
        public static List<APIEepromParameterType> Eeprom_param_values;
        public bool All_params_returned;
        public bool All_params_requested;

        /// <summary>
        /// All_params_requested and Get_settings_init default to false.
        /// </summary>
        public EepromParametersResponseEvent(List<ResponseInfoType> response_info, List<APIEepromParameterType> eeprom_param_values,
            bool all_params_returned, bool all_params_requested = false, bool get_settings_init = false)
        {
            Response_info = response_info;
            Eeprom_param_values = eeprom_param_values;
            All_params_returned = all_params_returned;
            All_params_requested = all_params_requested;
            Get_settings_init = get_settings_init;
        }
    }
}
