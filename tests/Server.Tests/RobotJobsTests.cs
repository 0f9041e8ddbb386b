/*
 * Drives serial jobs on the two boards and checks both sides: the events and caches the Manager
 * raises or fills, and the raw frames each board logged, which Received parses back into bytes.
 * Each test takes a mark from BackEnd before acting and waits on events from that mark. Logged
 * frames hold the message id in byte 3 and the payload from byte 6.
 */
using System;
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
            // Ports arrive in a ServerSettingEvent; the filter skips such events that carry no
            // port list.
            ServerSettingEvent ports = BackEnd.Wait<ServerSettingEvent>(mark, e => e.Server_com_ports != null);
            Assert.Contains("COM7", ports.Server_com_ports);
            Assert.Contains("COM8", ports.Server_com_ports);
            Assert.Equal("COM7", Manager.Get_com_setting());

            // true closes the port and false opens it again, after which the board must reconnect
            // within 20 seconds.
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
            // The telemetry dictionary gives the index of the software version field, read here as
            // the release id: 261 on RS, 258 on RC.
            Assert.Equal(release_id, Manager.Get_robot_telemetry_by_index(telemetry.Telemetry_data_dictionary["software_version_id"], true));
            Assert.Equal(test_id, Manager.Get_robot_info().Software_test_id);

            Manager.Robot_enable_analog_data(true, 300);
            AnalogDataResponseEvent analog = BackEnd.Wait<AnalogDataResponseEvent>(mark);
            Manager.Robot_enable_analog_data(false);
            GlobalVariables.APIParametersType[] values = analog.Response_info[Manager.Get_robot_api_message_id("a2d")].api_parameters;
            // Each board sends its analog channels as 100, 101, ... in order, 30 channels on RS
            // and 27 on RC; only that many slots are compared.
            Assert.Equal(Enumerable.Range(100, channels).Select(v => (long)v), values.Take(channels).Select(v => v.parameter));
        }

        [Theory]
        [InlineData("COM7", GlobalVariables.RobotType.RS_robot, "RS0001234", "MB0004321")]
        [InlineData("COM8", GlobalVariables.RobotType.RC_robot, "RC0005678", "MB0008765")]
        public void Eeprom_parameters_and_strings_are_set_and_read_back(string port, GlobalVariables.RobotType type, string robot_serial, string mainboard_serial)
        {
            BackEnd.Connect(port, type);
            // The board's values and defaults follow id % 7, so id 99 caches 1 and the default of
            // id 101 is 3.
            Assert.Equal(99 % 7, GlobalFunctions.Get_eeprom_value_by_id(99, GlobalVariables.Eeprom_param_values));
            Assert.Equal(101 % 7, GlobalFunctions.Get_eeprom_value_by_id(101, GlobalVariables.Eeprom_param_values, true));

            int mark = BackEnd.Mark();
            Manager.Set_robot_eeprom_param(100, 1234);
            // The read-back value arrives as an EepromParameterResponseEvent for index 100.
            Assert.True(Manager.Get_robot_eeprom_parameter_by_index(100));
            Assert.NotNull(BackEnd.Wait<EepromParameterResponseEvent>(mark, e => e.Param_index == 100 && e.Param_value == 1234));

            // a bulk read of a range past id 0 fills the cache again (values and defaults)
            GlobalVariables.Eeprom_param_values.Find(p => p.Parameter_id == 100).Parameter_value = 0;
            GlobalVariables.Eeprom_param_values.Find(p => p.Parameter_id == 101).Parameter_default_value = -1;
            // Both cache entries were spoiled just above, so the reads of values (false) and
            // defaults (true) over ids 40 to 120 must rewrite them.
            Assert.True(Manager.Get_robot_eeprom_parameters(false, 40, 120));
            Assert.True(Manager.Get_robot_eeprom_parameters(true, 40, 120));
            Assert.Equal(1234, GlobalFunctions.Get_eeprom_value_by_id(100, GlobalVariables.Eeprom_param_values));
            Assert.Equal(101 % 7, GlobalFunctions.Get_eeprom_value_by_id(101, GlobalVariables.Eeprom_param_values, true));

            // The string written to id 5 is then read back from the Manager's cache.
            Assert.True(Manager.Set_robot_eeprom_string(5, "STRING FIVE"));
            Assert.Equal("STRING FIVE", Manager.Get_robot_eeprom_string_value_by_id(5));

            // two string requests back to back, as the connection's and the settings' reads do: each reply keeps its own id
            Manager.Robot_api.Response_info[Manager.Get_robot_api_message_id("eeprom_string_get")].api_parameters[1].parameter_string = String.Empty;
            // The string slot of the last eeprom_string_get reply was cleared just before, so the
            // wait sees only the replies to these two requests.
            Manager.Robot_api.Robot_get_eeprom_string(1);
            Manager.Robot_api.Robot_get_eeprom_string(2);
            // Received_string_id must end on 2 while string 1 keeps the robot serial, so the two
            // replies were not crossed.
            Assert.True(BackEnd.Until(() => Manager.Get_robot_eeprom_string_value_by_id(2) == mainboard_serial && Manager.Robot_api.Received_string_id == 2, 5000));
            Assert.Equal(robot_serial, Manager.Get_robot_eeprom_string_value_by_id(1));
        }

        /// <summary>The frames with this message id that the board on port received since offset.</summary>
        static List<byte[]> Received(string port, long offset, string message)
        {
            // Each logged line is hex bytes separated by spaces; a frame is kept when its byte 3
            // equals the message id.
            int id = Manager.Get_robot_api_message_id(message);
            return BackEnd.Board_frames(port, offset).Select(line => line.Split(' ').Select(b => Convert.ToByte(b, 16)).ToArray()).Where(f => f[3] == id).ToList();
        }

        [Theory]
        [InlineData("COM7", GlobalVariables.RobotType.RS_robot, 549)]
        [InlineData("COM8", GlobalVariables.RobotType.RC_robot, 559)]
        public void Direct_commands_reach_the_board_with_their_payloads(string port, GlobalVariables.RobotType type, int eeprom_number)
        {
            BackEnd.Connect(port, type);
            // Frames logged before this offset belong to earlier tests and are ignored by
            // Received.
            long offset = BackEnd.Board_log_length(port);
            int mark = BackEnd.Mark();

            Assert.True(Manager.Robot_miscellaneous("eeprom_param_id_number", null, true));
            // The miscellaneous reply holds the board's EEPROM parameter count in the slot the
            // enum names: 549 on RS, 559 on RC.
            Assert.True(BackEnd.Until(() => Manager.Robot_api.Response_info[Manager.Get_robot_api_message_id("miscellaneous")]
                .api_parameters[Manager.Get_index_of_enum_value("MiscellaneousEepromParameterId", "eeprom_param_number")].parameter == eeprom_number));
            Manager.Robot_fake_button_press(2);
            Manager.Robot_mow_motors_enable(300, 50, 60, 1, 0);
            Manager.Robot_drive_motors_enable(1, 0, 70, 80);
            Manager.Set_robot_date_time();
            Manager.Robot_extra_function(GlobalVariables.ExtraFunctionType.final_test_enable);
            Manager.Robot_factory_default(GlobalVariables.FactoryDefaultType.type_software, true);
            Assert.NotNull(BackEnd.Wait<UserMessageEvent>(mark, e => e.Message == "factory default performe OK"));
            Assert.True(Manager.Robot_reset(false, true));
            Assert.True(Manager.Robot_dummy());
            Manager.Wait_for_robot_response();
            Assert.NotNull(BackEnd.Wait<RobotResponseEvent>(mark));

            Assert.Equal(2, Received(port, offset, "fake_button_press").Single()[6]);
            // 300 goes out as the two bytes 0x01 0x2C, high byte first, followed by 50.
            Assert.Equal(new byte[] { 0x01, 0x2C, 50 }, Received(port, offset, "mow_motor").Single().Skip(6).Take(3));
            // The payload order differs from the argument order: (1, 0, 70, 80) is sent as 1, 70,
            // 0, 80.
            Assert.Equal(new byte[] { 1, 70, 0, 80 }, Received(port, offset, "drive_motor").Single().Skip(6).Take(4));
            byte[] date = Received(port, offset, "external_data").Single();
            // Day and month are bytes 8 and 9 of the external data frame.
            Assert.Equal(new byte[] { (byte)DateTime.Now.Day, (byte)DateTime.Now.Month }, date.Skip(8).Take(2));
            Assert.Single(Received(port, offset, "final_test_enable"));
            Assert.Equal((byte)GlobalVariables.FactoryDefaultType.type_software, Received(port, offset, "factory_default").Single()[6]);
            Assert.Single(Received(port, offset, "reset"));

            // a battery current calibration reply keeps both readings, in slots 1 and 2
            int misc = Manager.Get_robot_api_message_id("miscellaneous");
            // Builds the reply locally and feeds it to the parser: 0x01 0x02 reads as 258 and 0xFF
            // 0xFE as the signed value -2.
            Manager.Robot_api.Analyze_incoming_communication_packet(Manager.Robot_api.Robot_prepare_packet_to_send(misc, 1, 2,
                new List<byte> { 0x01, 0x02, 0xFF, 0xFE }, Manager.Get_index_of_enum_value("MiscellaneousType", "battery_current_calibration")));
            Assert.Equal(new long[] { 258, -2 }, Manager.Robot_api.Response_info[misc].api_parameters.Skip(1).Take(2).Select(p => p.parameter));
        }

        [Fact]
        public void Debug_frames_arrive_while_the_debug_bitmap_is_set()
        {
            BackEnd.Connect("COM7", GlobalVariables.RobotType.RS_robot);
            int mark = BackEnd.Mark();
            Manager.Robot_debug_enable(true);
            Manager.Set_robot_debug_misc_bitmap(1);
            try
            {
                // With bitmap 1 the board sends debug strings beginning "100 1 1", and another
                // debug frame carries smart data for the group Wire.
                Assert.NotNull(BackEnd.Wait<DebugEvent>(mark, e => e.Debug_data.StartsWith("100 1 1")));
                DebugEvent matched = BackEnd.Wait<DebugEvent>(mark, e => e.Debug_smart_data != null);
                Assert.Equal("Wire", matched.Debug_smart_data.Debug_gruop_name);
                Assert.Equal(new[] { "20", "30", "40" }, matched.Debug_smart_data.Debug_data.Select(p => p.Value));

                // the frame is decoded as it came, though the receive buffer is refilled by the next one at once
                List<byte> frame = new List<byte> { 0xAA, 0, (byte)GlobalVariables.GlobalParameterMessageType.PRODUCT_TYPE_RESPONSE_DEBUG_STRING };
                frame.AddRange(System.Text.Encoding.ASCII.GetBytes("300 copy 1 2"));
                frame.Add(0);
                byte[] packet = frame.ToArray();
                packet[1] = (byte)packet.Length;
                // Check_sum adds all bytes but the last, so the slot's own value does not affect
                // the result.
                packet[^1] = GlobalFunctions.Check_sum(packet, packet.Length);
                Manager.Robot_api.Analyze_incoming_communication_packet(packet);
                Array.Clear(packet, 3, packet.Length - 3);
                Assert.NotNull(BackEnd.Wait<DebugEvent>(mark, e => e.Debug_data == "300 copy 1 2"));
            }
            finally
            {
                // Turns debug output off again even on failure, so later tests receive no debug
                // frames.
                Manager.Set_robot_debug_misc_bitmap(0);
                Manager.Robot_debug_enable(false);
            }
        }
    }
}
