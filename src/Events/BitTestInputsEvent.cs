/*
 * Event payload carrying bit-test input names and values as two string lists.
 */
using System.Collections.Generic;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{   
    public class BitTestInputsEvent : BaseEventArgs
    {
        public List<string> Input_names;
        public List<string> Input_values;

        /// <summary>
        /// The lengths of the two lists are not compared.
        /// </summary>
        public BitTestInputsEvent(List<string> input_names, List<string> input_values)
        {
            Input_names = input_names;
            Input_values = input_values;
        }
    }
}
