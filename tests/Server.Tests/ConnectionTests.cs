using System.Diagnostics;
using System.IO;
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

        [Fact]
        public void A_silent_board_is_reported_lost_and_found_again_and_a_missing_port_finds_none()
        {
            BackEnd.Connect("COM7", GlobalVariables.RobotType.RS_robot);
            string board = File.ReadAllText(Path.Combine(BackEnd.Root, "stubs", "robot", "COM7.board.pid")).Trim();
            int mark = BackEnd.Mark();
            Process.Start("kill", "-STOP " + board).WaitForExit();
            try
            {
                Assert.NotNull(BackEnd.Wait<ConnectedRobotChangeEvent>(mark, e => e.Robot_type == GlobalVariables.RobotType.None, 40000));
            }
            finally
            {
                Process.Start("kill", "-CONT " + board).WaitForExit();
            }
            Assert.NotNull(BackEnd.Wait<ConnectedRobotChangeEvent>(mark, e => e.Robot_type == GlobalVariables.RobotType.RS_robot, 20000));

            mark = BackEnd.Mark();
            Manager.Find_robot(true, "COM9");
            Assert.NotNull(BackEnd.Wait<DebugerEvent>(mark, e => e.Message.StartsWith("Robot Lost Connection")));
            // After the COM9 search, COM7 is connected again so that later tests start with the RS
            // board.
            BackEnd.Connect("COM7", GlobalVariables.RobotType.RS_robot);
        }
    }
}
