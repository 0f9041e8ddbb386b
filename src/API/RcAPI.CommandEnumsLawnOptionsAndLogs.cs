/*
 * Holds the numeric codes this partial RcAPI uses for API messages, A2D channels, built-in tests,
 * automatic operation, drive commands and battery log columns, and implements lawn-option saving
 * plus reading and erasing two 10-slot logs kept in EEPROM parameters. Send_lawn_options_info
 * compares each option with its cached value in GlobalVariables.Eeprom_param_values and calls
 * Update_eeprom only for values that differ. The log readers find each slot's field as a base
 * parameter ID plus the slot index, and show sentinel values (-1, 0xffff, 0xff) as unset. The
 * erase methods write those same sentinel values into all 10 slots, so each slot becomes a value
 * the readers treat as unset.
 */
using Server.Global_Variables;
using System;
using System.Data;

namespace Server.API
{
    public partial class RcAPI : RobotAPI
    {

        /// <summary>
        /// Numbering starts at 1 and each later member adds one, so telemetry is 2,
        /// eeprom_param_get is 6 and rom_memory_test is 34; inserting a member anywhere but the end
        /// shifts every later code.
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
            user_message,
            remote_control,
            special_information,
            external_data,
            eeprom_params_get,
            eeprom_default_params_get,
            eeprom_params_set,
            eeprom_params_get_1,
            robot_operation_information_get,
            rom_memory_test
        }

        /// <summary>
        /// Channels count up from humidity = 0 to robot_button_setting = 26 with no gaps, while
        /// all_parameters is pinned at 255 and lies outside that run.
        /// </summary>
        public enum A2dType
        {
            humidity,
            mainboard_temperature,
            battery_cell_1_voltage,
            battery_cell_1_2_voltage,
            battery_cell_1_3_voltage,
            battery_cell_1_4_voltage,
            battery_cell_1_5_voltage,
            battery_cell_1_6_voltage,
            battery_cell_1_7_voltage,
            battery_cell_1_8_voltage,
            front_wheel_dropoff,
            charge_voltage,
            wire_amplitude,
            mow_current,
            drive_left_current,
            drive_right_current,
            mow_temperature,
            mainboard_version,
            battery_temperature,
            system_switch_voltage,
            battery_high_current,
            battery_low_current,
            robot_button_stop_disconnect,
            drive_motor_left_version,
            drive_motor_right_version,
            front_wheel_odometer,
            robot_button_setting,
            all_parameters = 255
        };

        /// <summary>
        /// Test kinds are numbered 1 to 3, with no member for 0.
        /// </summary>
        public enum BitType
        {
            normal_test = 1,
            failure_test,
            final_test
        };

        /// <summary>
        /// The trailing hex comments stop at test_gsm_email (14); the numbering goes on unbroken,
        /// so test_ui is 15, test_gsm_http is 17 and gsm_activate is 21.
        /// </summary>
        public enum BitNormalNumber
        {
            none,
            calibrate_wire,                // 1
            calibrate_front_wheel,         // 2
            calibrate_battery_voltage,     // 3
            calibrate_tilt,                // 4
            test_drive,                    // 5
            test_mow,                      // 6
            test_front_wheel_dropoff,      // 7
            test_tilt,                     // 8
            test_humidity,                 // 9
            test_wire_on,                  // a
            test_wire_off,                 // b
            test_button,                   // c
            test_battery,                  // d
            test_gsm_email,                // e
            test_ui,
            test_bluetooth,
            test_gsm_http,
            calibration_wire_maximal_signal,
            calibration_battery_current_1,
            calibration_battery_current_2,
            gsm_activate
        };

        public enum BitFailureNumber
        {
            system,          // 0
            wire,            // 1
            front_wheel,     // 2
            mow,             // 3
            drive,           // 4
            tilt,            // 5
            battery,         // 6
            button           // 7
        };

