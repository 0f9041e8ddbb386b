/*
 * Gives names to fixed integer codes inside the partial RcAPI class, which derives from RobotAPI.
 * The codes cover sleep modes, user-message flags and parameter slots, telemetry items,
 * operation-log columns, robot buttons, special display modes and zone parameters. Each member has
 * an explicit value, so renaming a member is harmless, but renumbering one or inserting one with a
 * taken value changes the integer that any cast of these enums produces.
 */
namespace Server.API
{
    public partial class RcAPI:RobotAPI
    {
        /// <summary>
        /// Only two modes are defined, 0 and 1, so any other integer cast to SleepType has no named
        /// member.
        /// </summary>
        public enum SleepType
        {
            normal = 0,
            deep_sleep = 1
        }

        /// <summary>
        /// Each member is a distinct bit (1, 2 and 4), so they can be combined with bitwise OR;
        /// text_message | failure_message gives 3. The enum has no Flags attribute, so ToString on
        /// a combined value such as 3 prints the number rather than the member names.
        /// </summary>
        public enum UserMessageTextMessageTypeBitmap
        {
            text_message =				0x00000001,
            failure_message =			0x00000002,
            operation_stop_reason =		0x00000004
        }

        /// <summary>
        /// The slots are numbered 0 to 3 without gaps; text_message_type holds a value built from
        /// the bitmap enum above.
        /// </summary>
        public enum UserMessageParameters
        {
            text_message_type			= 0,
            text_message_id				= 1,
            system_operation_stop_reason= 2,
            system_failure_id			= 3
        }

        /// <summary>
        /// The values run from 0 to 91 with no gaps or duplicates, which gives 92 members, so the
        /// largest member plus one equals the member count.
        /// </summary>
        public enum TelemetryData
        {
            front_wheel_dropoff_state = 0, 
            front_wheel_dropoff_reading = 1, 
            remote_control_buttons = 2, 
            robot_buttons = 3, 
            model_id = 4, 
            software_version_id = 5, 
            hardware_version_id = 6, 
            drive_left_pwm = 7, 
            drive_right_pwm = 8, 
            drive_left_current = 9, 
            drive_right_current = 10, 
            drive_left_speed = 11,
            drive_right_speed = 12,
            drive_left_overcurrent = 13,
            drive_right_overcurrent = 14,
            mow_pwm = 15,
            mow_speed = 16,
            mow_current = 17,
            mow_temperature = 18,
            mow_overcurrent = 19,
            accelerometer_x_reading = 20,
            accelerometer_y_reading = 21,
            accelerometer_z_reading = 22,
            /// <summary>
            /// Wire_state is the only member spelled with a capital letter, so string lookups by
            /// name must match that case.
            /// </summary>
            Wire_state = 23,
            wire_left_amplitude = 24,
            wire_right_amplitude = 25,
            /// <summary>
            /// wire_left_gain (26) and wire_right_gain (27) are separate members from
            /// wire_gain_left (82) and wire_gain_right (83), so the similar names must not be
            /// swapped.
            /// </summary>
            wire_left_gain = 26,
            wire_right_gain = 27,
            wire_signal_detect = 28,
            wire_left_in_out_count = 29,
            wire_right_in_out_count = 30,
            robot_heading_direction = 31,
            robot_drive_distance = 32,
            drive_left_odometer_ticks = 33,
            drive_right_odometer_ticks = 34,
            humidity_reading = 35,
            front_wheel_odometer_ticks = 36,
            battery_capacity_max = 37,
            battery_voltage = 38,
            battery_cell_1_voltage = 39,
            battery_cell_2_voltage = 40,
            battery_cell_3_voltage = 41,
            battery_cell_4_voltage = 42,
            battery_cell_5_voltage = 43,
            battery_cell_6_voltage = 44,
            battery_cell_7_voltage = 45,
            battery_cell_8_voltage = 46,
            battery_temperature = 47,
            battery_capacity = 48,
            battery_current = 49,
            battery_state = 50,
            charge_voltage = 51,
            charge_current = 52,
            charge_pwm = 53,
            charge_stage = 54,
            charge_source = 55,
            tilt_state = 56,
            tilt_angle_vertical = 57,
            tilt_angle_horizontal = 58,
            slope_state = 59,
            system_switch_on_off = 60,
            mainboard_temperature = 61,
            bumper_state = 62,
            drive_left_direction = 63,
            drive_right_direction = 64,
            mow_direction = 65,
            system_switch_voltage = 66,
            system_time = 67,
            wire_left_relative_amplitude = 68,
            wire_right_relative_amplitude = 69,
            mow_odometer_ticks = 70,
            battery_capacity_charge = 71,
            charge_battery_cell_voltage_balance = 72,
            software_version_test_id = 73,
            wire_left_linear_amplitude = 74,
            wire_right_linear_amplitude = 75,

