/*
 * Gives the robot control client its commands and read-outs for one kind of robot by overriding
 * the generic RobotAPI members. The command methods build a byte list, wrap it with
 * Robot_prepare_packet_to_send under an ApiMessageId and pass the result to Robot_packet_send. The
 * name methods turn this robot's enums into id-to-name dictionaries. The lawn options methods read
 * GlobalVariables.Eeprom_param_values through GlobalFunctions.Get_eeprom_value_by_id and reshape
 * the values into a display table or a LawnOptionsInfo object, so they reflect whatever values are
 * cached there when called. Starting a BIT test also writes the shared static
 * RobotAPI.Bit_test_id.
 */
using Server.Global_Variables;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Server.API
{
    public partial class RcAPI : RobotAPI
    {
        /// <summary>
        /// The parameter_id argument is not used: the base keep-alive always receives the
        /// communication_keep_alive value of MiscellaneousType.
        /// </summary>
        public override void Robot_keep_alive(int parameter_id = 0)
        {
            base.Robot_keep_alive((int)MiscellaneousType.communication_keep_alive);
        }

        /// <summary>
        /// Sends a special_information request with no byte payload. The requested type goes to
        /// Robot_prepare_packet_to_send as its fifth argument, with zeros for the other numeric
        /// arguments.
        /// </summary>
        public override void Robot_get_special_information(int type)
        {
            this.Robot_packet_send(this.Robot_prepare_packet_to_send((int)ApiMessageId.special_information, 0, 0, null, type, 0));
        }

        /// <summary>
        /// Maps a BIT test name to its numeric id through the BitNormalNumber enum. Enum.Parse is
        /// case-sensitive here and throws ArgumentException for an unknown name. A numeric string
        /// such as "7" parses even when no member has that value, and the number comes back
        /// unchanged.
        /// </summary>
        public override int Get_bit_test_id(string test_name)
        {
            return (int)Enum.Parse(typeof(BitNormalNumber), test_name);
        }

        /// <summary>
        /// Ignores the caller's parameter_id and always reads the EEPROM parameter
        /// API_EEPROM_PARAM_ID_DEBUG_MISC_BITMAP through the base implementation.
        /// </summary>
        public override void Robot_get_debug_misc_bitmap(int parameter_id = 0)
        {
            base.Robot_get_debug_misc_bitmap((int)EepromParameterId.API_EEPROM_PARAM_ID_DEBUG_MISC_BITMAP);
        }

        /// <summary>
        /// Like the getter, this override fixes the target to
        /// API_EEPROM_PARAM_ID_DEBUG_MISC_BITMAP, whatever parameter_id is given, and sends
        /// param_value through the base setter.
        /// </summary>
        public override void Robot_set_debug_misc_bitmap(uint param_value, int parameter_id = 0)
        {
            base.Robot_set_debug_misc_bitmap(param_value, (int)EepromParameterId.API_EEPROM_PARAM_ID_DEBUG_MISC_BITMAP);
        }

        /// <summary>
        /// Builds the mow_motor payload from four bytes in this order: the two bytes of time, then
        /// left_pwm, then left_direction. The right_pwm and right_direction arguments do not appear
        /// in the list that is sent.
        /// </summary>
        public override void Mow_motors_enable(short time, byte left_pwm, byte right_pwm, byte left_direction, byte right_direction)
        {
            List<byte> params_value = new List<byte> { };

            // Convert_short_value_to_byte_array sets the byte order of time. Element 0 is always
            // sent first, so the robot side must read the two bytes in that same order.
            byte[] time_data = GlobalFunctions.Convert_short_value_to_byte_array(time);
            params_value.Add(time_data[0]);
            params_value.Add(time_data[1]);
            params_value.Add(left_pwm);
            params_value.Add(left_direction);
            Robot_packet_send(this.Robot_prepare_packet_to_send((int)ApiMessageId.mow_motor, 0, 0, params_value));
        }

        /// <summary>
        /// Enum.GetValues returns members sorted by their unsigned value, so entries are added in
        /// ascending id order and each member name becomes the label for its id.
        /// </summary>
        public override Dictionary<int, string> Get_eeprom_param_names()
        {
            Dictionary<int, string> params_names = new Dictionary<int, string> { };

            foreach (EepromParameterId param in Enum.GetValues(typeof(EepromParameterId)))
            {
                // Keys are the raw ids. Two members sharing a value make Add throw
                // ArgumentException.
                params_names.Add((int)param, param.ToString());
            }

            return params_names;
        }

        /// <summary>
        /// Builds the same kind of id-to-name map as Get_eeprom_param_names, but from
        /// EepromStringId, and the same rule on shared values applies to Add.
        /// </summary>
        public override Dictionary<int, string> Get_eeprom_string_names()
        {
            Dictionary<int, string> param_names = new Dictionary<int, string> { };

            foreach (EepromStringId param in Enum.GetValues(typeof(EepromStringId)))
            {
                param_names.Add((int)param, param.ToString());
            }

            return param_names;
        }

        /// <summary>
        /// Lists every MiscellaneousType member by its integer value. Robot_keep_alive sends one of
        /// these values.
        /// </summary>
        public override Dictionary<int, string> Get_miscellaneous_names()
        {
            Dictionary<int, string> miscellaneous_names = new Dictionary<int, string> { };

            foreach (MiscellaneousType value in Enum.GetValues(typeof(MiscellaneousType)))
            {
                miscellaneous_names.Add((int)value, value.ToString());
            }

            return miscellaneous_names;
        }

        /// <summary>
        /// Sends a bit message whose payload is: [0] bit_test_type, [1] test id, [2] count of input
        /// params, then two bytes per param from index 3 onward. The default params come from the
        /// first row of GlobalVariables.Bit_input_params_table that matches both the connected
        /// robot type and the test id. params_to_change then overwrites single params by their
        /// position.
        /// </summary>
        public override void Robot_start_bit(byte bit_test_type, int test_id, Dictionary<int, string> params_to_change = null)
        {
            // The id is stored in the shared static RobotAPI.Bit_test_id before anything is sent.
            // Other code reading that field sees the most recently started test, even if building
            // the packet later throws.
            RobotAPI.Bit_test_id = test_id;

            List<byte> bit_params_to_send = new List<byte> { };

            bit_params_to_send.Add(bit_test_type);
            // Only the low byte of the id goes on the wire. For example, 300 is sent as 44, while
            // the table lookup below still compares against the full 300.
            bit_params_to_send.Add((byte)(RobotAPI.Bit_test_id));

            // The break stops the loop after the first matching row. If no row matches, the
            // payload stays at two bytes, without a count byte or any params.
            foreach (GlobalVariables.BitTestInputParam bit_input_param in GlobalVariables.Bit_input_params_table)
            {
                if (bit_input_param.robot_type == (int)Manager.Robot_info.Robot_type && bit_input_param.test_id == RobotAPI.Bit_test_id)
                {
                    // The count is cast to a byte, so it is correct only for up to 255 params. Any
                    // more would also not fit the single count byte the receiver reads.
                    bit_params_to_send.Add((byte)(bit_input_param.input_params.Count()));

                    foreach (var input_param in bit_input_param.input_params)
                    {
                        // Each param_value is cast to short and split into two bytes in the order
                        // given by Convert_short_value_to_byte_array. This is the same layout that
                        // the override loop below writes into.
                        byte[] converted_param_value = GlobalFunctions.Convert_short_value_to_byte_array((short)input_param.param_value);
                        bit_params_to_send.Add(converted_param_value[0]);
                        bit_params_to_send.Add(converted_param_value[1]);
                    }
                    break;
                }
            }

            // Overrides are applied after the defaults, so a key replaces a table value and never
            // adds a new slot. With a null or empty dictionary the defaults are sent unchanged.
            if(params_to_change != null)
            {
                foreach (KeyValuePair<int, string> param_to_change in params_to_change)
                {
                    // short.Parse throws FormatException for non-numeric text and
                    // OverflowException outside -32768 to 32767. In that case the method exits
                    // before anything is sent.
                    byte[] converted_param_value = GlobalFunctions.Convert_short_value_to_byte_array(short.Parse(param_to_change.Value));
                    // Key k is a zero-based param position: the header takes indexes 0 to 2, so
                    // param k sits at 2k+3 and 2k+4. For example, key 1 writes indexes 5 and 6,
                    // the second param. A key beyond the params loaded above, or any key when no
                    // table row matched, throws ArgumentOutOfRangeException.
                    bit_params_to_send[(param_to_change.Key * 2) + 3] = converted_param_value[0];
                    bit_params_to_send[(param_to_change.Key * 2) + 4] = converted_param_value[1];
                }
            }

            Robot_packet_send(this.Robot_prepare_packet_to_send((int)ApiMessageId.bit, 0, 0, bit_params_to_send));
        }

        /// <summary>
        /// Resolves the test name through BitNormalNumber, with the same parsing rules as
        /// Get_bit_test_id, then defers to the numeric overload. Bit_test_id is therefore set from
        /// the parsed value.
        /// </summary>
        public override void Robot_start_bit(byte bit_test_type, string test_name, Dictionary<int, string> params_to_change = null)
        {
            this.Robot_start_bit(bit_test_type, (int)Enum.Parse(typeof(BitNormalNumber), test_name), params_to_change);
        }

        public override void Drive_motors_enable(byte left_direction, byte right_direction, byte left_pwm, byte right_pwm)
        {

            // The wire order pairs each side's direction with its pwm (left_direction, left_pwm,
            // right_direction, right_pwm). This differs from the parameter order of the method, so
            // reordering either side changes what the robot receives.
            List<byte> params_value = new List<byte> { left_direction, left_pwm, right_direction, right_pwm };
            Robot_packet_send(this.Robot_prepare_packet_to_send((int)ApiMessageId.drive_motor, 0, 0, params_value));
        }

        /// <summary>
        /// Builds one row per zone: main, A, B, then subzones 1 to 4. Cells are addressed by column
        /// position, so the order of Lawn_options_table_columns must match these indexes. Cells a
        /// zone does not set, such as 3, 6 and 15 for subzones or 11 to 13 for the main zones, stay
        /// DBNull.
        /// </summary>
        public override System.Data.DataTable Get_lawn_options_table()
        {
            // The columns come from Lawn_options_table_columns in their declared order. Every
            // row[i] assignment below relies on that order.
            DataTable lawn_options_table = GlobalFunctions.Get_table_with_columns(Lawn_options_table_columns);

            DataRow row = lawn_options_table.NewRow();

            // Column 0 holds the display name from GlobalVariables.Zone_name, indexed by the Zones
            // enum value of the zone.
            row[0] = GlobalVariables.Zone_name[(int)GlobalVariables.Zones.ZONE_MAIN];
            // A main zone counts as "Active" when its stored area is nonzero. Column 2 then shows
            // the same area value, converted by Convert_area_robot_to_pc.
            row[1] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN, GlobalVariables.Eeprom_param_values) != 0 ? "Active" : "Inactive";
            row[2] = Convert_area_robot_to_pc(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN, GlobalVariables.Eeprom_param_values));
            row[3] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_TERMINATE_TYPE_ZONE_MAIN, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[4] = GlobalFunctions.Convert_distance_in_centimeters_to_string(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_DISTANCE_METER_ZONE_MAIN, GlobalVariables.Eeprom_param_values));
            // The stored mow time is shown with 100 added, so a stored 0 appears as 100 and a
            // stored 20 as 120. Any code writing this column back needs to subtract 100 again.
            row[5] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN, GlobalVariables.Eeprom_param_values) + 100;
            // The cycle interval is cast to int before conversion, so any fractional part of the
            // stored value is dropped.
            row[6] = GlobalFunctions.Convert_mow_cycle_interval_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_MAIN, GlobalVariables.Eeprom_param_values));
            row[7] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_DS_ZONE_MAIN, GlobalVariables.Eeprom_param_values) != 0 ? "Yes" : "No";
            row[8] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            // Track numbers are shown one-based: the stored value plus 1, as a string. A stored 0
            // becomes "1" and a stored 3 becomes "4". The same offset applies to the minimum in
            // column 10.
            row[9] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_ZONE_MAIN, GlobalVariables.Eeprom_param_values) + 1).ToString();
            row[10] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MIN_ZONE_MAIN, GlobalVariables.Eeprom_param_values) + 1).ToString();
            // Columns 14 (perimeter island) and 15 (edge) are flags turned into "Enable" or
            // "Disable". Subzone rows fill only column 14.
            row[14] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[15] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_ZONE_MAIN, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            // Rows.Add order sets the row order of the result: main, then A, then B, then the four
            // subzones. Rows are not found by key.
            lawn_options_table.Rows.Add(row);

            row = lawn_options_table.NewRow();

            // Zone A repeats the main-zone layout column for column, with only the ZONE_A
            // parameter ids changed.
            row[0] = GlobalVariables.Zone_name[(int)GlobalVariables.Zones.ZONE_A];
            row[1] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_A, GlobalVariables.Eeprom_param_values) != 0 ? "Active" : "Inactive";
            row[2] = Convert_area_robot_to_pc(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_A, GlobalVariables.Eeprom_param_values));
            row[3] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_TERMINATE_TYPE_ZONE_A, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[4] = GlobalFunctions.Convert_distance_in_centimeters_to_string(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_DISTANCE_METER_ZONE_A, GlobalVariables.Eeprom_param_values));
            row[5] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_A, GlobalVariables.Eeprom_param_values) + 100;
            row[6] = GlobalFunctions.Convert_mow_cycle_interval_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_A, GlobalVariables.Eeprom_param_values));
            row[7] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_DS_ZONE_A, GlobalVariables.Eeprom_param_values) != 0 ? "Yes" : "No";
            row[8] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_A, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[9] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_ZONE_A, GlobalVariables.Eeprom_param_values) + 1).ToString();
            row[10] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MIN_ZONE_A, GlobalVariables.Eeprom_param_values) + 1).ToString();
            row[14] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_A, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[15] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_ZONE_A, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            lawn_options_table.Rows.Add(row);

            row = lawn_options_table.NewRow();

            // Zone B uses the same column mapping as main and A, reading the ZONE_B ids.
            row[0] = GlobalVariables.Zone_name[(int)GlobalVariables.Zones.ZONE_B];
            row[1] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_B, GlobalVariables.Eeprom_param_values) != 0 ? "Active" : "Inactive";
            row[2] = Convert_area_robot_to_pc(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_B, GlobalVariables.Eeprom_param_values));
            row[3] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_TERMINATE_TYPE_ZONE_B, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[4] = GlobalFunctions.Convert_distance_in_centimeters_to_string(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_DISTANCE_METER_ZONE_B, GlobalVariables.Eeprom_param_values));
            row[5] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_B, GlobalVariables.Eeprom_param_values) + 100;
            row[6] = GlobalFunctions.Convert_mow_cycle_interval_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_B, GlobalVariables.Eeprom_param_values));
            row[7] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_DS_ZONE_B, GlobalVariables.Eeprom_param_values) != 0 ? "Yes" : "No";
            row[8] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_B, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[9] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_ZONE_B, GlobalVariables.Eeprom_param_values) + 1).ToString();
            row[10] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MIN_ZONE_B, GlobalVariables.Eeprom_param_values) + 1).ToString();
            row[14] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_B, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[15] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_ZONE_B, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            lawn_options_table.Rows.Add(row);


            row = lawn_options_table.NewRow();

            // The first of four subzone rows, which share one layout that differs from the main
            // zones: columns 3, 6, 7 and 15 stay empty, and columns 11 to 13 hold passage data.
            row[0] = GlobalVariables.Zone_name[(int)GlobalVariables.Zones.ZONE_MAIN_SUBZONE_1];
            // A subzone is "Active" only when both its area and its entry point distance are
            // nonzero. For example, area 50 with distance 0 shows "Inactive", while column 2 still
            // shows the converted area.
            row[1] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values) != 0 && GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values) != 0) ? "Active" : "Inactive";
            row[2] = Convert_area_robot_to_pc(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values));
            // For subzones, column 4 shows the entry point distance, where the main zones show
            // their edge distance. Both pass through Convert_distance_in_centimeters_to_string.
            row[4] = GlobalFunctions.Convert_distance_in_centimeters_to_string(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values));
            row[5] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values) + 100;
            row[8] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            // Subzone track limits come from the ..._SUBZONE_n ids rather than
            // ..._ZONE_MAIN_SUBZONE_n ids, and get the same +1 display offset as the main zones.
            row[9] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_SUBZONE_1, GlobalVariables.Eeprom_param_values) + 1).ToString();
            row[10] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MIN_SUBZONE_1, GlobalVariables.Eeprom_param_values) + 1).ToString();
            // The passage length is shown as the raw stored value, with no unit conversion.
            row[11] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_LENGTH_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values).ToString();
            // The enter marker id (column 12) and the exit marker id (column 13) are cast to int
            // and then mapped with Convert_marker_id_robot_to_pc.
            row[12] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_ID_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values));
            row[13] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_EXIT_MARKER_ID_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values));
            row[14] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            lawn_options_table.Rows.Add(row);


            row = lawn_options_table.NewRow();

            // Subzone 2 repeats the subzone 1 column mapping with its own ids.
            row[0] = GlobalVariables.Zone_name[(int)GlobalVariables.Zones.ZONE_MAIN_SUBZONE_2];
            row[1] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values) != 0 && GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values) != 0) ? "Active" : "Inactive";
            row[2] = Convert_area_robot_to_pc(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values));
            row[4] = GlobalFunctions.Convert_distance_in_centimeters_to_string(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values));
            row[5] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values) + 100;
            row[8] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[9] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_SUBZONE_2, GlobalVariables.Eeprom_param_values) + 1).ToString();
            row[10] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MIN_SUBZONE_2, GlobalVariables.Eeprom_param_values) + 1).ToString();
            row[11] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_LENGTH_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values).ToString();
            row[12] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_ID_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values));
            row[13] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_EXIT_MARKER_ID_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values));
            row[14] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            lawn_options_table.Rows.Add(row);

            row = lawn_options_table.NewRow();

            // Subzone 3 follows the same subzone layout and Active rule.
            row[0] = GlobalVariables.Zone_name[(int)GlobalVariables.Zones.ZONE_MAIN_SUBZONE_3];
            row[1] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values) != 0 && GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values) != 0) ? "Active" : "Inactive";
            row[2] = Convert_area_robot_to_pc(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values));
            row[4] = GlobalFunctions.Convert_distance_in_centimeters_to_string(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values));
            row[5] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values) + 100;
            row[8] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[9] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_SUBZONE_3, GlobalVariables.Eeprom_param_values) + 1).ToString();
            row[10] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MIN_SUBZONE_3, GlobalVariables.Eeprom_param_values) + 1).ToString();
            row[11] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_LENGTH_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values).ToString();
            row[12] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_ID_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values));
            row[13] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_EXIT_MARKER_ID_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values));
            row[14] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            lawn_options_table.Rows.Add(row);


            row = lawn_options_table.NewRow();

            // Subzone 4 is the last row added. It uses the same two-value Active rule as subzones
            // 1 to 3.
            row[0] = GlobalVariables.Zone_name[(int)GlobalVariables.Zones.ZONE_MAIN_SUBZONE_4];
            row[1] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values) != 0 && GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values) != 0) ? "Active" : "Inactive";
            row[2] = Convert_area_robot_to_pc(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values));
            row[4] = GlobalFunctions.Convert_distance_in_centimeters_to_string(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values));
            row[5] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values) + 100;
            row[8] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[9] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_SUBZONE_4, GlobalVariables.Eeprom_param_values) + 1).ToString();
            row[10] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MIN_SUBZONE_4, GlobalVariables.Eeprom_param_values) + 1).ToString();
            row[11] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_LENGTH_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values).ToString();
            row[12] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_ID_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values));
            row[13] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_EXIT_MARKER_ID_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values));
            row[14] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            lawn_options_table.Rows.Add(row);

            // The caller receives a new table on each call, so later edits to it do not change the
            // cached EEPROM values.
            return lawn_options_table;
        }

        /// <summary>
        /// Builds the schedule settings from cached EEPROM values: the program enable flag,
        /// inactive weekdays, two inactive time windows and the per-zone enable flags. Each value
        /// is read once and left as decoded, with no check of ranges or ordering.
        /// </summary>
        public override GlobalVariables.LawnOptionsInfo Get_lawn_options_info()
        {
            GlobalVariables.LawnOptionsInfo info = new GlobalVariables.LawnOptionsInfo();

            info.program_enable = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM, GlobalVariables.Eeprom_param_values) != 0 ? true : false;
            // show_program_enable depends only on how many EEPROM parameters the robot reports,
            // and is true for 509 or fewer. It does not use the stored program enable value read
            // above.
            info.show_program_enable = GlobalVariables.Number_of_eeproms_in_robot <= 509 ? true : false;

            // Inactive days are one bitmask: bit 0 is Sunday up to bit 6 for Saturday. For
            // example, a stored 65 (1 + 64) marks Sunday and Saturday inactive and the rest
            // active. Bits above 6 are not read.
            info.inactive_days[(int)GlobalVariables.Days.SUNDAY] = (GlobalFunctions.Get_eeprom_value_by_id((int)
                EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values) & 1) == 1;
            // Each weekday masks the same stored value with its own power of two. Comparing the
            // result to that power is the same as checking that the result is nonzero.
            info.inactive_days[(int)GlobalVariables.Days.MONDAY] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values) & 2) == 2;
            info.inactive_days[(int)GlobalVariables.Days.TUESDAY] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values) & 4) == 4;
            info.inactive_days[(int)GlobalVariables.Days.WEDNESDAY] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values) & 8) == 8;
            info.inactive_days[(int)GlobalVariables.Days.THURSDAY] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values) & 16) == 16;
            info.inactive_days[(int)GlobalVariables.Days.FRIDAY] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values) & 32) == 32;
            info.inactive_days[(int)GlobalVariables.Days.SATURDAY] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values) & 64) == 64;

            // The two inactive time windows each have their own enable flag, which is set when the
            // stored value is nonzero.
            info.incative_time1_enable = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_1, GlobalVariables.Eeprom_param_values) != 0 ? true : false;
            info.incative_time2_enable = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_2, GlobalVariables.Eeprom_param_values) != 0 ? true : false;

            // Stored times are minutes since midnight, passed as the minutes argument of TimeSpan.
            // For example, 90 gives 01:30 and 1439 gives 23:59. Values of 60 or more roll into
            // hours, and a value of 1440 or more yields a span of a day or longer.
            info.inactive_hour_from_1 = new TimeSpan(0, (int)GlobalFunctions.Get_eeprom_value_by_id(
                (int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_FROM, GlobalVariables.Eeprom_param_values), 0);
            info.inactive_hour_to_1 = new TimeSpan(0, (int)GlobalFunctions.Get_eeprom_value_by_id(
                (int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_TO, GlobalVariables.Eeprom_param_values), 0);
            // The second window is decoded exactly like the first. The code does not check that
            // "from" comes before "to".
            info.inactive_hour_from_2 = new TimeSpan(0, (int)GlobalFunctions.Get_eeprom_value_by_id(
                (int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_FROM, GlobalVariables.Eeprom_param_values), 0);
            info.inactive_hour_to_2 = new TimeSpan(0, (int)GlobalFunctions.Get_eeprom_value_by_id(
                (int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_TO, GlobalVariables.Eeprom_param_values), 0);

            // Each program zone is enabled when its stored flag is nonzero, and the flags are
            // indexed by the Zones enum.
            info.program_zones_enabled[(int)GlobalVariables.Zones.ZONE_MAIN] = 
                GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN, GlobalVariables.Eeprom_param_values) != 0 ? true : false;
            info.program_zones_enabled[(int)GlobalVariables.Zones.ZONE_A] =
                GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_A, GlobalVariables.Eeprom_param_values) != 0 ? true : false;
            info.program_zones_enabled[(int)GlobalVariables.Zones.ZONE_B] =
                GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_B, GlobalVariables.Eeprom_param_values) != 0 ? true : false;
            info.program_zones_enabled[(int)GlobalVariables.Zones.ZONE_MAIN_SUBZONE_1] =
                GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values) != 0 ? true : false;
            info.program_zones_enabled[(int)GlobalVariables.Zones.ZONE_MAIN_SUBZONE_2] =
                GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values) != 0 ? true : false;
            info.program_zones_enabled[(int)GlobalVariables.Zones.ZONE_MAIN_SUBZONE_3] =
                GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values) != 0 ? true : false;
            info.program_zones_enabled[(int)GlobalVariables.Zones.ZONE_MAIN_SUBZONE_4] =
                GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values) != 0 ? true : false;

            // All fields are assigned on every call. The arrays used here come from the
            // LawnOptionsInfo constructor, which must size them to cover every Days and Zones
            // index used above.
            return info;
        }
    }

}
