/*
 * Checks jobs that write several EEPROM values at once, mainboard replacement, lawn options and
 * logs, by comparing the Manager's events with the frames each board logged. Values() snapshots
 * the cached parameter values by list position before a test, and Restore() writes back those that
 * differ, in a finally block so a failing assert still leaves the board as it was. Received
 * reduces each logged frame to its message id and payload as text, which Word, Id and Misc help
 * build.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using Server.Events;
using Server.Global_Variables;
using Xunit;
using RobotType = Server.Global_Variables.GlobalVariables.RobotType;

namespace Server.Tests
{
    /// <summary>
    /// Mainboard replacement, lawn options and logs on the stand-in boards (COM7 RS, COM8 RC). Each
    /// test writes back the EEPROM values it changed.
    /// </summary>
    public class RobotSettingsTests
    {
        [Theory]
        [InlineData("COM7", RobotType.RS_robot, "RS0001234", 70000, "7.0")]
        [InlineData("COM8", RobotType.RC_robot, "RC0005678", 80000, "8.0")]
        public void Mainboard_replacement_writes_the_back_office_version(string port, RobotType type, string serial, int version, string version_name)
        {
            BackEnd.Connect(port, type);
            long[] values = Values();
            int version_id = Id("API_EEPROM_PARAM_ID_SOFTWARE_VERSION");
            long start = BackEnd.Board_log_length(port);
            int mark = BackEnd.Mark();
            Replace(serial);
            try
            {
                MainboardReplecementEvent done = BackEnd.Wait<MainboardReplecementEvent>(mark);
                Assert.StartsWith($"Software model: {version_name} was updated", done.Message);
                Assert.Contains("Replacement procedure was: Successful.", done.Message);
                int found = 0;
                // Expected frames, in order: string 1 set to the serial, the software version
                // parameter, then 08 02, 0E and the Bluetooth miscellaneous commands. The version
                // goes out as two 16-bit words, so 70000 (0x11170) gives 00 01 11 70.
                foreach (string frame in new[] { $"17 {Word(1)} FE {serial.Length:X2} " + string.Join(" ", serial.Select(c => ((int)c).ToString("X2"))),
                    $"07 {Word(version_id)} FE {Word(version >> 16)} {Word(version)}", "08 02", "0E",
                    Misc("bluetooth_mainboard_serial_number"), Misc("bluetooth_device_name"), Misc("bluetooth_device_name") })
                    Assert.True((found = Array.FindIndex(Received(port, start), found, f => f.StartsWith(frame)) + 1) > 0, frame);
                Assert.Equal(version, Manager.Get_robot_eeprom_parameter_value_by_index((short)version_id));
            }
            finally
            {
                Restore(values);
            }
        }

        [Fact]
        public void Mainboard_replacement_refused_or_without_a_board()
        {
            BackEnd.Connect("COM7", RobotType.RS_robot);
            long start = BackEnd.Board_log_length("COM7");
            int mark = BackEnd.Mark();
            // A serial that does not match the board's is refused, and neither a string nor a
            // parameter write is sent.
            Replace("RS9999999");
            Assert.Equal("Replacement procedure was: Unsuccessful", BackEnd.Wait<MainboardReplecementEvent>(mark).Message);
            Assert.DoesNotContain(Received("COM7", start), f => f.StartsWith("17") || f.StartsWith("07"));

            // With the port closed before the search, no board answers, and the job reports
            // "Invalid Case" with Software_update_fail set.
            Manager.Close_com_port(true);
            Manager.Find_robot(false);
            mark = BackEnd.Mark();
            Manager.Robot_mainboard_replacement("RS0001234");
            Manager.Close_com_port(false);
            MainboardReplecementEvent failed = BackEnd.Wait<MainboardReplecementEvent>(mark);
            Assert.Equal(("Invalid Case", true), (failed.Message, failed.Software_update_fail));
            BackEnd.Connect("COM7", RobotType.RS_robot);
        }

        [Theory]
        [InlineData("COM7", RobotType.RS_robot)]
        [InlineData("COM8", RobotType.RC_robot)]
        public void Lawn_options_show_the_board_values_and_send_only_changes(string port, RobotType type)
        {
            BackEnd.Connect(port, type);
            long[] values = Values();
            int enable = Id("API_EEPROM_PARAM_ID_ENABLE_PROGRAM"), from = Id("API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_FROM");
            try
            {
                GlobalVariables.LawnOptionsInfo info = Lawn_options().Lawn_options_info;
                // The form values must mirror the cache: the enable flag is true when the
                // parameter is nonzero, and the inactive hour is stored in minutes.
                Assert.Equal(Manager.Get_robot_eeprom_parameter_value_by_index((short)enable) != 0, info.program_enable);
                Assert.Equal(Manager.Get_robot_eeprom_parameter_value_by_index((short)from), info.inactive_hour_from_1.TotalMinutes);
                Assert.True(Manager.Send_lawn_options_data(info)); // the flags are stored as 0 or 1 from here on

                info.program_enable = !info.program_enable;
                info.inactive_hour_from_1 += TimeSpan.FromMinutes(1);
                // Only frames after this point count, so the unchanged send above is not part of
                // the expectation.
                long start = BackEnd.Board_log_length(port);
                Assert.True(Manager.Send_lawn_options_data(info));
                // Exactly two parameter writes are expected, one per changed field; each is the id
                // word, FE, then the value as 00 00 and one word, with the frame's last byte
                // dropped.
                Assert.Equal(new[] { $"07 {Word(enable)} FE 00 00 {Word(info.program_enable ? 1 : 0)}", $"07 {Word(from)} FE 00 00 {Word((int)info.inactive_hour_from_1.TotalMinutes)}" },
                    Received(port, start).Where(f => f.StartsWith("07")).Select(f => f.Remove(f.Length - 3)));
                GlobalVariables.LawnOptionsInfo again = Lawn_options().Lawn_options_info;
                Assert.Equal((info.program_enable, info.inactive_hour_from_1), (again.program_enable, again.inactive_hour_from_1));

                // each day has a bit of its own: Sunday alone reads back as Sunday alone
                again.inactive_days = new[] { true, false, false, false, false, false, false };
                Assert.True(Manager.Send_lawn_options_data(again));
                Assert.Equal(again.inactive_days, Lawn_options().Lawn_options_info.inactive_days);
            }
            finally
            {
                Restore(values);
            }
        }

        [Theory] // issue 4: a cell of the table follows the EEPROM value behind it, set by its id
        [InlineData("COM7", RobotType.RS_robot, "42%")]
        [InlineData("COM8", RobotType.RC_robot, "142")]
        public void Lawn_options_table_shows_a_value_set_by_its_id(string port, RobotType type, string cell)
        {
            BackEnd.Connect(port, type);
            long[] values = Values();
            int mow_time = Id("API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN");
            try
            {
                // 42 is written by parameter id, and the table built afterwards must show it in
                // row 0, column 5: "42%" on RS, "142" on RC.
                Manager.Set_robot_eeprom_param(mow_time, 42);
                Assert.Equal(42, Manager.Get_robot_eeprom_parameter_value_by_index((short)mow_time));
                DataTable table = Lawn_options().Lawn_options_table;
                Assert.Equal(("Zone Main", cell), (table.Rows[0][0], table.Rows[0][5]));
                // edge enable is set for the zones, none of the subzones shows one
                if (type == RobotType.RC_robot)
                    Assert.All(table.Rows.Cast<DataRow>().Skip(3), row => Assert.Equal(DBNull.Value, row[15]));
            }
            finally
            {
                Restore(values);
            }
        }

        [Theory]
        [InlineData("COM7", RobotType.RS_robot)]
        [InlineData("COM8", RobotType.RC_robot)]
        public void Logs_show_the_board_values_and_are_erased(string port, RobotType type)
        {
            BackEnd.Connect(port, type);
            long[] values = Values();
            try
            {
                OperationLogResponseEvent logs = Logs(Manager.Get_operation_log_data);
                // The operation events log has 10 rows, and the first battery run-time cell is
                // parameter 32 shown as a date.
                Assert.Equal(10, logs.Operation_events_log_table.Rows.Count);
                Assert.Equal(GlobalFunctions.Convert_date_robot_to_pc(Manager.Get_robot_eeprom_parameter_value_by_index(32)), logs.Battery_run_time_log_table.Rows[0][1]);

                Assert.All(Logs(Manager.Erase_operation_log_data).Operation_events_log_table.Rows.Cast<DataRow>(), row => Assert.Equal("Not Set", row[1]));
                // After the battery log is erased, and again after a fresh read, both tables must
                // show "Not Set" in every data cell.
                foreach (OperationLogResponseEvent erased in new[] { Logs(Manager.Erase_battery_run_time_log_data), Logs(Manager.Get_operation_log_data) })
                {
                    Assert.All(erased.Operation_events_log_table.Rows.Cast<DataRow>(), row => Assert.Equal("Not Set", row[1]));
                    Assert.All(erased.Battery_run_time_log_table.Rows.Cast<DataRow>(), row => Assert.All(row.ItemArray.Skip(1), cell => Assert.Equal("Not Set", cell)));
                }
                Assert.Equal(-1, Manager.Get_robot_eeprom_parameter_value_by_index(32));
            }
            finally
            {
                Restore(values);
            }
        }

        /// <summary>
        /// Requests the lawn options and returns the first LawnOptionsResponseEvent from the mark
        /// taken just before.
        /// </summary>
        static LawnOptionsResponseEvent Lawn_options()
        {
            int mark = BackEnd.Mark();
            Manager.Get_lawn_options_data();
            return BackEnd.Wait<LawnOptionsResponseEvent>(mark);
        }

        /// <summary>
        /// Runs a log job and returns the OperationLogResponseEvent it raises; the mark is taken
        /// before job() so a reply arriving during the call is not missed.
        /// </summary>
        static OperationLogResponseEvent Logs(Action job)
        {
            int mark = BackEnd.Mark();
            job();
            return BackEnd.Wait<OperationLogResponseEvent>(mark);
        }

        /// <summary>
        /// Mainboard replacement while the software table names the connected board's version as
        /// the newest (the update check comes first) and with no periodic telemetry, whose replies
        /// would end each Bluetooth switch before the replacement sees it.
        /// </summary>
        static void Replace(string serial)
        {
            GlobalVariables.SoftwareVerions[] rows = Manager.Get_software_version_table().Where(r => r.robot_type == (int)Manager.Robot_info.Robot_type).ToArray();
            (int, int)[] versions = rows.Select(r => (r.software_version_release_id, r.software_version_test_id)).ToArray();
            // Overwrites those rows with the board's own release and test ids; the originals are
            // kept by index and put back in the finally block.
            foreach (GlobalVariables.SoftwareVerions row in rows)
                (row.software_version_release_id, row.software_version_test_id) = (Manager.Robot_info.Software_release_id, Manager.Robot_info.Software_test_id);
            Manager.Robot_enable_telemetry(false);
            try
            {
                Manager.Robot_mainboard_replacement(serial);
            }
            finally
            {
                Manager.Robot_enable_telemetry(true);
                for (int i = 0; i < rows.Length; i++)
                    (rows[i].software_version_release_id, rows[i].software_version_test_id) = versions[i];
            }
        }

        /// <summary>
        /// Snapshot by list position, so Restore expects Eeprom_param_values in the same order and
        /// of the same length.
        /// </summary>
        static long[] Values() => GlobalVariables.Eeprom_param_values.Select(p => p.Parameter_value).ToArray();

        /// <summary>Writes back the EEPROM values that differ from values (as Values() took them).</summary>
        static void Restore(long[] values)
        {
            // Only differing entries are written, each by id; the value is cast to uint, so a
            // negative value is passed as its two's-complement bit pattern.
            for (int i = 0; i < values.Length; i++)
                if (GlobalVariables.Eeprom_param_values[i].Parameter_value != values[i])
                    Manager.Set_robot_eeprom_param(GlobalVariables.Eeprom_param_values[i].Parameter_id, (uint)values[i]);
        }

        /// <summary>The frames the board received since offset start, each as its message id and payload ("07 00 2A FE ...").</summary>
        static string[] Received(string port, long start)
        {
            // Each line is trimmed and split on spaces; field 3, the message id, is kept and
            // fields 4 and 5 dropped before the payload from field 6.
            return BackEnd.Board_frames(port, start)
                .Select(line => line.Trim().Split(' ')).Select(f => string.Join(" ", f.Skip(3).Take(1).Concat(f.Skip(6)))).ToArray();
        }

        /// <summary>
        /// High byte then low byte of the lowest 16 bits, in hex: 283 gives "01 1B", 70000 gives
        /// "11 70".
        /// </summary>
        static string Word(int value) => $"{(value >> 8) & 0xFF:X2} {value & 0xFF:X2}";

        /// <summary>
        /// Parameter ids are the positions of the names in the EepromParameterId enum as the
        /// Manager reports them.
        /// </summary>
        static int Id(string name) => Manager.Get_index_of_enum_value("EepromParameterId", name);

        /// <summary>
        /// A miscellaneous frame as text: id 16 followed by the type's index as one word.
        /// </summary>
        static string Misc(string name) => "16 " + Word(Manager.Get_index_of_enum_value("MiscellaneousType", name));
    }
}
