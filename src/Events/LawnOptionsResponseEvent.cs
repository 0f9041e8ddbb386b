/*
 * Event payload bundling lawn options in three forms: a DataTable plus two info objects, all
 * stored by reference as passed.
 */
using System.Data;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{
    public class LawnOptionsResponseEvent : BaseEventArgs
    {
        public DataTable Lawn_options_table;
        public LawnOptionsInfo Lawn_options_info;
        public LawnOptionsAlternativeInfo Lawn_options_alternative_info;

        /// <summary>
        /// No argument is checked, so any of the three may be null.
        /// </summary>
        public LawnOptionsResponseEvent (DataTable lawn_options_table, LawnOptionsInfo lawn_options_info, LawnOptionsAlternativeInfo lawn_options_alternative_info)
        {
            Lawn_options_table = lawn_options_table;
            Lawn_options_info = lawn_options_info;
            Lawn_options_alternative_info = lawn_options_alternative_info;
        }
    }
}
