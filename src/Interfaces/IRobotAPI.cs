using System.Collections.Generic;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Interfaces
{
    /// <summary>
    /// Contract for robot protocol handling: the Analyze methods parse incoming packets, and the
    /// other members build requests or ask the robot for data.
    /// </summary>
    public interface IRobotAPI
    {
        // Robot serial number response analyze is handled inside of serial interface class
        void Analyze_incoming_communication_packet(byte[] incoming_packet);
        void Analyze_incoming_communication_packet_debug(byte[] incoming_packet);
        // Event registration
        void Analyze_incoming_bit_message(byte[] incoming_packet);
        // Event registration
        void Analyze_incoming_a2d_message(byte[] incoming_packet);
        // Event registration
        void Update_robot_configuration(byte[] incoming_packet);
        // Prepare specific packet for different kind events
        byte[] Robot_prepare_packet_to_send(int message_id, byte packet_id1 = 0, byte packet_id2 = 0, List<byte> parametars = null, int string_id = 0, byte string_id_type = 0);// returns packet that contains Robot's serial number, mac address, eeprom defaults, revision, touchboard, software file version
        /// <summary>
        /// Waits up to max_waiting_time for an acknowledgement only when wait_for_ack is set;
        /// otherwise it returns without waiting.
        /// </summary>
        RobotType Robot_get_configuration(bool wait_for_ack = false, int max_waiting_time = 500);
        // execute get event
        void Robot_get_telemetry();
    }
}
