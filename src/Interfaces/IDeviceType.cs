namespace Server.Interfaces
{
    public interface IDeviceType
    {
        /// <summary>
        /// Runs for as long as the communication stream stays open.
        /// </summary>
        void Incoming_communication_handler();// called until the cs is closed
        /// <summary>
        /// Runs on every polling pass.
        /// </summary>
        void Outgoing_communication_handler();// called everey pulling        
    }    
}
