using System.Collections.Generic;
using System.Linq;
using Server.Events;
using Server.Global_Variables;
using Xunit;

namespace Server.Tests
{
    /// <summary>The serial jobs on the RS board (COM7) and the RC board (COM8).</summary>
    public class RobotJobsTests
    {
        [Fact]
        public void Ports_are_listed_closed_and_opened()
        {
            BackEnd.Connect("COM7", GlobalVariables.RobotType.RS_robot);
            int mark = BackEnd.Mark();
            Manager.Get_all_ports();
            ServerSettingEvent ports = BackEnd.Wait<ServerSettingEvent>(mark, e => e.Server_com_ports != null);
            Assert.Contains("COM7", ports.Server_com_ports);
            Assert.Contains("COM8", ports.Server_com_ports);
            Assert.Equal("COM7", Manager.Get_com_setting());

            Manager.Close_com_port(true);
            Assert.False(Manager.Robot_api.Robot_communication_device.Is_open());
            Manager.Close_com_port(false);
            Assert.True(BackEnd.Until(() => Manager.Robot_api.Robot_communication_device.Is_open() && Manager.Robot_info.Is_connected, 20000));
        }

        [Theory]
        [InlineData("COM7", GlobalVariables.RobotType.RS_robot, 261, 2, 30)]
        [InlineData("COM8", GlobalVariables.RobotType.RC_robot, 258, 3, 27)]
        public void Telemetry_and_analog_data_carry_the_boards_values(string port, GlobalVariables.RobotType type, int release_id, int test_id, int channels)
        {
            BackEnd.Connect(port, type);
            int mark = BackEnd.Mark();
            Manager.Robot_enable_telemetry(true);
            Assert.True(Manager.Get_robot_telemetry());
            TelemetryResponseEvent telemetry = BackEnd.Wait<TelemetryResponseEvent>(mark);
            Assert.Equal(release_id, Manager.Get_robot_telemetry_by_index(telemetry.Telemetry_data_dictionary["software_version_id"], true));
            Assert.Equal(test_id, Manager.Get_robot_info().Software_test_id);

            Manager.Robot_enable_analog_data(true, 300);
            AnalogDataResponseEvent analog = BackEnd.Wait<AnalogDataResponseEvent>(mark);
            Manager.Robot_enable_analog_data(false);
            GlobalVariables.APIParametersType[] values = analog.Response_info[Manager.Get_robot_api_message_id("a2d")].api_parameters;
            Assert.Equal(Enumerable.Range(100, channels).Select(v => (long)v), values.Take(channels).Select(v => v.parameter));
        }

        [Theory]
        [InlineData("COM7", GlobalVariables.RobotType.RS_robot)]
        [InlineData("COM8", GlobalVariables.RobotType.RC_robot)]
        public void Eeprom_parameters_and_strings_are_set_and_read_back(string port, GlobalVariables.RobotType type)
        {
            BackEnd.Connect(port, type);
            Assert.Equal(99 % 7, GlobalFunctions.Get_eeprom_value_by_id(99, GlobalVariables.Eeprom_param_values));
            Assert.Equal(101 % 7, GlobalFunctions.Get_eeprom_value_by_id(101, GlobalVariables.Eeprom_param_values, true));

            int mark = BackEnd.Mark();
            Manager.Set_robot_eeprom_param(100, 1234);
            Assert.True(Manager.Get_robot_eeprom_parameter_by_index(100));
            Assert.NotNull(BackEnd.Wait<EepromParameterResponseEvent>(mark, e => e.Param_index == 100 && e.Param_value == 1234));

            Assert.True(Manager.Set_robot_eeprom_string(5, "STRING FIVE"));
            Assert.Equal("STRING FIVE", Manager.Get_robot_eeprom_string_value_by_id(5));
        }
    }
}
