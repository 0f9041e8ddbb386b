/*
 * Holds only nested enumerations of the partial RsAPI class, which derives from RobotAPI, with no
 * methods, fields or shared state. Every member carries an explicit integer value. Reordering
 * lines therefore changes nothing, but editing a number changes what every cast to or from that
 * enum yields. InactiveDaysBitmap uses single bits and MenuPlaceIdType uses 0xFE and 0xFF, while
 * every other enum here forms an unbroken run starting at 0 or 1. Enums that start at 1 have no
 * zero member, so their default value, 0, matches no name and Enum.IsDefined reports false for it.
 */
namespace Server.API
{
    public partial class RsAPI : RobotAPI
    {
        /// <summary>
        /// Twenty-eight members run without gaps from 0 to 27. Because each number is written out,
        /// deleting a member such as the one at 11 would leave a hole instead of renumbering the
        /// later members, and a cast from 11 would then give an unnamed value.
        /// </summary>
        public enum EepromStringId
        {
            API_EEPROM_STRING_ID_MAINBOARD_VERSION_NAME = 0,
            API_EEPROM_STRING_ID_ROBOT_SERIAL_NUMBER = 1,
            API_EEPROM_STRING_ID_MAINBOARD_SERIAL_NUMBER = 2,
            API_EEPROM_STRING_ID_GSM_EMAIL_SERVER_ADDRESS = 3,
            /// <summary>
            /// The marker entries occupy 12 through 24 in the order main, A, B, then MISC_1 to
            /// MISC_10. MISC_n therefore equals 14 + n; for example, MISC_4 is 18.
            /// </summary>
            API_EEPROM_STRING_ID_GSM_EMAIL_USER_ADDRESS = 4,
            API_EEPROM_STRING_ID_GSM_EMAIL_USER_NAME = 5,
            API_EEPROM_STRING_ID_GSM_EMAIL_USER_PASSWORD = 6,
            API_EEPROM_STRING_ID_GSM_EMAIL_CLIENT_ADDRESS = 7,
            API_EEPROM_STRING_ID_GSM_GPRS_APN = 8,
            API_EEPROM_STRING_ID_GSM_GPRS_LOGIN_USER = 9,
            API_EEPROM_STRING_ID_GSM_GPRS_LOGIN_PASSWORD = 10,
            API_EEPROM_STRING_ID_DUMMY = 11,
            API_EEPROM_STRING_ID_MARKER_DS_ZONE_MAIN_MAC_ADDRESS = 12,
            API_EEPROM_STRING_ID_MARKER_DS_ZONE_A_MAC_ADDRESS = 13,
            API_EEPROM_STRING_ID_MARKER_DS_ZONE_B_MAC_ADDRESS = 14,
            API_EEPROM_STRING_ID_MARKER_MISC_1_MAC_ADDRESS = 15,
            API_EEPROM_STRING_ID_MARKER_MISC_2_MAC_ADDRESS = 16,
            API_EEPROM_STRING_ID_MARKER_MISC_3_MAC_ADDRESS = 17,
            API_EEPROM_STRING_ID_MARKER_MISC_4_MAC_ADDRESS = 18,
            API_EEPROM_STRING_ID_MARKER_MISC_5_MAC_ADDRESS = 19,
            API_EEPROM_STRING_ID_MARKER_MISC_6_MAC_ADDRESS = 20,
            API_EEPROM_STRING_ID_MARKER_MISC_7_MAC_ADDRESS = 21,
            API_EEPROM_STRING_ID_MARKER_MISC_8_MAC_ADDRESS = 22,
            API_EEPROM_STRING_ID_MARKER_MISC_9_MAC_ADDRESS = 23,
            API_EEPROM_STRING_ID_MARKER_MISC_10_MAC_ADDRESS = 24,
            /// <summary>
            /// The GSM entries sit in two separate runs, 3 to 10 and 25 to 27. Any loop over a
            /// numeric range of GSM ids has to cover both runs.
            /// </summary>
            API_EEPROM_STRING_ID_GSM_HTTP_SERVER_ADDRESS = 25,
            API_EEPROM_STRING_ID_GSM_EMAIL_PORT_NUMBER = 26,
            API_EEPROM_STRING_ID_GSM_SIM_CARD_ID = 27,
        };

