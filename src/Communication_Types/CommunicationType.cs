/*
 * Holds the receive state a link shares with its reader: the byte buffer, the write position in
 * it, and the event that signals new bytes. It also defines the open, read, write and close calls
 * every link implements. Optional calls have defaults here. There is no port name, the available
 * ports are simply all ports, and locking a port does nothing. Each Update_port_parameters
 * overload reports false, so a link changes parameters only if it overrides one.
 */
using System.Collections.Generic;
using System.Threading;
using Server.Global_Variables;
using Server.Interfaces;

namespace Server.Communication_Types
{
    /// <summary>
    /// Base of the links a robot is reached through (serial port, remote-access relay). The
    /// subclass writes every received byte into the cyclic Incomming_buffer, advances
    /// Receive_buffer_cyclic_index and sets Incoming_byte_auto_reset_event; RobotAPI reads behind it.
    /// </summary>
    public abstract class CommunicationType : ICommunicationType
    {
        public const int COM_INCOMING_BUFFER_BYTES_NUMBER_MAX = 1024;

        /// <summary>
        /// Not allocated here; it stays null until a subclass creates it.
        /// </summary>
        public byte[] Incomming_buffer;
        public int Receive_buffer_cyclic_index;
        public AutoResetEvent Incoming_byte_auto_reset_event;
        public object Communication_port;
        public int Robot_get_configuration_wait_time;

        /// <summary>
        /// The event object is the caller's own, so whoever created it can wait on the same
        /// instance the link sets.
        /// </summary>
        protected CommunicationType(ref AutoResetEvent incoming_byte_auto_reset_event)
        {
            Incoming_byte_auto_reset_event = incoming_byte_auto_reset_event;
        }

        public virtual string Get_port_name()
        {
            return string.Empty;
        }

        public abstract List<string> Get_ports_name();

        public virtual List<string> Get_available_port_names()
        {
            return Get_ports_name();
        }

        public virtual void Add_new_locked_comport(string comport_name)
        {
        }

        public virtual bool Update_port_parameters(string port_name, GlobalVariables.RobotType robot_type)
        {
            return false;
        }

        public virtual bool Update_port_parameters(string port_name, int baud_rate)
        {
            return false;
        }

        public virtual bool Update_port_parameters(string serial_number, string station_name, int session_id, bool is_app_robotool_mode)
        {
            return false;
        }

        public abstract bool Close();
        public abstract bool Open(int max_connection_retry, bool send_user_message = false);
        public abstract bool Write(byte[] packet_to_send, int offset, int count);
        public abstract bool Is_buffer_empty();
        public abstract byte[] Read_all();
        public abstract byte Read_byte();
        public abstract void Discard_in_buffer();
        public abstract int Bytes_to_read();
        public abstract bool Is_open();
        public abstract bool Try_open();
    }
}
