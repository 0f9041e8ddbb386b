/*
 * Event payload carrying EEPROM strings as a name-to-integer dictionary with response info
 * entries.
 */
using System.Collections.Generic;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{
    public class EepromStringResponseEvent : BaseEventArgs
    {
        public List<ResponseInfoType> Response_info;
        public Dictionary<string, int> Eeprom_string_dictionary;
        public bool All_strings_returned;

        /// <summary>
        /// All_strings_returned has no default, so each construction must state it; all three
        /// references are stored without copying.
        /// </summary>
        public EepromStringResponseEvent(List<ResponseInfoType> response_info, Dictionary<string, int> eeprom_string_dictionary, bool all_strings_returned)
        {
            Response_info = response_info;
            Eeprom_string_dictionary = eeprom_string_dictionary;
            All_strings_returned = all_strings_returned;
        }
    }
}