        /// <summary>
        /// Modes run from 1 (edge) to 7 (follow wire near wire test); 0 has no member.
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
        };

        /// <summary>
        /// The order main, A, B, then main subzones 1 to 4 matches positions 0 to 6 of
        /// program_zones_enabled in Send_lawn_options_info; 255 stands outside that range, and the
        /// operation log shows a zone value of 255 as "None".
        /// </summary>
        public enum AutomaticOperationZone
        {
            automatic_operation_zone_main,		// 0
            automatic_operation_zone_a,		// 1
            automatic_operation_zone_b,		// 2
            automatic_operation_zone_main_subzone_1,	// 3
            automatic_operation_zone_main_subzone_2,	// 4
            automatic_operation_zone_main_subzone_3,	// 5
            automatic_operation_zone_main_subzone_4,	// 6
            automatic_operation_zone_current = 255
        };

        /// <summary>
        /// Commands are numbered 1 (stop) to 6 (curve).
        /// </summary>
        public enum DriveCommandIdType
        {
            drive_command_id_stop = 1,
            drive_command_id_forward,
            drive_command_id_backward,
            drive_command_id_left,
            drive_command_id_right,
            drive_command_id_curve
        };

        /// <summary>
        /// Members 0 to 6 are used directly as column positions in Get_battery_run_time_log_table,
        /// so they must follow the order of Battery_run_time_log_table_columns.
        /// </summary>
        public enum BatteryRunTimeLogColumns
        {
            index,
            date,
            day_count,
            time,
            battery_voltage,
            battery_capacity,
            operation_time_minutes
        }

        /// <summary>
        /// Each option is written only when it differs from the cached EEPROM value, so a call with
        /// nothing changed sends nothing and returns true. success starts true and is ANDed with
        /// each write result: one failed write makes the result false, but the remaining options
        /// are still compared and written.
        /// </summary>
        public override bool Send_lawn_options_info(GlobalVariables.LawnOptionsInfo lawn_options_info)
        {
            bool success = true;

            if (Convert.ToInt64(lawn_options_info.program_enable) != GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM, GlobalVariables.Eeprom_param_values, false))
            {
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM, Convert.ToUInt32(lawn_options_info.program_enable));
            }

            // Packs the seven day flags into one bit mask, with flag i setting bit i. For example,
            // if only flags 0 and 6 are set, the mask is 0x01 | 0x40 = 0x41 (65). The array needs
            // at least seven entries or indexing throws.
            int inactive_days = 0;
            inactive_days |= (lawn_options_info.inactive_days[0] ? 0x01 : 0x00);
            inactive_days |= (lawn_options_info.inactive_days[1] ? 0x02 : 0x00);
            inactive_days |= (lawn_options_info.inactive_days[2] ? 0x04 : 0x00);
            inactive_days |= (lawn_options_info.inactive_days[3] ? 0x08 : 0x00);
            inactive_days |= (lawn_options_info.inactive_days[4] ? 0x10 : 0x00);
            inactive_days |= (lawn_options_info.inactive_days[5] ? 0x20 : 0x00);
            inactive_days |= (lawn_options_info.inactive_days[6] ? 0x40 : 0x00);

            if (inactive_days != GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values, false))
            {
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, (UInt32)inactive_days);
            }

            // The two inactive-hour enable flags are saved as separate parameters from the from/to
            // times below, so turning a window off leaves its stored times unchanged.
            if (Convert.ToInt64(lawn_options_info.incative_time1_enable) != GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_1, GlobalVariables.Eeprom_param_values, false))
            {
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_1, Convert.ToUInt32(lawn_options_info.incative_time1_enable));
            }

            if (Convert.ToInt64(lawn_options_info.incative_time2_enable) != GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_2, GlobalVariables.Eeprom_param_values, false))
            {
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_2, Convert.ToUInt32(lawn_options_info.incative_time2_enable));
            }

            // Window times are stored as minutes into the day, so 08:30 becomes 510. The cached
            // value is cast to int and compared with the double TotalMinutes. Convert.ToUInt32
            // rounds a fractional minute to the nearest whole number and throws OverflowException
            // for a negative value.
            if (lawn_options_info.inactive_hour_from_1.TotalMinutes != (int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_FROM, GlobalVariables.Eeprom_param_values, false))
            {
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_FROM, Convert.ToUInt32(lawn_options_info.inactive_hour_from_1.TotalMinutes));
            }

            if (lawn_options_info.inactive_hour_to_1.TotalMinutes != (int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_TO, GlobalVariables.Eeprom_param_values, false))
            {
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_TO, Convert.ToUInt32(lawn_options_info.inactive_hour_to_1.TotalMinutes));
            }

            if (lawn_options_info.inactive_hour_from_2.TotalMinutes != (int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_FROM, GlobalVariables.Eeprom_param_values, false))
            {
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_FROM, Convert.ToUInt32(lawn_options_info.inactive_hour_from_2.TotalMinutes));
            }

            if (lawn_options_info.inactive_hour_to_2.TotalMinutes != (int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_TO, GlobalVariables.Eeprom_param_values, false))
            {
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_TO, Convert.ToUInt32(lawn_options_info.inactive_hour_to_2.TotalMinutes));
            }

            ///Programming zone ///
            if (lawn_options_info.program_zones_enabled[0] != (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN, GlobalVariables.Eeprom_param_values, false) != 0))
            {
                // Zone flags are compared as booleans: any nonzero cached value counts as enabled,
                // so a stored 2 matches true and causes no write. When a flag is written,
                // Convert.ToUInt32 turns true into 1 and false into 0.
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN, Convert.ToUInt32(lawn_options_info.program_zones_enabled[0]));
            }

            if (lawn_options_info.program_zones_enabled[1] != (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_A, GlobalVariables.Eeprom_param_values, false) != 0))
            {
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_A, Convert.ToUInt32(lawn_options_info.program_zones_enabled[1]));
            }

            if (lawn_options_info.program_zones_enabled[2] != (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_B, GlobalVariables.Eeprom_param_values, false) != 0))
            {
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_B, Convert.ToUInt32(lawn_options_info.program_zones_enabled[2]));
            }

            if (lawn_options_info.program_zones_enabled[3] != (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values, false) != 0))
            {
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_1, Convert.ToUInt32(lawn_options_info.program_zones_enabled[3]));
            }

            if (lawn_options_info.program_zones_enabled[4] != (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values, false) != 0))
            {
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_2, Convert.ToUInt32(lawn_options_info.program_zones_enabled[4]));
            }

            if (lawn_options_info.program_zones_enabled[5] != (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values, false) != 0))
            {
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_3, Convert.ToUInt32(lawn_options_info.program_zones_enabled[5]));
            }

            if (lawn_options_info.program_zones_enabled[6] != (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values, false) != 0))
            {
                success &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_4, Convert.ToUInt32(lawn_options_info.program_zones_enabled[6]));
            }

            // True only if every write attempted above succeeded; options that were skipped do not
            // affect the result.
            return success;
        }

        /// <summary>
        /// Builds one row per stop-event slot 1 to 10. Each field's ID is its *_1 parameter ID plus
        /// the slot index, so each field's ten IDs must be consecutive in EepromParameterId. The
        /// rows are then sorted and renumbered.
        /// </summary>
        public override DataTable Get_operation_events_log_table()
        {
            DataTable log_table = GlobalFunctions.Get_table_with_columns(Operation_events_log_table_columns);

            for (int index = 0; index < 10; index++)
            {
                DataRow row = log_table.NewRow();

                long stop_event_date = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DATE_1 + index, GlobalVariables.Eeprom_param_values, false);
                long stop_event_day_count = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DAY_COUNT_1 + index, GlobalVariables.Eeprom_param_values, false);
                long stop_event_time = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TIME_1 + index, GlobalVariables.Eeprom_param_values, false);
                long stop_event_number = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_NUMBER_1 + index, GlobalVariables.Eeprom_param_values, false);
                long stop_event_count = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_COUNT_1 + index, GlobalVariables.Eeprom_param_values, false);
                long operation_stop_reason = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TYPE_1 + index, GlobalVariables.Eeprom_param_values, false);
                long zone_id = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_ZONE_1 + index, GlobalVariables.Eeprom_param_values, false);

                // This is only a provisional number; after sorting, the first column is
                // overwritten with the row's sorted position.
                row[0] = index + 1;
                // A date of -1 means unset, but an unset day count becomes an empty string rather
                // than "Not Set", unlike the battery log.
                row[1] = (stop_event_date != -1) ? GlobalFunctions.Convert_date_robot_to_pc(stop_event_date) : "Not Set";
                row[2] = (stop_event_day_count != -1) ? stop_event_day_count.ToString() : "";
                // An unset time and an unset event number are both 0xffff, while the count uses
                // the one-byte sentinel 0xff; these are the values Erase_operation_log writes.
                row[3] = (stop_event_time != 0xffff) ? GlobalFunctions.Convert_time_minutes_robot_to_pc(stop_event_time).ToString() : "Not Set";
                row[4] = (stop_event_number != 0xffff) ? stop_event_number.ToString() : "Not Set";
                row[5] = (stop_event_count != 0xff) ? stop_event_count.ToString() : "Not Set";
                // Reason codes index the name array directly; a code at or beyond the array's
                // length, such as an erased slot's 0xff when the array is shorter, shows as an
                // empty string.
                row[6] = (operation_stop_reason < GlobalVariables.Operation_stop_reason_type_name.Length) ? GlobalVariables.Operation_stop_reason_type_name[operation_stop_reason] : "";
                // A zone below 255 indexes Zone_name directly; 255, which Erase_operation_log
                // writes, shows as "None".
                row[7] = (zone_id < 255) ? GlobalVariables.Zone_name[zone_id] : "None";

                log_table.Rows.Add(row);
            }

            // Column names are read from the table itself so the sort string matches whatever
            // names the column list supplies. The sort is descending on column 2 (day count) and
            // then column 3 (time), compared according to those columns' data types.
            string format1 = log_table.Columns[2].ColumnName;
            string format2 = log_table.Columns[3].ColumnName;
            DataView dv = new DataView(log_table);
            dv.Sort = format1 + " DESC" + "," + format2 + " DESC";
            // ToTable copies the rows in sorted order into a new table, which replaces log_table;
            // the unsorted original is discarded.
            log_table = dv.ToTable();

            // Renumbers from 1 in sorted order: count += 1 yields the incremented value, so the
            // first row gets 1 and the tenth gets 10, whichever EEPROM slot each came from.
            int count = 0;

            foreach (DataRow row1 in log_table.Rows)
            {
                row1[0] = count += 1;
            }

            return log_table;
        }

        /// <summary>
        /// Builds the battery run-time log from ten slots, using the same base-plus-index parameter
        /// addressing as the operation log. Rows are not sorted, so row N always shows slot N.
        /// </summary>
        public override DataTable Get_battery_run_time_log_table()
        {
            DataTable log_table = GlobalFunctions.Get_table_with_columns(Battery_run_time_log_table_columns);

            for (int index = 0; index < 10; index++)
            {
                DataRow row = log_table.NewRow();

                long date_log = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DATE_1 + index, GlobalVariables.Eeprom_param_values, false);
                long time_log = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_TIME_1 + index, GlobalVariables.Eeprom_param_values, false);
                long day_count_log = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DAY_COUNT_1 + index, GlobalVariables.Eeprom_param_values, false);
                long battery_volt_log = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_VOLT_1 + index, GlobalVariables.Eeprom_param_values, false);
                long battery_capacity_log = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_CAPACITY_1 + index, GlobalVariables.Eeprom_param_values, false);
                long operation_time_minutes_log = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_MINUTES_1 + index, GlobalVariables.Eeprom_param_values, false);

                // The BatteryRunTimeLogColumns members stand for column positions here, unlike the
                // fixed numbers used in the operation log.
                row[(int)BatteryRunTimeLogColumns.index] = index + 1;
                row[(int)BatteryRunTimeLogColumns.date] = (date_log != -1) ? GlobalFunctions.Convert_date_robot_to_pc(date_log) : "Not Set";
                // Here an unset day count (-1) shows "Not Set", not the empty string used in the
                // operation log.
                row[(int)BatteryRunTimeLogColumns.day_count] = (day_count_log != -1) ? day_count_log.ToString() : "Not Set";
                row[(int)BatteryRunTimeLogColumns.time] = (time_log != 0xffff) ? GlobalFunctions.Convert_time_minutes_robot_to_pc(time_log).ToString() : "Not Set";
                // Voltage and capacity are shown as raw stored numbers with no scaling; 0xffff
                // marks an empty slot.
                row[(int)BatteryRunTimeLogColumns.battery_voltage] = (battery_volt_log != 0xffff) ? battery_volt_log.ToString() : "Not Set";
                row[(int)BatteryRunTimeLogColumns.battery_capacity] = (battery_capacity_log != 0xffff) ? battery_capacity_log.ToString() : "Not Set";
                // The operation time in minutes goes through the same minutes conversion used for
                // the time-of-day column above.
                row[(int)BatteryRunTimeLogColumns.operation_time_minutes] = (operation_time_minutes_log != 0xffff) ? GlobalFunctions.Convert_time_minutes_robot_to_pc(operation_time_minutes_log).ToString() : "Not Set";

                log_table.Rows.Add(row);
            }
            return log_table;
        }

        /// <summary>
        /// Resets all ten operation stop-event slots to the sentinel values that
        /// Get_operation_events_log_table shows as unset. The writes come between a
        /// Robot_check_connection call with false and a second one with true. Update_eeprom results
        /// are not checked, and the method returns nothing.
        /// </summary>
        public override void Erase_operation_log()
        {
            Manager.Robot_check_connection(false, -1);

            for (int index = 0; index < 10; index++)
            {
                // Date and day count are reset to -1; time and event number to 0xffff; count, type
                // and zone to 0xff. These are the values the reader tests for, and a zone of 0xff
                // (255) reads back as "None".
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DATE_1 + index, -1L);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DAY_COUNT_1 + index, -1L);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TIME_1 + index, 0xffffL);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_NUMBER_1 + index, 0xffffL);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_COUNT_1 + index, 0xffL);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TYPE_1 + index, 0xffL);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_ZONE_1 + index, 0xffL);
            }

            Manager.Robot_check_connection(true, -1);
        }

        /// <summary>
        /// Resets all ten battery run-time slots to the sentinels that
        /// Get_battery_run_time_log_table shows as "Not Set": -1 for date and day count, and 0xffff
        /// for time, voltage, capacity and minutes. Unlike Erase_operation_log, it makes no
        /// Robot_check_connection calls around the writes, and Update_eeprom results are not
        /// checked.
        /// </summary>
        public override void Erase_battery_run_time_log()
        {
            for (int index = 0; index < 10; index++)
            {
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DATE_1 + index, -1L);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_TIME_1 + index, 0xffffL);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DAY_COUNT_1 + index, -1L);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_VOLT_1 + index, 0xffffL);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_CAPACITY_1 + index, 0xffffL);
                Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_MINUTES_1 + index, 0xffffL);
            }
        }
    }
}
