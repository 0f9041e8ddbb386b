/*
 * Holds COM port names and software versions; the empty constructor leaves both null until they
 * are assigned.
 */
using System.Collections.Generic;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{
    public class ServerSettingEvent : BaseEventArgs
    {
        public List<string> Server_com_ports;
      
        public List<SoftwareVerions> Software_verions_table;
        public ServerSettingEvent()
        {

        }
    }
}
