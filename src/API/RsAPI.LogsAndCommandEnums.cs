/*
 * Reads the robot's two ten-slot history logs (operation stop events and battery run times) from
 * the cached eeprom values in GlobalVariables.Eeprom_param_values and turns them into DataTables.
 * It clears those logs by writing sentinel values through Update_eeprom. It also declares the
 * numeric enums for A2D channels, API message ids, automatic operation modes and zones, log
 * columns, BIT tests and drive commands. For each field, slot i is read at that field's first
 * parameter id plus i, so the ids for one field must be consecutive. The sentinels that each erase
 * method writes (-1, 65535, 255) are exactly the values the readers show as "Not Set", so the two
 * sides must change together.
 */
using Server.Global_Variables;
using System;
using System.Data;

namespace Server.API
{
    public partial class RsAPI : RobotAPI
    {
        private static readonly object lockObj = new object();


        // Operation log contains 10 blocks, each block contains 6 eeprom parameters
        public override DataTable Get_operation_events_log_table()
        {
            try
            {
                // The rows are filled by position, so Operation_events_log_table_columns must
                // provide at least seven columns in the order used below.
                DataTable table = GlobalFunctions.Get_table_with_columns(Operation_events_log_table_columns);

                // Each of the ten slots becomes one row.
                for (int i = 0; i < 10; i++)
                {
                    DataRow row = table.NewRow();
                    // Each field's slot is found by adding i to that field's slot-1 id. For
                    // example, the date of slot 4 (i = 3) is read from STOP_EVENT_DATE_1 + 3.
                    long stop_event_date =                GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DATE_1 + i, GlobalVariables.Eeprom_param_values, false);                 
                    long stop_event_time =                GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TIME_1 + i, GlobalVariables.Eeprom_param_values, false);
                    long stop_event_number =              GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_NUMBER_1 + i, GlobalVariables.Eeprom_param_values, false);
                    long operation_time =                 GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_COUNT_1 + i, GlobalVariables.Eeprom_param_values, false);
                    long stop_reason_type =               GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TYPE_1 + i, GlobalVariables.Eeprom_param_values, false);
                    long zone_subzone_id =                GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_ZONE_1 + i, GlobalVariables.Eeprom_param_values, false);

                    // This is a provisional slot number, because the rows are renumbered after
                    // sorting.
                    row[0] = i + 1;
                    // -1 is the value Erase_operation_log writes for the date, so an erased slot
                    // shows "Not Set" and is not converted.
                    row[1] = stop_event_date != -1 ? GlobalFunctions.Convert_date_robot_to_pc(stop_event_date) : "Not Set"; //Date
                    row[2] = stop_event_time != 65535 ? GlobalFunctions.Convert_time_minutes_robot_to_pc(stop_event_time).ToString() : "Not Set"; //Time
                    row[3] = stop_event_number != 65535 ? stop_event_number.ToString() : "Not Set"; //Battery
                    // The count field uses 255 rather than 65535 as its empty marker, which
                    // matches what Erase_operation_log writes for it.
                    row[4] = operation_time != 255 ? operation_time.ToString() : "Not Set"; //Cutting time
                    // Any reason value at or beyond the length of the name array, including the
                    // erased value 255, leaves the cell empty.
                    row[5] = stop_reason_type < Operation_stop_reason_type_name.Length ? Operation_stop_reason_type_name[stop_reason_type] : ""; //Stop reason
                    // Ids below 255 index Zone_name directly. The erased value 255 shows as
                    // "None".
                    row[6] = zone_subzone_id < 255 ? GlobalVariables.Zone_name[zone_subzone_id] : "None"; // Zone
                    table.Rows.Add(row);
                }

                // The sort is date descending, then time descending. ToTable copies the rows in
                // view order, so the returned table carries that order itself and does not depend
                // on the view.
                var dataView = new DataView(table);
                var column_struct1 = table.Columns[1].ColumnName;
                var column_struct2 = table.Columns[2].ColumnName;
                dataView.Sort = column_struct1 + " DESC," + column_struct2 + " DESC";
                table = dataView.ToTable();

                // After sorting, the index column is rewritten 1 to 10 in display order, so it no
                // longer matches the eeprom slot.
                int counter = 0;

                foreach (DataRow row in table.Rows)
                {
                    row[0] = ++counter;
                }

                return table;
            }
            catch (Exception ex)
            {
                // Any failure is reported through Manager.Catch_exception and the caller receives
                // null instead of a table, so callers must handle null.
                Manager.Catch_exception(ex, "Get_operation_events_log_table");
                return null;
            }
        }


        // Battery run time log contains 10 blocks, each block contains 5 eeprom parameters
        public override DataTable Get_battery_run_time_log_table()
        {
            // Unlike the operation log, this method has no try/catch, so conversion or lookup
            // failures reach the caller.
            DataTable table = GlobalFunctions.Get_table_with_columns(Battery_run_time_log_table_columns);

            // Ten slots are read, each made of five fields at consecutive ids starting from that
            // field's slot-1 id.
            for (int i = 0; i < 10; i++)
            {
                DataRow row = table.NewRow();

                long battery_date           = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DATE_1 + i, GlobalVariables.Eeprom_param_values, false);
                long battery_time           = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_TIME_1 + i, GlobalVariables.Eeprom_param_values, false);
                long battery_voltage        = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_VOLT_1 + i, GlobalVariables.Eeprom_param_values, false);
                long battery_capacity       = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_CAPACITY_1 + i, GlobalVariables.Eeprom_param_values, false);
                long operation_time_minutes = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_MINUTES_1 + i, GlobalVariables.Eeprom_param_values, false);

                row[0] = i + 1;
                row[1] = battery_date != -1           ? GlobalFunctions.Convert_date_robot_to_pc(battery_date) : "Not Set"; //Date
                // Here the converted time goes into the cell without ToString, so the cell's
                // stored type depends on the column type.
                row[2] = battery_time != 65535        ? GlobalFunctions.Convert_time_minutes_robot_to_pc(battery_time) : "Not Set"; //Time
                row[3] = battery_voltage != 65535     ? battery_voltage.ToString() : "Not Set"; //Battery
                row[4] = battery_capacity != 65535    ? battery_capacity.ToString() : "Not Set"; //Capacity
                // The operation time is converted with the same minutes conversion used for the
                // clock time in the cell above.
                row[5] = operation_time_minutes != 65535 ? GlobalFunctions.Convert_time_minutes_robot_to_pc(operation_time_minutes) : "Not Set"; //Operation time
                table.Rows.Add(row);
            }

            // No sort is applied, so rows stay in eeprom slot order and index equals slot + 1.
            return table;
        }


        /// <summary>
        /// The loop writes 60 parameters (six per slot). Each value is the sentinel that
        /// Get_operation_events_log_table treats as unset, so after this every row reads "Not Set",
        /// an empty reason and zone "None".
        /// </summary>
        public override void Erase_operation_log()
        {
            for (int i = 0; i < 10; i++)
            {
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DATE_1 + i, -1);                 
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TIME_1 + i, 65535);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_NUMBER_1 + i, 65535);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_COUNT_1 + i, 255);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TYPE_1 + i, 255);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_ZONE_1 + i, 255);
            }
        }


        /// <summary>
        /// The loop writes 50 parameters (five per slot). Date gets -1 and every other field gets
        /// 65535, which are the values Get_battery_run_time_log_table shows as "Not Set".
        /// </summary>
        public override void Erase_battery_run_time_log()
        {
            for (int i = 0; i < 10; i++)
            {
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DATE_1 + i, -1);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_TIME_1 + i, 65535);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_VOLT_1 + i, 65535);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_CAPACITY_1 + i, 65535);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_MINUTES_1 + i, 65535);
            }
        }


        /// <summary>
        /// The channel numbers run 0 to 29 with explicit values. 255 stands outside that range to
        /// select all parameters at once.
        /// </summary>
        public enum A2dType
        {
            humidity = 0,
            mainboard_temperature = 1,

            battery_cell_1_voltage = 2,
            battery_cell_1_2_voltage = 3,
            battery_cell_1_3_voltage = 4,
            battery_cell_1_4_voltage = 5,
            battery_cell_1_5_voltage = 6,
            battery_cell_1_6_voltage = 7,
            battery_cell_1_7_voltage = 8,
            battery_cell_1_8_voltage = 9,

            handle_state = 10,
            bumper_left = 11,
            bumper_right = 12,
            front_wheel_dropoff = 13,

            charge_voltage = 14,
            wire_amplitude = 15,

            mow_left_current = 16,
            drive_left_current = 17,
            drive_right_current = 18,
            mow_right_current = 19,
            mow_right_temperature = 20,
            mow_left_temperature = 21,
            mainboard_version = 22,
            battery_temperature = 23,
            system_switch_voltage = 24,
            multiplexer_4 = 25,
            multiplexer_5 = 26,
            battery_high_current = 27,
            front_wheel_odometer = 28,
            battery_low_current = 29,


            all_parameters = 255
        }

        /// <summary>
        /// Only a2d is given a value, so the rest count up from it: telemetry is 2, and so on to
        /// rom_memory_test at 34. Inserting or reordering a member shifts every later id.
        /// </summary>
        public enum ApiMessageId
        {
            a2d = 1,
            telemetry,
            bit,
            acknowledge,
            dummy,
            eeprom_param_get,
            eeprom_param_set,
            factory_default,
            eeprom_string_get,
            menu_place_set,
            fake_button_press,
            eeprom_param_get_default,
            final_test_enable,
            reset,
            robot_configuration,
            sleep,
            charge_prepare,
            charge_exit,
            mow_motor,
            drive_navigation,
            automatic_operation,
            miscellaneous,
            eeprom_string_set,
            drive_motor,
            eeprom_params_get,
            remote_control,
            user_message,
            special_information,
            external_data,
            eeprom_default_params_get,
            eeprom_params_set,
            eeprom_params_get_1,
            robot_operation_information_get,
            rom_memory_test
        }

        /// <summary>
        /// The modes are numbered from 1: edge is 1, scan is 2, through follow_wire_near_wire_test
        /// at 7.
        /// </summary>
        public enum AutomaticOperationMode
        {
            automatic_operation_edge = 1,
            automatic_operation_scan,
            automatic_operation_go_to_base,
            automatic_operation_learn_subzone_entry_point,
            automatic_operation_learn_zone_edge_distance,
            automatic_operation_edge_terminate_test,
            automatic_operation_follow_wire_near_wire_test
        }

        /// <summary>
        /// Main is 0, zones a and b are 1 and 2, and the main subzones are 3 to 6. 255 selects the
        /// current zone, the same value the operation log treats as no zone.
        /// </summary>
        public enum AutomaticOperationZone
        {
            automatic_operation_zone_main = 0,
            automatic_operation_zone_a = 1,
            automatic_operation_zone_b = 2,
            automatic_operation_zone_main_subzone_1 = 3,
            automatic_operation_zone_main_subzone_2 = 4,
            automatic_operation_zone_main_subzone_3 = 5,
            automatic_operation_zone_main_subzone_4 = 6,
            automatic_operation_zone_current = 255
        }

        /// <summary>
        /// The members match the cell positions 0 to 5 filled by Get_battery_run_time_log_table, so
        /// any change to the column order must be made in both places.
        /// </summary>
        public enum BatteryRunTimeLogColumns
        {
            index = 0,
            date,
            time,
            battery_voltage,
            battery_capacity,
            operation_time_minutes
        }

        /// <summary>
        /// The failure numbers are implicit, running from system at 0 to battery at 7.
        /// </summary>
        public enum BitFailureNumber
        {
            system = 0,
            wire,
            front_wheel,
            bumper,
            mow,
            drive,
            tilt,
            battery
        }

        /// <summary>
        /// The test numbers are implicit from none at 0. For example, test_drive is 6,
        /// test_gsm_http is 19 and gsm_activate is 25. Inserting a member renumbers everything
        /// after it.
        /// </summary>
        public enum BitNormalNumber
        {
            none = 0,
            calibrate_wire,
            calibrate_front_wheel,
            calibrate_bumper,
            calibrate_battery_voltage,
            calibrate_tilt,
            test_drive,
            test_mow,
            test_bumper,
            test_front_wheel_dropoff,
            test_tilt,
            test_humidity,
            test_ir,
            test_wire_on,
            test_wire_off,
            test_button,
            test_battery,
            test_gsm_email,
            test_ui,
            test_gsm_http,
            calibration_wire_maximal_signal,
            test_bluetooth,
            calibration_battery_current_1,
            calibration_battery_current_2,
            test_floater,
            gsm_activate
        }

        /// <summary>
        /// The values are normal_test 1, failure_test 2 and final_test 3.
        /// </summary>
        public enum BitType
        {
            normal_test = 1,
            failure_test,
            final_test
        }

        /// <summary>
        /// The commands are numbered from stop at 1 to curve at 6.
        /// </summary>
        public enum DriveCommandIdType
        {
            drive_command_id_stop = 1,
            drive_command_id_forward,
            drive_command_id_backward,
            drive_command_id_left,
            drive_command_id_right,
            drive_command_id_curve
        }
    }
}