        /// <summary>
        /// Zero is the named member none, so default(ExternalDataType) and any field left unset
        /// read as none.
        /// </summary>
        public enum ExternalDataType
        {
            none = 0,
            current_date_and_time = 1,
            multimeter_current = 2,
        };

        /// <summary>
        /// Each day is one bit: Monday through Saturday take bits 0 to 5, and Sunday takes bit 6
        /// (0x40) rather than bit 0. Days combine with |; for example, MONDAY | WEDNESDAY | SUNDAY
        /// = 0x01 | 0x04 | 0x40 = 0x45, and all seven days give 0x7F. The enum is not marked
        /// [Flags], so ToString on 0x45 prints "69" instead of day names, and Enum.IsDefined is
        /// false for any combination.
        /// </summary>
        public enum InactiveDaysBitmap
        {
            SUNDAY = 0x40,
            MONDAY = 0x01,
            TUESDAY = 0x02,
            WEDNESDAY = 0x04,
            THURSDAY = 0x08,
            FRIDAY = 0x10,
            SATURDAY = 0x20,
        };

        /// <summary>
        /// The fourteen members are zero-based column positions from 0 to 13, so a count taken from
        /// the highest value plus one is 14.
        /// </summary>
        public enum LawnOptionsColumns
        {
            zone_name = 0,
            active_inactive = 1,
            area = 2,
            edge_terminate = 3,
            distance = 4,
            mowing_hours = 5,
            mowing_frequency = 6,
            charge_station = 7,
            edge_near_wire = 8,
            edge_near_wire_distance = 9,
            passage_length = 10,
            enter_marker = 11,
            exit_marker = 12,
            islands = 13
        };

        /// <summary>
        /// This order differs from RobotButtonsIndex. button_go (0), button_up (2) and button_stop
        /// (4) match, but cancel is 1 here and 3 there, and down is 3 here and 1 there. A direct
        /// cast between the two enums turns button_cancel into button_down.
        /// </summary>
        public enum MenuButtonsIndex
        {
            button_go = 0,
            button_cancel = 1,
            button_up = 2,
            button_down = 3,
            button_stop = 4,
        };

        /// <summary>
        /// Values run from 1 to 3, so 0 is not a named place.
        /// </summary>
        public enum MenuPlaceId
        {
            MENU_PLACE_FIXED_ID_LCD_CALIBRATION = 1,
            MENU_PLACE_FIXED_ID_SERVICE_TEST_CHARGING_CURRENT = 2,
            MENU_PLACE_FIXED_ID_ZONES_ADD_ZONE_SUBZONE_4_ = 3,
        };

        /// <summary>
        /// Only two members exist, 254 and 255, and both fit in a byte. The default 0 and every
        /// other value have no name.
        /// </summary>
        public enum MenuPlaceIdType
        {
            fixed_id = 0xFE,
            id = 0xFF,
        }

        /// <summary>
        /// Members run from 0x01 to 0x12 (1 to 18) without gaps and have no zero entry.
        /// </summary>
        public enum MiscDebugType
        {
            wire = 0x01,
            battery_and_charge = 0x02,
            program = 0x03,
            drive = 0x04,
            mow = 0x05,
            bumper = 0x06,
            front_wheel = 0x07,
            tilt = 0x08,
            humidity = 0x09,
            ir = 0x0A,
            robot_behavior = 0x0B,
            a2d = 0x0C,
            robot_navigation = 0x0D,
            gsm = 0x0E,
            bluetooth = 0x0F,
            floater = 0x10,
            marker = 0x11,
            follow_wire = 0x12
        };

