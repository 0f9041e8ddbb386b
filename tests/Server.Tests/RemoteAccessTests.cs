/*
 * Exercises remote access to the RS board on COM7 through an HTTP relay. A session is opened with
 * a serial number and station name, the communication device switches from the serial ComPort to
 * an HttpClientDevice, EEPROM data are read over it, and closing the session returns to the serial
 * port. The second test covers refused input and a relay that cannot be reached, and each test
 * ends with the board connected over serial again.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Server.Communication_Types;
using Server.Events;
using Server.Global_Variables;
using Xunit;

namespace Server.Tests
{
    /// <summary>The remote-access relay (stubs/robot --http on 127.0.0.3:80) plays an RS board.</summary>
    public class RemoteAccessTests
    {
        const int PRODUCTION = 2, TEST = 0; // HttpClientDevice's server types

        [Fact]
        public void Board_is_reached_through_the_relay_and_serial_comes_back()
        {
            BackEnd.Connect("COM7", GlobalVariables.RobotType.RS_robot);
            int mark = BackEnd.Mark();
            Manager.Robot_enable_telemetry(false); // its replies, every 200 ms, would crowd the relay
            // The asserts further down expect 500 as the relay's configuration wait time and 80 as
            // its incoming timer interval.
            Manager.Set_incoming_timer_interval(-1, 500, 80);
            Manager.Remote_access(true, "RS0001234", "Station 1");
            try
            {
                RemoteAccessEvent access = BackEnd.Wait<RemoteAccessEvent>(mark);
                Assert.True(access.Is_connected);
                Assert.Equal(("Station 1", "RS0001234"), (access.Station_name, access.Robot_serial_number));
                // The session id must be saved in a user.config settings file somewhere under the
                // local application data folder.
                Assert.Contains(Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "user.config", SearchOption.AllDirectories),
                    file => Regex.IsMatch(File.ReadAllText(file), $"\"Remote_access_session_id\" serializeAs=\"String\">\\s*<value>{access.Session_id}</value>"));
                Assert.NotNull(BackEnd.Wait<ConnectedRobotChangeEvent>(mark, e => e.Robot_type == GlobalVariables.RobotType.RS_robot && e.Communication_type == GlobalVariables.ConnectionType.Http_client));
                HttpClientDevice relay = Assert.IsType<HttpClientDevice>(Manager.Robot_api.Robot_communication_device);
                Assert.Equal((500, 80.0), (relay.Robot_get_configuration_wait_time, relay.Get_incoming_timer_interval()));

                Assert.NotNull(BackEnd.Wait<EepromStringResponseEvent>(mark, e => e.All_strings_returned));
                Assert.Equal("RS0001234", Manager.Get_robot_eeprom_string_value_by_id(1));
                Assert.True(Manager.Get_robot_telemetry());
                // Parameters not written by a test read back as their id modulo 7, here 10 % 7 =
                // 3.
                Assert.Equal(10 % 7, Manager.Get_robot_eeprom_parameter_value_by_index(10));

                // The relay's buffer holds what was pulled: it is read a byte at a time, or whole as a copy.
                Assert.False(relay.Is_buffer_empty());
                Assert.InRange(relay.Bytes_to_read(), 1, CommunicationType.COM_INCOMING_BUFFER_BYTES_NUMBER_MAX - 1);
                // Read_byte consumes from the front, so the second call returns the byte stored at
                // index 1.
                byte second = relay.Incomming_buffer[1];
                relay.Read_byte();
                Assert.Equal(second, relay.Read_byte());
                // Read_all returns a copy of the buffer, which must hold at least one frame start
                // byte 0xAA.
                Assert.Contains((byte)0xAA, relay.Read_all());

                Manager.Remote_access(false, "RS0001234", "Station 1");
                // Once the session is closed, a pull for its id from the relay service answers
                // with status -1.
                string answer = HttpAPI.Get_command($"http://appprod.toolkit.example/RemoteRobotConnection.asmx/RemoteClientPullData?sessionid={access.Session_id}");
                Assert.Contains("<status>-1</status>", answer);
                Assert.IsType<ComPort>(Manager.Robot_api.Robot_communication_device);
            }
            finally
            {
                // Closes the session only if an assertion failed while the relay device was still
                // in use.
                if (Manager.Robot_api.Robot_communication_device is HttpClientDevice)
                    Manager.Remote_access(false, "RS0001234", "Station 1");
                mark = BackEnd.Mark();
                // Searches COM7 again and waits for the serial connection and a full parameter
                // read, so later tests find the board as before.
                Manager.Find_robot(true, "COM7");
                Assert.NotNull(BackEnd.Wait<ConnectedRobotChangeEvent>(mark, e => e.Robot_type == GlobalVariables.RobotType.RS_robot && e.Communication_type == GlobalVariables.ConnectionType.Serial_port, 20000));
                Assert.NotNull(BackEnd.Wait<EepromParametersResponseEvent>(mark, e => e.All_params_returned, 60000));
                Manager.Robot_enable_telemetry(true);
            }
        }

        [Fact]
        public void Empty_names_or_a_relay_that_is_down_leave_the_serial_board()
        {
            BackEnd.Connect("COM7", GlobalVariables.RobotType.RS_robot);
            foreach ((string serial, string station) in new[] { ("", "Station 1"), ("RS0001234", "") })
            {
                int before = BackEnd.Mark();
                Manager.Remote_access(true, serial, station);
                // Either name left empty is refused with a user message and no change of
                // connection.
                Assert.NotNull(BackEnd.Wait<UserMessageEvent>(before, e => e.Message == "Please enter a vaild robot serial and station name"));
                Assert.IsType<ComPort>(Manager.Robot_api.Robot_communication_device);
            }
            int mark = BackEnd.Mark();

            // With the session failing, the back end falls back to the serial port by itself,
            // which the waits below check.
            Manager.Set_incoming_timer_interval(TEST); // its host name is not known here
            try
            {
                Manager.Remote_access(true, "RS0001234", "Station 1");
                Assert.False(BackEnd.Wait<RemoteAccessEvent>(mark).Is_connected);
                Assert.NotNull(BackEnd.Wait<UserMessageEvent>(mark, e => e.Message == "Session with robot s/n RS0001234 couldn’t be opened."));
                Assert.NotNull(BackEnd.Wait<ConnectedRobotChangeEvent>(mark, e => e.Robot_type == GlobalVariables.RobotType.RS_robot && e.Communication_type == GlobalVariables.ConnectionType.Serial_port, 20000));
                Assert.IsType<ComPort>(Manager.Robot_api.Robot_communication_device);
                Assert.NotNull(BackEnd.Wait<EepromParametersResponseEvent>(mark, e => e.All_params_returned, 60000));
            }
            finally
            {
                // Restores the production server type that the other test relies on, even when an
                // assertion fails.
                Manager.Set_incoming_timer_interval(PRODUCTION);
            }
        }
    }
}
