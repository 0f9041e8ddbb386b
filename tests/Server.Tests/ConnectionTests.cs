using Server.Events;
using Server.Global_Variables;
using Xunit;

namespace Server.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void Boards_are_found_and_identified_and_switched()
        {
            BackEnd.Connect("COM7", GlobalVariables.RobotType.RS_robot);
            GlobalVariables.RobotConfigurationInfo info = Manager.Get_robot_info();
            Assert.Equal(261, info.Software_release_id);
            Assert.Equal(5, info.Mainboard_version);
            Assert.Equal("RS0001234", info.Robot_serial_number);
            Assert.Equal("MB0004321", info.Mainboard_serial_number);

            BackEnd.Connect("COM8", GlobalVariables.RobotType.RC_robot);
            info = Manager.Get_robot_info();
            Assert.Equal(GlobalVariables.RobotType.RC_robot, info.Robot_type);
            Assert.Equal(258, info.Software_release_id);
            Assert.Equal("RC0005678", info.Robot_serial_number);
        }
    }
}