        /// <summary>
        /// The filtered readings take 1 and 2 and the unfiltered ones take 3 and 4. Each pair is
        /// ordered low, then high.
        /// </summary>
        public enum MiscellaneousBatteryCurrent
        {
            battery_low_current_filtered = 1,
            battery_high_current_filtered = 2,
            battery_low_current = 3,
            battery_high_current = 4,
        };

        public enum MiscellaneousBatteryCurrentCalibration
        {
            battery_low_current_calibration = 1,
            battery_high_current_calibration = 2,
        };

        public enum MiscellaneousBluetoothDeviceName
        {
            device_name_set = 1,
        };

        public enum MiscellaneousBluetoothFinalTest
        {
            final_test = 1
        };

        /// <summary>
        /// Every other single-member Miscellaneous enum here uses 1, but this one's only member is
        /// 0, which is also the type's default value.
        /// </summary>
        public enum MiscellaneousBluetoothRobotMacAddress
        {
            mac_address = 0,
        };

        public enum MiscellaneousBluetoothRobotMainboardNumber
        {
            robot_mainboard_number_set = 1,
        };

        public enum MiscellaneousBluetoothTest
        {
            marker_detect = 1,
            marker_mac_address = 2,
        };

        /// <summary>
        /// motor_rpm_max is 2 both here and in MiscellaneousMowConfigurationParameters. The two
        /// types do not clash, but once cast to int the two values cannot be told apart.
        /// </summary>
        public enum MiscellaneousDriveConfigurationParameters
        {
            gear_ratio = 1,
            motor_rpm_max = 2,
            wheel_type = 3,
            wheel_radius = 4
        };

        public enum MiscellaneousDsNearbyParameters
        {
            ds_ir_detect = 1,
        };

        public enum MiscellaneousEepromParameterId
        {
            eeprom_param_number = 1,
            eeprom_string_number = 2,
        };

        public enum MiscellaneousEepromParamsCheckDefault
        {
            result = 1,
        };

        /// <summary>
        /// The member name is used exactly as declared, so lookups by name must match its spelling.
        /// </summary>
        public enum MiscellaneousInactiveTimeSet
        {
            incative_time_legal = 1,
        };

        public enum MiscellaneousMainboardCurrentConsumption
        {
            mainboard_current_consumption = 1,
        };

        public enum MiscellaneousMenuPlaceIdGet
        {
            menu_place_id = 1,
        };

        public enum MiscellaneousMowConfigurationParameters
        {
            motor_type = 1,
            motor_rpm_max = 2,
            odometer_pole_number = 3,
        };

        /// <summary>
        /// Thirteen members run from 1 to 13, with no zero entry.
        /// </summary>
        public enum MiscellaneousRobotStateParameters
        {
            charge_source = 1,
            automatic_operation_during_edge = 2,
            automatic_operation_during_scan = 3,
            automatic_operation_during_ds_search = 4,
            mow_motor_active = 5,
            program_enable = 6,
            anti_theft_enable = 7,
            anti_theft_active = 8,
            system_mode = 9,
            one_time_setup_stage = 10,
            battery_capacity_percent = 11,
            program_next_depart_time = 12,
            automatic_operation_time = 13,
        };

        /// <summary>
        /// crc_result is 1 and partition_index is 2, so the numeric order is the reverse of the
        /// order the names might suggest.
        /// </summary>
        public enum MiscellaneousRomMemoryPartitionCrc
        {
            crc_result = 1,
            partition_index = 2,
        };

