/*
 * Event payload describing a remote access session: connection state, station name, session id
 * and, optionally, the robot serial number.
 */
namespace Server.Events
{   
    public class RemoteAccessEvent : BaseEventArgs
    {
        public bool Is_connected;
        public string Station_name;
        public int Session_id;
        public string Robot_serial_number;

        /// <summary>
        /// Robot_serial_number stays null unless supplied.
        /// </summary>
        public RemoteAccessEvent(bool is_connected, string station_name, int session_id, string robot_serial_number = null)
        {
            Is_connected = is_connected;
            Station_name = station_name;
            Session_id = session_id;
            Robot_serial_number = robot_serial_number;
        }
    }
}
