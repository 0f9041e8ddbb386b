/*
 * Covers the jobs backed by the SQL Server tables: loading them on Client_up, recovering after the
 * database has been stopped and restarted, running diagnostic tests as tasks that prompt through
 * TestResultEvent and wait on User_response_ready, single BIT tests with their error messages, and
 * the software update check. Stand_in runs the start script of a helper service and is also used
 * to stop one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Server.Events;
using Xunit;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Tests
{
    /// <summary>The jobs that read the SQL Server tables (J1, J9, J10, J15).</summary>
    public class ServerTablesTests
    {
        /// <summary>Runs stubs/NAME/start from the repository root ("stop" only ends the stand-in).</summary>
        internal static void Stand_in(string name, string argument = "")
        {
            using Process start = Process.Start(new ProcessStartInfo("bash", "stubs/" + name + "/start " + argument) { WorkingDirectory = BackEnd.Root });
            // Waits for the script to finish, so the service is up or down before the test goes
            // on, and a nonzero exit code fails the test.
            start.WaitForExit();
            Assert.Equal(0, start.ExitCode);
        }

        [Fact]
        public void Client_up_loads_the_server_tables()
        {
            int mark = BackEnd.Mark();
            Manager.Client_up();
            // The wait matches the event whose Download_files is null, which carries the loaded
            // tables.
            ServerConnectionEvent e = BackEnd.Wait<ServerConnectionEvent>(mark, x => x.Download_files == null);
            Assert.Equal("", e.Message);
            Assert.True(e.Remote_server_connection);
            Assert.Equal(new[] { "RS drive test", "RS battery test", "RC drive test", "RC battery test" }, e.Tests_type_table.Select(t => t.Test_name));
            // The first test type has three commands, with one, one and two expected results.
            Assert.Equal(new[] { 1, 1, 2 }, e.Tests_type_table[0].Test_commands.Select(c => c.Test_Results.Count));
            // Versions are shown as release id, a dot and test id: "7.0" and "258.3".
            Assert.Equal(new[] { "7.0", "258.3" }, e.Software_verions_table.Select(v => v.software_version_release_id + "." + v.software_version_test_id));
            Assert.Equal("ftp://files-main.example/Files/Software Versions/RS_7_0.hex", e.Software_verions_table[0].software_version_path_ftp);
            Assert.Equal(new[] { "Inject error bits", "Drive time [s]", "Drive speed [%]" }, Bit_input_params_table[0].input_params.Select(p => p.param_name));
            // Row counts of the other tables loaded as globals: BIT inputs, BIT outputs, error
            // messages, robot models and debug info.
            Assert.Equal(new[] { 4, 4, 12, 4, 6 }, new[] { Bit_input_params_table.Count, Bit_output_params_table.Count,
                Bit_test_error_messages_table.Count, Robot_models_table.Count, Debug_info_Table.Count });
        }

        [Fact]
        public void Client_up_without_the_sql_server_reports_the_failure_and_the_back_end_goes_on()
        {
            int mark = BackEnd.Mark();
            // Stops the database so that Client_up meets a connection failure.
            Stand_in("sqlserver", "stop");
            try
            {
                Manager.Client_up();
            }
            finally
            {
                // Restarts the database in finally, so later tests have it even if Client_up
                // throws.
                Stand_in("sqlserver");
            }
            // A failed connection first gives an event without tables, then one that still carries
            // tables but reports the SQL error.
            Assert.NotNull(BackEnd.Wait<ServerConnectionEvent>(mark, e => e.Tests_type_table == null && e.Remote_server_connection == false));
            ServerConnectionEvent failed = BackEnd.Wait<ServerConnectionEvent>(mark, e => e.Tests_type_table != null && e.Download_files == null);
            Assert.False(failed.Remote_server_connection);
            Assert.Contains("SQL connection error", failed.Message);
            // The back end goes on: once the server is back (and the client's pause after a failed connection is over) it connects again.
            Assert.True(BackEnd.Until(() => { Thread.Sleep(1000); Manager.Client_up(); return Manager.Sql_connection; }, 60000));
        }

        [Fact]
        public async Task Diagnostic_test_runs_its_commands_and_is_cancelled()
        {
            BackEnd.Connect("COM7", RobotType.RS_robot);
            int mark = BackEnd.Mark();
            // Start_test returns a task that ends only after the final dialog is answered, which
            // is why Ok is sent twice.
            Task run = Manager.Start_test(1);
            TestResultEvent prompt = BackEnd.Wait<TestResultEvent>(mark);
            // ReplaceLineEndings makes the comparison hold whatever newline the message uses.
            Assert.Equal("Lift the robot so that the wheels turn freely.\nPress Ok to start the drive test.", prompt.User_message.ReplaceLineEndings("\n"));
            Assert.Equal(DialogsUserButton.Cancel, prompt.Cancel_button_text);
            Manager.User_response_ready(DialogsUserButton.Ok);
            TestResultEvent end = BackEnd.Wait<TestResultEvent>(mark, e => e != prompt);
            Assert.Equal("The drive test passed.", end.User_message);
            Assert.Equal(TestState.Finish_Success, end.Test.Test_state);
            Manager.User_response_ready(DialogsUserButton.Ok);
            // WaitAsync fails the test with a timeout if the task has not finished within 5
            // seconds.
            await run.WaitAsync(TimeSpan.FromSeconds(5));
            // Each command's result reaches the tree as an UpdateTestTreeEvent; the row text joins
            // command, result name and value.
            foreach (string row in new[] { "Prepare User confirmed Ok", "Drive BIT BIT errors Test Pass", "Software version Software release id 261", "Software version Software test id 2" })
                Assert.NotNull(BackEnd.Wait<UpdateTestTreeEvent>(mark, e => (e.Test_tree.Command_Name + " " + e.Test_tree.Result_Name + " " + e.Test_tree.Result_value).Trim() == row));

            mark = BackEnd.Mark();
            run = Manager.Start_test(1);
            Assert.NotNull(BackEnd.Wait<TestResultEvent>(mark));
            // Cancelled while the first prompt is open, the test must end as Canceled, and with a
            // timeout of 0 the wait must find no Drive BIT row.
            Manager.Cancel_diagnostic_proccess();
            await run.WaitAsync(TimeSpan.FromSeconds(5));
            Assert.Equal(TestState.Canceled, Tests_type_table.Find(t => t.Test_id == 1).Test_state);
            Assert.Null(BackEnd.Wait<UpdateTestTreeEvent>(mark, e => e.Test_tree.Command_Name == "Drive BIT", 0));
        }

        [Fact]
        public async Task Diagnostic_test_with_a_failing_command_or_a_bit_error_bit()
        {
            BackEnd.Connect("COM7", RobotType.RS_robot);
            int mark = BackEnd.Mark();
            Task run = Manager.Start_test(1);
            Assert.NotNull(BackEnd.Wait<TestResultEvent>(mark));
            // Answering Cancel at the prompt ends the test as failed, not as Canceled, and a
            // closing message still has to be confirmed.
            Manager.User_response_ready(DialogsUserButton.Cancel);
            TestResultEvent end = BackEnd.Wait<TestResultEvent>(mark, e => e.User_message == "The drive test was cancelled.");
            Assert.Equal(TestState.Finish_Fail, end.Test.Test_state);
            Manager.User_response_ready(DialogsUserButton.Ok);
            await run.WaitAsync(TimeSpan.FromSeconds(5));

            // The first BIT reports error bit 2, whose message is recorded; the error map goes on to the BIT without it.
            mark = BackEnd.Mark();
            run = Manager.Start_test(2);
            end = BackEnd.Wait<TestResultEvent>(mark);
            Assert.Equal("The battery test passed.", end.User_message);
            Assert.Equal(TestState.Finish_Success, end.Test.Test_state);
            Manager.User_response_ready(DialogsUserButton.Ok);
            await run.WaitAsync(TimeSpan.FromSeconds(5));
            // The BIT run with its error message recorded as its value, then the plain BIT that
            // passes.
            Assert.NotNull(BackEnd.Wait<UpdateTestTreeEvent>(mark, e => e.Test_tree.Command_Name == "Battery BIT, simulated charging fault" && e.Test_tree.Result_value.Trim() == "Charging circuit fault"));
            Assert.NotNull(BackEnd.Wait<UpdateTestTreeEvent>(mark, e => e.Test_tree.Command_Name == "Battery BIT" && e.Test_tree.Result_value.Trim() == "Test Pass"));
        }

        [Fact]
        public void Bit_test_reports_its_outputs_and_the_messages_of_its_error_bits()
        {
            BackEnd.Connect("COM7", RobotType.RS_robot);
            int mark = BackEnd.Mark();
            // BIT 16 takes two inputs, with the defaults 0 and 500.
            Manager.Get_bit_test_input_params(16);
            BitTestInputsEvent inputs = BackEnd.Wait<BitTestInputsEvent>(mark);
            Assert.Equal(new[] { "Inject error bits", "Load current [mA]" }, inputs.Input_names);
            Assert.Equal(new[] { "0", "500" }, inputs.Input_values);

            Manager.Start_bit_test(1, 16);
            BitTestResultsEvent pass = BackEnd.Wait<BitTestResultsEvent>(mark);
            Assert.True(pass.Test_pass);
            Assert.Equal(new[] { "Number of output parameters", "Number of input parameters", "Test Errors", "Test Warnings",
                "Battery voltage [mV]", "Battery current [mA]", "Battery temperature [C]" }, pass.Output_names);
            // Errors and warnings are shown in hex, as 0X0 when no bit is set.
            Assert.Equal(new[] { "5", "0", "0X0", "0X0", "0", "0", "0" }, pass.Output_values);
            Assert.Empty(pass.Errors_messages);

            mark = BackEnd.Mark();
            // Setting input 0, the error-bit injection, to 5 makes the BIT fail with error word
            // 0X5; 5 has two bits set and two messages come back.
            Manager.Start_bit_test(1, "test_battery", new Dictionary<int, string> { { 0, "5" } });
            BitTestResultsEvent fail = BackEnd.Wait<BitTestResultsEvent>(mark);
            Assert.False(fail.Test_pass);
            Assert.Equal("0X5", fail.Output_values[2]);
            Assert.Equal(new[] { "Battery voltage low", "Charging circuit fault" }, fail.Errors_messages);

            // the output values follow the input values: one input (500), then the outputs 11, 12, 13
            mark = BackEnd.Mark();
            // Each number becomes two bytes, high byte first, so 500 is sent as 0x01 0xF4.
            List<byte> words = new[] { 16, 9, 1, 0, 0, 0, 0, 500, 11, 12, 13 }.SelectMany(w => new[] { (byte)(w >> 8), (byte)w }).ToList();
            Manager.Robot_api.Analyze_incoming_communication_packet(Manager.Robot_api.Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("bit"), 1, 2, words));
            Assert.Equal(new[] { "500", "11", "12", "13" }, BackEnd.Wait<BitTestResultsEvent>(mark).Output_values.Skip(4));

            Assert.Equal("test_battery", Manager.Get_robot_bits(RobotType.RS_robot)[16]);
            Assert.Equal(new[] { "Battery temperature out of range" }, Manager.Get_bit_error_messages("test_battery", RobotType.RS_robot, 2));
        }

        [Fact]
        public void Update_check_finds_the_newer_version_of_the_board_or_none()
        {
            // RS has the newer 7.0 in the table and gets one notification; RC has none, so its
            // version name is empty.
            foreach ((string port, RobotType type, string version, int notifications) in new[] { ("COM7", RobotType.RS_robot, "7.0", 1), ("COM8", RobotType.RC_robot, "", 0) })
            {
                BackEnd.Connect(port, type);
                int mark = BackEnd.Mark();
                Manager.Check_for_software_update();
                SoftwareUpdatesEvent update = BackEnd.Wait<SoftwareUpdatesEvent>(mark);
                Assert.False(update.Check_Fail);
                Assert.Equal(notifications == 1, update.Have_update);
                Assert.Equal(version, update.Version_name);
                Assert.Equal("", update.Error_message);
                // The notification count and messages follow the update found by the check just
                // before.
                Manager.Check_for_notifications();
                UserNotificationEvent notification = BackEnd.Wait<UserNotificationEvent>(mark);
                Assert.Equal(notifications, notification.Notification_number);
                Assert.Equal(Enumerable.Repeat("A newer robot software is available", notifications), notification.Notification_messages);
            }
        }
    }
}