            /// <summary>
            /// From 76 to 83 the members come in left/right pairs, with left on the even value and
            /// right on the following odd value; wire_left_phase_shift is 80 and
            /// wire_right_phase_shift is 81.
            /// </summary>
            wire_left_frequency_magnitude = 76,
            wire_right_frequency_magnitude = 77,

            wire_left_double_frequency_magnitude = 78,
            wire_right_double_frequency_magnitude = 79,

            wire_left_phase_shift = 80,
            wire_right_phase_shift = 81,

            wire_gain_left = 82,
            wire_gain_right = 83,

            /// <summary>
            /// The absolute cell voltages parallel battery_cell_N_voltage at 39 to 46, and cell N
            /// sits at 83 + N; cell 3 is 86, and the trailing comma after cell 8 is allowed by C#.
            /// </summary>
            battery_cell_1_absolute_voltage = 84,
            battery_cell_2_absolute_voltage = 85, 
            battery_cell_3_absolute_voltage = 86,
            battery_cell_4_absolute_voltage = 87,
            battery_cell_5_absolute_voltage = 88,
            battery_cell_6_absolute_voltage = 89,
            battery_cell_7_absolute_voltage = 90,
            battery_cell_8_absolute_voltage = 91,
        }
  
        /// <summary>
        /// The eight columns are numbered 0 to 7 in order, starting with index.
        /// </summary>
        public enum OperationEventsLogColumns
        {
            index = 0,
            operation_date = 1, 
            operation_day_count = 2,
            operation_time = 3, 
            operation_stop_reason = 4,
            operation_count = 5, 
            operation_type = 6,
            operation_zone = 7
        }

        /// <summary>
        /// The six buttons are numbered 0 to 5.
        /// </summary>
        public enum RobotButtonsIndex
        {
            button_ok = 0,
            button_edge_left = 1,
            button_scan_right = 2,
            button_stop_cancel = 3,
            button_settings = 4,
            button_home = 5
        }

        /// <summary>
        /// none is 0, which makes it the default value of the enum type, so an unset
        /// UserSpecialDisplayType field reads as none.
        /// </summary>
        public enum UserSpecialDisplayType
        {
            none = 0,
            debug = 1,
            battery = 2,
            temperature = 3,
            mow = 4,
            drive = 5,
            behavior = 6,
            charge = 7,
            wire = 8,
            bumper = 9,
            front_wheel = 10,
            tilt = 11,
            humidity = 12,
            bluetooth = 13,
            robot_state = 14,
            marker = 15
        }

        /// <summary>
        /// Numbering starts at 1, so default(MiscellaneousZonesInformationParameters), which is 0,
        /// has no named member. For subzone n the values follow fixed offsets: area 3 + n, entrance
        /// marker id 7 + n, exit marker id 11 + n, marker ignore 15 + n, passage length 19 + n,
        /// area max 27 + n, intensity max 34 + n and perimeter island enable 41 + n. For subzone 2
        /// that gives an entrance marker id of 9 and a passage length of 21.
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
            /// The subzone count limit sits at 24, between the passage lengths and the area maxima,
            /// and is not part of the per-subzone offset pattern.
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
            /// The last four parameters, 46 to 49, cover programs and scan-in-motion settings
            /// rather than a single zone.
            /// </summary>
            program_interval_every_two_days_zone_area_max = 46,
            program_zones_intensity = 47,
            scan_in_motion_zones_performance = 48,
            scan_in_motion_zones_enable = 49
        }
    }
}
