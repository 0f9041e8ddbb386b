/*
 * Abstract base for IDeviceType implementations: it stores the connection and device kind, and
 * leaves both communication handlers to subclasses.
 */
using Server.Global_Variables;
using Server.Interfaces;

namespace Server.Device_Types
{
    public abstract class DeviceTypeAPI : IDeviceType
    {
        public GlobalVariables.DeviceType Device_type;
        public GlobalVariables.ConnectionType Connection_type;

        /// <summary>
        /// Only the connection type is required; the device type falls back to Robot.
        /// </summary>
        public DeviceTypeAPI(GlobalVariables.ConnectionType connection_type, GlobalVariables.DeviceType device_type = GlobalVariables.DeviceType.Robot) 
        {
            Connection_type = connection_type;
            Device_type = device_type;
        }
        
        // called until the cs is closed
        public abstract void Incoming_communication_handler();
        // called everey pulling
        public abstract void Outgoing_communication_handler();
    }
}
