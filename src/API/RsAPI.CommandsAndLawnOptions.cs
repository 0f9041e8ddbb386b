/*
 * Builds and sends robot commands for self-tests, motor runs, keep-alive and the debug bitmap, and
 * converts the lawn schedule and per-zone settings between caller objects and the cached EEPROM
 * values. Each command payload is built as a byte list, wrapped by Robot_prepare_packet_to_send
 * and sent with Robot_packet_send. Every lawn read goes through
 * GlobalFunctions.Get_eeprom_value_by_id over GlobalVariables.Eeprom_param_values, and every write
 * goes through Update_eeprom. Shared state includes Bit_test_id, the connected robot type in
 * Manager.Robot_info, GlobalVariables.Bit_input_params_table and Number_of_eeproms_in_robot.
 * Because the getters and the change checks in Send_lawn_options_info read the same cache, it
 * needs to hold the robot's values before any of them is called; a stale cache gives a stale table
 * and can skip or repeat writes.
 */
using Server.Global_Variables;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Server.API
{
    public partial class RsAPI : RobotAPI
    {
        /// <summary>
        /// The given parameter is ignored; the keep-alive always uses the communication_keep_alive
        /// id.
        /// </summary>
        public override void Robot_keep_alive(int parameter_id = 0)
        {
            // The base class does the sending. Passing the cast enum here means no caller can pick
            // a different miscellaneous id through this override.
            base.Robot_keep_alive((int)MiscellaneousType.communication_keep_alive);
        }

        /// <summary>
        /// Builds a self-test start packet: test type, test id, then the parameter count and two
        /// bytes per parameter for the current robot type, with caller overrides applied by
        /// parameter index.
        /// </summary>
        public override void Robot_start_bit(byte bit_test_type, int test_id, Dictionary<int, string> params_to_change = null)
        {
            // Bit_test_id is set before the packet is built, so it holds the new id even if
            // building or sending throws.
            Bit_test_id = test_id;

            // Bytes are appended in wire order. Their positions matter, because the override loop
            // below writes into fixed indexes of this same list.
            List<byte> start_bit_bytes = new List<byte>();

            // Byte 0 is the test type, copied as given.
            start_bit_bytes.Add(bit_test_type);
            // The test id is truncated to one byte in the packet, while Bit_test_id keeps the full
            // int.
            start_bit_bytes.Add((byte)test_id);

            // Only the first entry that matches both the connected robot type and the test id adds
            // parameters; the break stops any later duplicate from appending a second block.
            foreach (var bit_input_param in GlobalVariables.Bit_input_params_table)
            {
                // The robot type is read from Manager.Robot_info on each call, so the same test id
                // can yield a different default block, or none, depending on which robot is
                // connected.
                if (bit_input_param.robot_type == (int)Manager.Robot_info.Robot_type)
                {
                    // Entries for other test ids are skipped. If no entry matches, the payload
                    // stays at two bytes, with no count and no values.
                    if (bit_input_param.test_id == test_id)
                    {
                        // The count is cast to a byte, so more than 255 parameters would wrap and
                        // no longer match the number of value pairs that follow.
                        start_bit_bytes.Add((byte)(bit_input_param.input_params.Count()));

                        // Values are packed in table order, and that order sets the parameter
                        // index k that callers use as the key in params_to_change.
                        foreach (var input_param in bit_input_param.input_params)
                        {
                            // Each value is cast to short before packing, so a value outside the
                            // short range wraps instead of failing.
                            byte[] value_bytes = GlobalFunctions.Convert_short_value_to_byte_array((short)input_param.param_value);
                            // The two bytes are appended in the order
                            // Convert_short_value_to_byte_array returns them. The override loop
                            // uses the same helper, so an override keeps the same byte order as a
                            // default.
                            start_bit_bytes.Add(value_bytes[0]);
                            start_bit_bytes.Add(value_bytes[1]);
                        }
                        // Leaving the loop here also skips the rest of the table, so the cost of a
                        // lookup depends on where the matching entry sits.
                        break;
                    }
                }
            }

            // Overrides are written after the default values are laid out, so they replace
            // defaults in place rather than adding new bytes. A key past the last default
            // parameter falls outside the list.
            if (params_to_change != null)
            {
                // Each key writes its own pair of positions, so the iteration order of the
                // dictionary does not change the result.
                foreach (KeyValuePair<int, string> pair in params_to_change)
                {
                    // short.Parse throws on text that is not a whole number in the short range,
                    // before anything is sent, so one bad override stops the whole test start.
                    byte[] value_bytes = GlobalFunctions.Convert_short_value_to_byte_array((short.Parse(pair.Value)));
                    // Each input parameter takes two bytes after a three-byte header of test type,
                    // test id and parameter count, so parameter index k lands at bytes 2k+3 and
                    // 2k+4. Example: k = 0 writes bytes 3 and 4, k = 2 writes bytes 7 and 8. This
                    // only lines up when a matching table entry added the count byte; without one
                    // the list holds two bytes and the write throws ArgumentOutOfRangeException.
                    start_bit_bytes[pair.Key * 2 + 3] = value_bytes[0];
                    start_bit_bytes[pair.Key * 2 + 4] = value_bytes[1];
                }                
            }

            // The finished list goes out under the bit message id. The remaining arguments are
            // zero, the same as in the motor commands below.
            Robot_packet_send(Robot_prepare_packet_to_send((int)ApiMessageId.bit, 0, 0, start_bit_bytes, 0, 0));
        }

        /// <summary>
        /// Enum.Parse throws ArgumentException when test_name is not a BitNormalNumber member; the
        /// match is case-sensitive.
        /// </summary>
        public override void Robot_start_bit(byte bit_test_type, string test_name, Dictionary<int, string> params_to_change = null)
        {
            // The name is turned into its id and passed to the int overload, so Bit_test_id and
            // the packet layout follow that overload exactly.
            Robot_start_bit(bit_test_type, (int)Enum.Parse(typeof(BitNormalNumber), test_name), params_to_change);
        }

        /// <summary>
        /// Only resolves the id and sends nothing. Enum.Parse also accepts a numeric string and
        /// returns that number even when no BitNormalNumber member has it.
        /// </summary>
        public override int Get_bit_test_id(string test_name)
        {
            return (int)Enum.Parse(typeof(BitNormalNumber), test_name);
        }

        /// <summary>
        /// The given parameter id is ignored and the debug misc bitmap id is always used.
        /// </summary>
        public override void Robot_get_debug_misc_bitmap(int parameter_id = 0)
        {
            // The base method does the request. The override only fixes which EEPROM id is asked
            // for.
            base.Robot_get_debug_misc_bitmap((int)EepromParameterId.API_EEPROM_PARAM_ID_DEBUG_MISC_BITMAP);
        }

        /// <summary>
        /// Only the value is passed on; the parameter id is always forced to the debug misc bitmap
        /// id.
        /// </summary>
        public override void Robot_set_debug_misc_bitmap(uint param_value, int parameter_id = 0)
        {
            // The value reaches the base method unchanged. Only the id is replaced.
            base.Robot_set_debug_misc_bitmap(param_value, (int)EepromParameterId.API_EEPROM_PARAM_ID_DEBUG_MISC_BITMAP);
        }

        /// <summary>
        /// Payload is six bytes: run time as two bytes, then left PWM, right PWM, left direction,
        /// right direction.
        /// </summary>
        public override void Mow_motors_enable(short time, byte left_pwm, byte right_pwm, byte left_direction, byte right_direction)
        {
            // The list holds the six payload bytes in the order the robot reads them.
            List<byte> mow_motor_request = new List<byte>();

            // The run time is split with the same short-to-bytes helper used for self-test
            // parameters, so both use one byte order.
            byte[] time_byte = GlobalFunctions.Convert_short_value_to_byte_array(time);

            // The two time bytes come first, followed by the four motor bytes added in the lines
            // below.
            mow_motor_request.Add(time_byte[0]);
            mow_motor_request.Add(time_byte[1]);
            mow_motor_request.Add(left_pwm);
            mow_motor_request.Add(right_pwm);
            mow_motor_request.Add(left_direction);
            mow_motor_request.Add(right_direction);

            // Sent under the mow_motor message id, with the same zero arguments as the other
            // commands in this class.
            Robot_packet_send(Robot_prepare_packet_to_send((int)ApiMessageId.mow_motor, 0, 0, mow_motor_request, 0, 0));
        }

        /// <summary>
        /// Payload is ordered per side, left direction and PWM, then right direction and PWM, which
        /// differs from the mow motor layout.
        /// </summary>
        public override void Drive_motors_enable(byte left_direction, byte right_direction, byte left_pwm, byte right_pwm)
        {
            // The order inside the initializer is the wire order. Swapping entries here changes
            // what the robot reads as direction and what it reads as PWM.
            List<byte> drive_motor_request = new List<byte>
            {
                left_direction,
                left_pwm,
                right_direction,
                right_pwm
            };

            // Sent under the drive_motor message id. Unlike the mow command, it carries no run
            // time.
            Robot_packet_send(Robot_prepare_packet_to_send((int)ApiMessageId.drive_motor, 0, 0, drive_motor_request, 0, 0));
        }

        /// <summary>
        /// Enum.GetValues lists the members sorted by their underlying value, so entries are added
        /// in ascending id order. Each key is the numeric id and each value is the member name as
        /// written in the enum.
        /// </summary>
        public override Dictionary<int, string> Get_eeprom_param_names()
        {
            Dictionary<int, string> dictionary = new Dictionary<int, string>();
            foreach ( EepromParameterId parameter_id in Enum.GetValues(typeof(EepromParameterId)))
            {
                // Keys are the parameter ids. Two members sharing a value would make Add throw on
                // the duplicate key.
                dictionary.Add((int)parameter_id, parameter_id.ToString());
            }
            return dictionary;
        }

        /// <summary>
        /// Same mapping for string ids. As with parameter ids, two members sharing a value would
        /// make Add throw.
        /// </summary>
        public override Dictionary<int, string> Get_eeprom_string_names()
        {
            Dictionary<int, string> dictionary = new Dictionary<int, string>();
            foreach (EepromStringId string_id in Enum.GetValues(typeof(EepromStringId)))
            {
                dictionary.Add((int)string_id, string_id.ToString());
            }
            return dictionary;
        }

        /// <summary>
        /// Same mapping for miscellaneous types, which include the keep-alive id used above.
        /// </summary>
        public override Dictionary<int, string> Get_miscellaneous_names()
        { 
            Dictionary<int, string> dictionary = new Dictionary<int, string>();
            foreach (MiscellaneousType miscellaneous_id in Enum.GetValues(typeof(MiscellaneousType)))
            {
                dictionary.Add((int)miscellaneous_id, miscellaneous_id.ToString());
            }
            return dictionary;
        }

        /// <summary>
        /// Writes only the settings whose value differs from the cached EEPROM values, so unchanged
        /// fields cause no traffic. Returns false if any write fails, but keeps trying the
        /// remaining fields after a failure.
        /// </summary>
        public override bool Send_lawn_options_info(GlobalVariables.LawnOptionsInfo lawn_options_info)
        {
            // Starts true and is combined with &=. The & form still evaluates Update_eeprom on the
            // right, so a failure never skips later writes; it only makes the final result false.
            bool response = true;

            // Convert.ToInt64 turns the flag into 0 or 1 before comparing. Unlike the zone flags
            // below, a stored 2 differs from 1 here, so a true flag rewrites it to 1.
            if (Convert.ToInt64(lawn_options_info.program_enable) != GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM, GlobalVariables.Eeprom_param_values))
            {
                // Convert.ToUInt32 writes true as 1 and false as 0.
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM, Convert.ToUInt32(lawn_options_info.program_enable));
            }

            // Each day index 0 to 6, starting at Sunday, sets that day's bit. Example: Sunday and
            // Saturday checked gives the Sunday bit OR the Saturday bit, with all other bits
            // clear.
            int inactive_days = 0;

            // Indexes 0 to 6 are read directly, so inactive_days needs at least seven entries or
            // this throws IndexOutOfRangeException before anything below is written, although any
            // write above has already gone out.
            inactive_days |= lawn_options_info.inactive_days[0] ? (int)InactiveDaysBitmap.SUNDAY : 0;
            inactive_days |= lawn_options_info.inactive_days[1] ? (int)InactiveDaysBitmap.MONDAY : 0;
            inactive_days |= lawn_options_info.inactive_days[2] ? (int)InactiveDaysBitmap.TUESDAY : 0;
            inactive_days |= lawn_options_info.inactive_days[3] ? (int)InactiveDaysBitmap.WEDNESDAY : 0;
            inactive_days |= lawn_options_info.inactive_days[4] ? (int)InactiveDaysBitmap.THURSDAY : 0;
            inactive_days |= lawn_options_info.inactive_days[5] ? (int)InactiveDaysBitmap.FRIDAY : 0;
            inactive_days |= lawn_options_info.inactive_days[6] ? (int)InactiveDaysBitmap.SATURDAY : 0;

            // The whole bitmap is compared and written as one value, so any bits outside the seven
            // days that are stored now are cleared by this write.
            if (inactive_days != GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values))
            {
                // The bitmap holds only day bits, so the cast to uint does not change its value.
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, (uint)inactive_days);
            }

            // Compared as 0 or 1, the same as program_enable, so any stored value other than 0 or
            // 1 is rewritten.
            if (Convert.ToInt64(lawn_options_info.incative_time1_enable) != GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_1, GlobalVariables.Eeprom_param_values))
            {
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_1, Convert.ToUInt32(lawn_options_info.incative_time1_enable));
            }

            // Same 0 or 1 rule for the second inactive window.
            if (Convert.ToInt64(lawn_options_info.incative_time2_enable) != GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_2, GlobalVariables.Eeprom_param_values))
            {
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_2, Convert.ToUInt32(lawn_options_info.incative_time2_enable));
            }

            // Times are stored as minutes since midnight. Example: 07:30 is stored as 450. The
            // cast truncates, so seconds in the TimeSpan are dropped on write yet make the
            // comparison unequal, which writes again.
            if (lawn_options_info.inactive_hour_from_1.TotalMinutes != (int)GlobalFunctions.Get_eeprom_value_by_id( (int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_FROM, GlobalVariables.Eeprom_param_values))
            {
                // Convert.ToUInt32 on a double rounds to the nearest whole number, with ties going
                // to the even one. Example: 450.75 minutes writes 451, and 450.5 writes 450. A
                // negative TimeSpan throws OverflowException here, after any earlier writes have
                // already gone out.
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_FROM, Convert.ToUInt32(lawn_options_info.inactive_hour_from_1.TotalMinutes));
            }

            if (lawn_options_info.inactive_hour_to_1.TotalMinutes != (int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_TO, GlobalVariables.Eeprom_param_values))
            {
                // Same minute conversion and rounding for the end of window 1.
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_TO, Convert.ToUInt32(lawn_options_info.inactive_hour_to_1.TotalMinutes));
            }

            if (lawn_options_info.inactive_hour_from_2.TotalMinutes != (int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_FROM, GlobalVariables.Eeprom_param_values))
            {
                // Window 2 start, with the same conversion.
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_FROM, Convert.ToUInt32(lawn_options_info.inactive_hour_from_2.TotalMinutes));
            }

            // Window 2 end, with the same conversion.
            if (lawn_options_info.inactive_hour_to_2.TotalMinutes != (int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_TO, GlobalVariables.Eeprom_param_values))
            {
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_TO, Convert.ToUInt32(lawn_options_info.inactive_hour_to_2.TotalMinutes));
            }

            // Stored zone flags are treated as true when nonzero, so a stored 2 counts as enabled
            // and is not rewritten to 1.
            if (lawn_options_info.program_zones_enabled[0] != (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN, GlobalVariables.Eeprom_param_values) != 0))
            {
                // The write uses 1 or 0, while the comparison above accepts any nonzero stored
                // value as true.
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN, Convert.ToUInt32(lawn_options_info.program_zones_enabled[0]));
            }

            // Index 1 maps to zone A. The index to zone order matches Get_lawn_options_info and
            // the first three rows of the zone table.
            if (lawn_options_info.program_zones_enabled[1] != (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_A, GlobalVariables.Eeprom_param_values) != 0))
            {
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_A, Convert.ToUInt32(lawn_options_info.program_zones_enabled[1]));
            }

            if (lawn_options_info.program_zones_enabled[2] != (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_B, GlobalVariables.Eeprom_param_values) != 0))
            {
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_B, Convert.ToUInt32(lawn_options_info.program_zones_enabled[2]));
            }

            // Indexes 3 to 6 map to main subzones 1 to 4 in order.
            if (lawn_options_info.program_zones_enabled[3] != (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values) != 0))
            {
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_1, Convert.ToUInt32(lawn_options_info.program_zones_enabled[3]));
            }

            if (lawn_options_info.program_zones_enabled[4] != (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values) != 0))
            {
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_2, Convert.ToUInt32(lawn_options_info.program_zones_enabled[4]));
            }

            if (lawn_options_info.program_zones_enabled[5] != (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values) != 0))
            {
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_3, Convert.ToUInt32(lawn_options_info.program_zones_enabled[5]));
            }

            if (lawn_options_info.program_zones_enabled[6] != (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values) != 0))
            {
                response &= Update_eeprom((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_4, Convert.ToUInt32(lawn_options_info.program_zones_enabled[6]));
            }

            // True only when every write that was attempted succeeded. It is also true when no
            // field differed and nothing was written.
            return response;
        }

        /// <summary>
        /// Reads the same fields that Send_lawn_options_info writes, from the cached EEPROM values,
        /// so the result reflects the last read and not the robot's live state.
        /// </summary>
        public override GlobalVariables.LawnOptionsInfo Get_lawn_options_info()
        {
            // The array elements below are assigned by index, so this relies on the new object
            // already holding arrays of at least seven entries.
            GlobalVariables.LawnOptionsInfo lawn_options_info = new GlobalVariables.LawnOptionsInfo();

            // Convert.ToBoolean gives true for any nonzero stored value.
            lawn_options_info.program_enable = Convert.ToBoolean(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM, GlobalVariables.Eeprom_param_values));
            // The program enable option is shown only when the robot reports fewer than 475 EEPROM
            // parameters.
            lawn_options_info.show_program_enable = GlobalVariables.Number_of_eeproms_in_robot < 475;

            // A day counts as checked only when its whole bitmap mask is set.
            lawn_options_info.inactive_days[0] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values) & (uint)InactiveDaysBitmap.SUNDAY) == (uint)InactiveDaysBitmap.SUNDAY;
            // Each day line fetches the same bitmap again, so all seven reads see one value unless
            // the cache changes in between.
            lawn_options_info.inactive_days[1] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values) & (uint)InactiveDaysBitmap.MONDAY) == (uint)InactiveDaysBitmap.MONDAY;
            lawn_options_info.inactive_days[2] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values) & (uint)InactiveDaysBitmap.TUESDAY) == (uint)InactiveDaysBitmap.TUESDAY;
            lawn_options_info.inactive_days[3] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values) & (uint)InactiveDaysBitmap.WEDNESDAY) == (uint)InactiveDaysBitmap.WEDNESDAY;
            lawn_options_info.inactive_days[4] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values) & (uint)InactiveDaysBitmap.THURSDAY) == (uint)InactiveDaysBitmap.THURSDAY;
            lawn_options_info.inactive_days[5] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values) & (uint)InactiveDaysBitmap.FRIDAY) == (uint)InactiveDaysBitmap.FRIDAY;
            lawn_options_info.inactive_days[6] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY, GlobalVariables.Eeprom_param_values) & (uint)InactiveDaysBitmap.SATURDAY) == (uint)InactiveDaysBitmap.SATURDAY;

            // Nonzero counts as enabled, which matches how Send_lawn_options_info writes 1 for
            // true.
            lawn_options_info.incative_time1_enable = Convert.ToBoolean(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_1, GlobalVariables.Eeprom_param_values));
            lawn_options_info.incative_time2_enable = Convert.ToBoolean(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_2, GlobalVariables.Eeprom_param_values));
            // Stored minutes become a TimeSpan; example: 1290 gives 21:30. A value above 1439
            // gives a span longer than one day.
            lawn_options_info.inactive_hour_from_1 = new TimeSpan(0, (int)GlobalFunctions.Get_eeprom_value_by_id( (int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_FROM, GlobalVariables.Eeprom_param_values), 0);
            // TimeSpan(hours, minutes, seconds) with hours set to 0 normalizes the minutes.
            // Example: 450 gives 07:30:00.
            lawn_options_info.inactive_hour_to_1 = new TimeSpan(0, (int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_TO, GlobalVariables.Eeprom_param_values), 0);
            lawn_options_info.inactive_hour_from_2 = new TimeSpan(0, (int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_FROM, GlobalVariables.Eeprom_param_values), 0);
            lawn_options_info.inactive_hour_to_2 = new TimeSpan(0, (int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_TO, GlobalVariables.Eeprom_param_values), 0);

            // The nonzero test matches the comparison used when sending, so reading and then
            // sending unchanged options writes no zone flag.
            lawn_options_info.program_zones_enabled[0] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN, GlobalVariables.Eeprom_param_values) != 0;
            lawn_options_info.program_zones_enabled[1] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_A, GlobalVariables.Eeprom_param_values) != 0;
            lawn_options_info.program_zones_enabled[2] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_B, GlobalVariables.Eeprom_param_values) != 0;
            lawn_options_info.program_zones_enabled[3] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values) != 0;
            lawn_options_info.program_zones_enabled[4] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values) != 0;
            lawn_options_info.program_zones_enabled[5] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values) != 0;
            lawn_options_info.program_zones_enabled[6] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values) != 0;

            // The object is new on each call, so changing it does not touch the cache.
            return lawn_options_info;
        }

        /// <summary>
        /// Builds one row per zone in a fixed order: main, A, B, then main subzones 1 to 4. Column
        /// indexes must match Lawn_options_table_columns.
        /// </summary>
        public override DataTable Get_lawn_options_table()
        {
            // The table gets its columns from Lawn_options_table_columns. Every numeric index
            // below refers to that column order.
            DataTable table = GlobalFunctions.Get_table_with_columns(Lawn_options_table_columns);

            // A new row is not part of the table until Rows.Add, so a throw while filling it
            // leaves the table without that row.
            DataRow row = table.NewRow();
            // Zone_name is indexed by the Zones enum value, so that array's order needs to follow
            // the enum.
            row[0] = GlobalVariables.Zone_name[(int)GlobalVariables.Zones.ZONE_MAIN];
            // A zone shows as active when its stored area is nonzero.
            row[1] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN, GlobalVariables.Eeprom_param_values) != 0 ? "Active" : "Inactive";
            // The same area value that decides Active in column 1 is converted for display here.
            // An inactive zone shows whatever the converter returns for 0.
            row[2] = Convert_area_robot_to_pc(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN, GlobalVariables.Eeprom_param_values));
            // Any nonzero edge terminate type shows as Enable, so distinct nonzero values cannot
            // be told apart in this column.
            row[3] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_TERMINATE_TYPE_ZONE_MAIN, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            // The stored value goes to the centimeter formatting helper, which decides the display
            // units.
            row[4] = GlobalFunctions.Convert_distance_in_centimeters_to_string(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_DISTANCE_METER_ZONE_MAIN, GlobalVariables.Eeprom_param_values));
            // Only the left mow RPM value is shown, as a percent.
            row[5] = string.Format("{0}%", GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN, GlobalVariables.Eeprom_param_values).ToString());
            // The interval is cast to int before conversion, so a stored value above int.MaxValue
            // wraps negative.
            row[6] = GlobalFunctions.Convert_mow_cycle_interval_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_MAIN, GlobalVariables.Eeprom_param_values));
            row[7] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_DS_ZONE_MAIN, GlobalVariables.Eeprom_param_values) != 0 ? "Yes" : "No";
            row[8] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable"; 
            // The stored direction is shown one-based; example: stored 0 displays as "1".
            row[9] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX, GlobalVariables.Eeprom_param_values) + 1).ToString();
            // Columns 10 to 12 stay empty for the main zones; pattern and markers exist only for
            // subzones.
            row[13] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            // Rows appear in the order they are added, which sets the fixed zone order of the
            // table.
            table.Rows.Add(row);

            // Zone A uses the same fourteen-column layout as the main zone, with each parameter id
            // switched to its ZONE_A variant.
            row = table.NewRow();
            row[0] = GlobalVariables.Zone_name[(int)GlobalVariables.Zones.ZONE_A];
            row[1] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_A, GlobalVariables.Eeprom_param_values) != 0 ? "Active" : "Inactive";
            row[2] = Convert_area_robot_to_pc(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_A, GlobalVariables.Eeprom_param_values));
            row[3] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_TERMINATE_TYPE_ZONE_A, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[4] = GlobalFunctions.Convert_distance_in_centimeters_to_string(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_DISTANCE_METER_ZONE_A, GlobalVariables.Eeprom_param_values));
            row[5] = string.Format("{0}%", GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_A, GlobalVariables.Eeprom_param_values).ToString());
            row[6] = GlobalFunctions.Convert_mow_cycle_interval_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_A, GlobalVariables.Eeprom_param_values));
            row[7] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_DS_ZONE_A, GlobalVariables.Eeprom_param_values) != 0 ? "Yes" : "No";
            row[8] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_A, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            // Zone A has its own track number parameter, shown one-based as a string like the main
            // zone.
            row[9] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_ZONE_A, GlobalVariables.Eeprom_param_values) + 1).ToString();
            row[13] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_A, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            table.Rows.Add(row);

            // Zone B repeats the zone A layout with the ZONE_B ids.
            row = table.NewRow();
            row[0] = GlobalVariables.Zone_name[(int)GlobalVariables.Zones.ZONE_B];
            row[1] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_B, GlobalVariables.Eeprom_param_values) != 0 ? "Active" : "Inactive";
            row[2] = Convert_area_robot_to_pc(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_B, GlobalVariables.Eeprom_param_values));
            row[3] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_TERMINATE_TYPE_ZONE_B, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[4] = GlobalFunctions.Convert_distance_in_centimeters_to_string(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_DISTANCE_METER_ZONE_B, GlobalVariables.Eeprom_param_values));
            row[5] = string.Format("{0}%", GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_B, GlobalVariables.Eeprom_param_values).ToString());
            row[6] = GlobalFunctions.Convert_mow_cycle_interval_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_B, GlobalVariables.Eeprom_param_values));
            row[7] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_DS_ZONE_B, GlobalVariables.Eeprom_param_values) != 0 ? "Yes" : "No";
            row[8] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_B, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[9] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_ZONE_B, GlobalVariables.Eeprom_param_values) + 1).ToString();
            row[13] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_B, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            // After this row the table holds the three full zones; the subzone rows that follow
            // use a reduced layout.
            table.Rows.Add(row);

            row = table.NewRow();
            // Subzone rows leave columns 3, 6 and 7 empty, and column 8 shows the left sensor
            // setting.
            row[0] = GlobalVariables.Zone_name[(int)GlobalVariables.Zones.ZONE_MAIN_SUBZONE_1];
            row[1] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values) != 0 ? "Active" : "Inactive";
            row[2] = Convert_area_robot_to_pc(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values));
            // For subzones, column 4 shows the entry point distance rather than the edge distance
            // used by the full zones.
            row[4] = GlobalFunctions.Convert_distance_in_centimeters_to_string(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values));
            row[5] = string.Format("{0}%", GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values).ToString());
            row[8] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[13] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            // Columns are filled out of index order here. Only the index matters, not the order of
            // assignment.
            row[9] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_SUBZONE_1, GlobalVariables.Eeprom_param_values) + 1).ToString();
            // Marker ids are passed through Convert_marker_id_robot_to_pc for display, for both
            // the enter and exit markers.
            row[11] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_ID_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values));
            row[12] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_EXIT_MARKER_ID_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values));
            // The passage length is shown as the raw stored number, with no unit conversion,
            // unlike the distance in column 4.
            row[10] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_LENGTH_ZONE_MAIN_SUBZONE_1, GlobalVariables.Eeprom_param_values).ToString();
            table.Rows.Add(row);

            // Subzone 2 follows the subzone 1 layout with its own ids.
            row = table.NewRow();
            row[0] = GlobalVariables.Zone_name[(int)GlobalVariables.Zones.ZONE_MAIN_SUBZONE_2];
            row[1] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values) != 0 ? "Active" : "Inactive";
            row[2] = Convert_area_robot_to_pc(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values));
            row[4] = GlobalFunctions.Convert_distance_in_centimeters_to_string(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values));
            row[5] = string.Format("{0}%", GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values).ToString());
            row[8] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[13] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            // Unlike the other rows, this direction is stored as a number rather than a string;
            // the column's type decides how it is converted.
            row[9] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_SUBZONE_2, GlobalVariables.Eeprom_param_values) + 1);
            row[11] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_ID_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values));
            row[12] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_EXIT_MARKER_ID_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values));
            // Raw passage length again, as for subzone 1.
            row[10] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_LENGTH_ZONE_MAIN_SUBZONE_2, GlobalVariables.Eeprom_param_values).ToString();
            table.Rows.Add(row);

            // Subzone 3 follows the same layout as subzones 1 and 2.
            row = table.NewRow();
            row[0] = GlobalVariables.Zone_name[(int)GlobalVariables.Zones.ZONE_MAIN_SUBZONE_3];
            row[1] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values) != 0 ? "Active" : "Inactive";
            row[2] = Convert_area_robot_to_pc(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values));
            row[4] = GlobalFunctions.Convert_distance_in_centimeters_to_string(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values));
            row[5] = string.Format("{0}%", GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values).ToString());
            row[8] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[13] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            // As in subzone 2, column 9 receives a number here rather than a string.
            row[9] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_SUBZONE_3, GlobalVariables.Eeprom_param_values) + 1);
            row[11] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_ID_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values));
            row[12] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_EXIT_MARKER_ID_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values));
            row[10] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_LENGTH_ZONE_MAIN_SUBZONE_3, GlobalVariables.Eeprom_param_values).ToString();
            table.Rows.Add(row);

            // Subzone 4 is the last row and uses the same layout as the other subzones.
            row = table.NewRow();
            row[0] = GlobalVariables.Zone_name[(int)GlobalVariables.Zones.ZONE_MAIN_SUBZONE_4];
            row[1] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values) != 0 ? "Active" : "Inactive";
            row[2] = Convert_area_robot_to_pc(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values));
            row[4] = GlobalFunctions.Convert_distance_in_centimeters_to_string(GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values));
            row[5] = string.Format("{0}%", GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values).ToString());
            row[8] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            row[13] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values) != 0 ? "Enable" : "Disable";
            // Numeric column 9 again, as in subzones 2 and 3.
            row[9] = (GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_SUBZONE_4, GlobalVariables.Eeprom_param_values) + 1);
            row[11] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_ID_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values));
            row[12] = GlobalFunctions.Convert_marker_id_robot_to_pc((int)GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_EXIT_MARKER_ID_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values));
            row[10] = GlobalFunctions.Get_eeprom_value_by_id((int)EepromParameterId.API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_LENGTH_ZONE_MAIN_SUBZONE_4, GlobalVariables.Eeprom_param_values).ToString();
            table.Rows.Add(row);

            // The returned table holds seven rows: main, A, B, then subzones 1 to 4.
            return table;
        }
    }
}
