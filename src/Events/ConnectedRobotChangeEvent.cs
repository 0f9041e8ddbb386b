/*
 * Event payload naming the robot type now connected and the connection type used to reach it.
 */
using Server.Global_Variables;

namespace Server.Events
{   
    public class ConnectedRobotChangeEvent : BaseEventArgs
    {
        public GlobalVariables.RobotType Robot_type;
        public GlobalVariables.ConnectionType Communication_type;

        /// <summary>
        /// The connection type defaults to Serial_port when omitted.
        /// </summary>
        public ConnectedRobotChangeEvent(GlobalVariables.RobotType robot_type, GlobalVariables.ConnectionType communication_type = GlobalVariables.ConnectionType.Serial_port)
        {
            Robot_type = robot_type;
            Communication_type = communication_type;
        }  
    }
}