        /// <summary>
        /// Fifty-four members run from 1 to 54 without gaps, so default(MiscellaneousType) is an
        /// unnamed 0. The coprocessor_ entries form one block from 40 to 51, twelve values in all,
        /// and spare holds 25.
        /// </summary>
        public enum MiscellaneousType
        {
            ds_nearby = 1,
            vb_on_off = 2,
            eeprom_param_id_number = 3,
            mainboard_current_consumption = 4,
            battery_current_calibration = 5,
            mow_configuration = 6,
            drive_configuration = 7,
            anti_theft_password_reset = 8,
            bluetooth_operation_mode_set = 9,
            zone_remove = 10,
            robot_state = 11,
            anti_theft_lock_deactivate = 12,
            weekly_program = 13,
            user_message_clear = 14,
            bluetooth_mainboard_serial_number = 15,
            bluetooth_device_name = 16,
            bluetooth_test = 17,
            zones_information = 18,
            marker_information = 19,
            uart_1_rx_source_connector = 20,
            bluetooth_final_test = 21,
            battery_current = 22,
            menu_main_menu_display = 23,
            floater_state = 24,
            spare = 25,
            bluetooth_robot_device_info = 26,
            bluetooth_robot_mac_address = 27,
            communication_keep_alive = 28,
            eeprom_params_check_default = 29,
            charge_disable = 30,
            set_battery_capacity = 31,
            rom_memory_partition_crc = 32,
            menu_place_id_get = 33,
            inactive_time_set = 34,
            inactive_time_set_default = 35,
            charge_test = 36,
            bumper_fake_event = 37,
            gsm_on_off = 38,
            misc_information = 39,
            coprocessor_set_baud_rate = 40,
            coprocessor_set_settings = 41,
            coprocessor_get_settings = 42,
            coprocessor_get_version = 43,
            coprocessor_set_debug_mode = 44,
            coprocessor_set_wire_signal_type = 45,
            coprocessor_set_periodic_data_message = 46,
            coprocessor_get_debug_1 = 47,
            coprocessor_get_all_wire_data = 48,
            coprocessor_get_status = 49,
            coprocessor_get_wire_history_frequencies_table = 50,
            coprocessor_get_short_wire_data = 51,
            set_wire_signal_type_control = 52,
            get_last_operation_data = 53,
            system_economic_mode = 54
        };

        /// <summary>
        /// Seven-wide groups list main, a, b and then subzones 1 to 4, in that order: areas at 1 to
        /// 7, area maxima at 25 to 31, intensity maxima at 32 to 38 and island enables at 39 to 45.
        /// Four-wide subzone groups follow the pattern base + n. For example, exit marker ids start
        /// at 12, so subzone_3_passage_exit_marker_id is 11 + 3 = 14.
        /// </summary>
        public enum MiscellaneousZonesInformationParameters
        {
            zone_main_area = 1,
            zone_a_area = 2,
            zone_b_area = 3,
            zone_main_subzone_1_area = 4,
            zone_main_subzone_2_area = 5,
            zone_main_subzone_3_area = 6,
            zone_main_subzone_4_area = 7,
            subzone_1_passage_entrance_marker_id = 8,
            subzone_2_passage_entrance_marker_id = 9,
            subzone_3_passage_entrance_marker_id = 10,
            subzone_4_passage_entrance_marker_id = 11,
            subzone_1_passage_exit_marker_id = 12,
            subzone_2_passage_exit_marker_id = 13,
            subzone_3_passage_exit_marker_id = 14,
            subzone_4_passage_exit_marker_id = 15,
            subzone_1_passage_entrance_marker_ignore = 16,
            subzone_2_passage_entrance_marker_ignore = 17,
            subzone_3_passage_entrance_marker_ignore = 18,
            subzone_4_passage_entrance_marker_ignore = 19,
            subzone_1_passage_length = 20,
            subzone_2_passage_length = 21,
            subzone_3_passage_length = 22,
            subzone_4_passage_length = 23,
            /// <summary>
            /// zone_main_subzone_number_max at 24 sits between the passage lengths (20 to 23) and
            /// the area maxima (25 to 31).
            /// </summary>
            zone_main_subzone_number_max = 24,
            zone_main_area_max = 25,
            zone_a_area_max = 26,
            zone_b_area_max = 27,
            zone_main_subzone_1_area_max = 28,
            zone_main_subzone_2_area_max = 29,
            zone_main_subzone_3_area_max = 30,
            zone_main_subzone_4_area_max = 31,
            zone_main_intensity_max = 32,
            zone_a_intensity_max = 33,
            zone_b_intensity_max = 34,
            zone_main_subzone_1_intensity_max = 35,
            zone_main_subzone_2_intensity_max = 36,
            zone_main_subzone_3_intensity_max = 37,
            zone_main_subzone_4_intensity_max = 38,
            zone_main_perimeter_island_enable = 39,
            zone_a_perimeter_island_enable = 40,
            zone_b_perimeter_island_enable = 41,
            zone_main_subzone_1_perimeter_island_enable = 42,
            zone_main_subzone_2_perimeter_island_enable = 43,
            zone_main_subzone_3_perimeter_island_enable = 44,
            zone_main_subzone_4_perimeter_island_enable = 45,
            /// <summary>
            /// The last four members, 46 to 49, follow the per-zone groups and are not split by
            /// zone.
            /// </summary>
            program_interval_every_two_days_zone_area_max = 46,
            program_zones_intensity = 47,
            scan_in_motion_zones_performance = 48,
            scan_in_motion_zones_enable = 49,
        };

