using Server.Global_Variables;

namespace Server.API
{
    /// <summary>
    /// The RX family: only what its callers name. No RX message table, telemetry layout or
    /// enums are held here, so RX boards are not served.
    /// </summary>
    public class RxAPI : RobotAPI
    {
        private static RxAPI instance;
        private static readonly object lockObj = new object();

        public enum BitNormalNumber
        {
        }

        public static RxAPI Instance(GlobalVariables.ConnectionType connection_type)
        {
            lock (lockObj)
            {
                if (instance == null)
                    instance = new RxAPI(connection_type);
                return instance;
            }
        }

        public RxAPI(GlobalVariables.ConnectionType connection_type) : base(connection_type)
        {
        }
    }
}