        /// <summary>
        /// Seven zero-based column positions run from 0 to 6.
        /// </summary>
        public enum OperationEventsLogColumns
        {
            index = 0,
            operation_date = 1,
            operation_time = 2,
            operation_stop_reason = 3,
            operation_count = 4,
            operation_type = 5,
            operation_zone = 6
        };

        /// <summary>
        /// Compare with MenuButtonsIndex: only go, up and stop share their values across the two
        /// enums.
        /// </summary>
        public enum RobotButtonsIndex
        {
            button_go = 0,
            button_down = 1,
            button_up = 2,
            button_cancel = 3,
            button_stop = 4,
        };

        /// <summary>
        /// normal is 0, so an unset SleepType reads as normal.
        /// </summary>
        public enum SleepType
        {
            normal = 0x00,
            deep_sleep_1 = 0x01,
            deep_sleep_2 = 0x02,
        };

        /// <summary>
        /// One hundred five members run without gaps from 0 to 104. Adding an entry anywhere but
        /// the end means renumbering every later member by hand.
        /// </summary>
        public enum TelemetryData
        {
            bumper_state = 0,
            bumper_left_reading = 1,
            bumper_right_reading = 2,
            front_wheel_dropoff_state = 3,
            front_wheel_dropoff_reading = 4,
            remote_control_buttons = 5,
            robot_buttons = 6,
            model_id = 7,
            software_version_id = 8,
            hardware_version_id = 9,
            drive_left_pwm = 10,
            drive_right_pwm = 11,
            drive_left_current = 12,
            drive_right_current = 13,
            drive_left_speed = 14,
            drive_right_speed = 15,
            drive_left_overcurrent = 16,
            drive_right_overcurrent = 17,
            mow_left_pwm = 18,
            mow_right_pwm = 19,
            mow_left_speed = 20,
            mow_right_speed = 21,
            mow_left_current = 22,
            mow_right_current = 23,
            mow_left_temperature = 24,
            mow_right_temperature = 25,
            mow_left_overcurrent = 26,
            mow_right_overcurrent = 27,
            accelerometer_x_reading = 28,
            accelerometer_y_reading = 29,
            accelerometer_z_reading = 30,
            /// <summary>
            /// This is the only capitalised member name. Enum.Parse is case-sensitive by default,
            /// so "wire_state" does not match it.
            /// </summary>
            Wire_state = 31,
            wire_left_amplitude = 32,
            wire_right_amplitude = 33,
            wire_left_gain = 34,
            /// <summary>
            /// wire_left_gain (34) and wire_gain_left (95) are separate members with different
            /// values, as are the right-side pair.
            /// </summary>
            wire_right_gain = 35,
            wire_signal_detect = 36,
            wire_left_in_out_count = 37,
            wire_right_in_out_count = 38,
            robot_heading_direction = 39,
            robot_drive_distance = 40,
            drive_left_odometer_ticks = 41,
            drive_right_odometer_ticks = 42,
            humidity_reading = 43,
            front_wheel_odometer_ticks = 44,
            handle_state = 45,
            handle_reading = 46,
            battery_capacity_max = 47,
            battery_voltage = 48,
            /// <summary>
            /// The cell voltages follow cell n = 48 + n, so cell 5 is 53.
            /// </summary>
            battery_cell_1_voltage = 49,
            battery_cell_2_voltage = 50,
            battery_cell_3_voltage = 51,
            battery_cell_4_voltage = 52,
            battery_cell_5_voltage = 53,
            battery_cell_6_voltage = 54,
            battery_cell_7_voltage = 55,
            battery_cell_8_voltage = 56,
            battery_temperature = 57,
            battery_capacity = 58,
            battery_current = 59,
            battery_state = 60,
            charge_voltage = 61,
            charge_current = 62,
            charge_pwm = 63,
            charge_stage = 64,
            charge_source = 65,
            tilt_state = 66,
            tilt_angle_vertical = 67,
            tilt_angle_horizontal = 68,
            slope_state = 69,
            system_switch_on_off = 70,
            mainboard_temperature = 71,
            ds_ir_detect_front = 72,
            ds_ir_detect_rear = 73,
            drive_left_direction = 74,
            drive_right_direction = 75,
            mow_left_direction = 76,
            mow_right_direction = 77,
            system_switch_voltage = 78,
            system_time = 79,
            wire_left_relative_amplitude = 80,
            wire_right_relative_amplitude = 81,
            mow_left_odometer_ticks = 82,
            mow_right_odometer_ticks = 83,
            battery_capacity_charge = 84,
            charge_battery_cell_voltage_balance = 85,
            software_version_test_id = 86,
            wire_left_linear_amplitude = 87,
            wire_right_linear_amplitude = 88,
            wire_left_frequency_magnitude = 89,
            wire_right_frequency_magnitude = 90,
            wire_left_double_frequency_magnitude = 91,
            wire_right_double_frequency_magnitude = 92,
            wire_left_phase_shift = 93,
            wire_right_phase_shift = 94,
            wire_gain_left = 95,
            wire_gain_right = 96,
            /// <summary>
            /// The absolute cell voltages follow cell n = 96 + n, so cell 5 is 101, which is
            /// exactly 48 above the matching entry in the earlier cell run.
            /// </summary>
            battery_cell_1_absolute_voltage = 97,
            battery_cell_2_absolute_voltage = 98,
            battery_cell_3_absolute_voltage = 99,
            battery_cell_4_absolute_voltage = 100,
            battery_cell_5_absolute_voltage = 101,
            battery_cell_6_absolute_voltage = 102,
            battery_cell_7_absolute_voltage = 103,
            battery_cell_8_absolute_voltage = 104,
        };

        /// <summary>
        /// Members run from 0x00 to 0x10 without gaps, and none is the default. Names shared with
        /// MiscDebugType carry different numbers here: wire is 0x08 here and 0x01 there, so a cast
        /// between the two enums maps to the wrong entry.
        /// </summary>
        public enum UserSpecialDisplayType
        {
            none = 0x00,
            debug = 0x01,
            battery = 0x02,
            temperature = 0x03,
            mow = 0x04,
            drive = 0x05,
            behavior = 0x06,
            charge = 0x07,
            wire = 0x08,
            bumper = 0x09,
            front_wheel = 0x0A,
            tilt = 0x0B,
            humidity = 0x0C,
            bluetooth = 0x0D,
            robot_state = 0x0E,
            marker = 0x0F,
            floater = 0x10
        };
    }
}
