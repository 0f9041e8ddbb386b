/*
 * Decodes one RC telemetry packet into the shared parameter table Response_info[2].api_parameters,
 * filling slots 0 through 91, then copies two version ids into Robot_info. Byte 1 of the packet
 * sets how many bytes count as present. Each field is read at a fixed offset, either a literal or
 * an API_MSG_TYPE_RC_TELEMETRY_* constant, and is written as 0 when its offset is not below that
 * count. Multi-byte fields go through the Convert_byte_array_to_* helpers and signed readings
 * through the Convert_*_to_s* helpers, all brought in by the using static directives. Every call
 * overwrites all 92 slots, so no value from an earlier packet survives.
 */
using static Server.GlobalFunctions;
using Server.Global_Variables;
using static Server.Global_Variables.GlobalVariables;
using static Server.Manager;

namespace Server.API
{
	public partial class RcAPI : RobotAPI
	{
		#region Telemetry

		/// <summary>
		/// Overrides the RobotAPI telemetry hook and returns nothing, so callers read the results
		/// from Response_info[2] and Robot_info afterwards. The packet must hold at least two
		/// bytes, because byte 1 is read with no check. Bytes 0, 2 and 3 are not used here.
		/// </summary>
		public override void Analyze_incoming_telemetry_message(byte[] incoming_packet)
		{
			// A field at offset k is decoded only when k < num_values. Example: byte 1 = 12 gives
			// num_values = 11, so offset 10 is read and offset 11 yields 0. The subtraction is
			// done in int, so byte 1 = 0 gives -1 rather than wrapping round, and every slot with
			// a literal offset becomes 0.
			int num_values = incoming_packet[1] - 1;

			// Slots 0 through 3 use the literal offsets 4, 5, 6 and 10 rather than named
			// constants, so a layout change for these fields has to be made here by hand. The
			// length test compares only the field's first offset, and every slot below follows the
			// same pattern.
			Response_info[2].api_parameters[0].parameter = (4 >= num_values) ? 0 : incoming_packet[4];
			Response_info[2].api_parameters[1].parameter = (5 >= num_values) ? 0 : incoming_packet[5];
			// This ulong field starts at offset 6, and slot 3 starts at offset 10, which leaves
			// bytes 6 through 9 for it. Example: num_values = 10 decodes this slot but zeroes slot
			// 3, because 10 >= 10.
			Response_info[2].api_parameters[2].parameter = (6 >= num_values) ? 0 : Convert_byte_array_to_ulong_value(incoming_packet, 6);
			Response_info[2].api_parameters[3].parameter = (10 >= num_values) ? 0 : incoming_packet[10];
			// From here on, offsets come from API_MSG_TYPE_RC_TELEMETRY_* constants. Slots 5 and
			// 73 are copied into Robot_info at the end of the method, so renumbering either slot
			// also requires changing those two final lines.
			Response_info[2].api_parameters[4].parameter = (API_MSG_TYPE_RC_TELEMETRY_SOFTWARE_VERSION >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_SOFTWARE_VERSION];
			Response_info[2].api_parameters[5].parameter = (API_MSG_TYPE_RC_TELEMETRY_SOFTWARE_VERSION_RELEASE_ID >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_SOFTWARE_VERSION_RELEASE_ID);
			Response_info[2].api_parameters[6].parameter = (API_MSG_TYPE_RC_TELEMETRY_HARDWARE_VERSION_ID >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_HARDWARE_VERSION_ID];
			Response_info[2].api_parameters[7].parameter = (API_MSG_TYPE_RC_TELEMETRY_DRIVE_LEFT_PWM >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_DRIVE_LEFT_PWM];
			Response_info[2].api_parameters[8].parameter = (API_MSG_TYPE_RC_TELEMETRY_DRIVE_RIGHT_PWM >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_DRIVE_RIGHT_PWM];
			// Two-byte fields like this one go through Convert_byte_array_to_ushort_value, which
			// takes the whole packet and the start offset. The result stays unsigned here, unlike
			// slots 20 to 22, which pass it on to Convert_ushort_to_short.
			Response_info[2].api_parameters[9].parameter = (API_MSG_TYPE_RC_TELEMETRY_DRIVE_LEFT_CURRENT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_DRIVE_LEFT_CURRENT);
			Response_info[2].api_parameters[10].parameter = (API_MSG_TYPE_RC_TELEMETRY_DRIVE_RIGHT_CURRENT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_DRIVE_RIGHT_CURRENT);
			Response_info[2].api_parameters[11].parameter = (API_MSG_TYPE_RC_TELEMETRY_DRIVE_LEFT_SPEED >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_DRIVE_LEFT_SPEED];
			Response_info[2].api_parameters[12].parameter = (API_MSG_TYPE_RC_TELEMETRY_DRIVE_RIGHT_SPEED >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_DRIVE_RIGHT_SPEED];
			// The drive overcurrent byte feeds two slots, and this slot keeps only bit 0. A byte
			// of 3 gives 1 here and also 1 in slot 14. A byte of 2 gives 0 here and 1 in slot 14.
			// Both slots use the same offset test, so they are either both decoded or both zeroed.
			Response_info[2].api_parameters[13].parameter = (API_MSG_TYPE_RC_TELEMETRY_DRIVE_OVERCURRENT >= num_values) ? 0 : ((incoming_packet[API_MSG_TYPE_RC_TELEMETRY_DRIVE_OVERCURRENT] & 1));
			// Slot 14 is bit 1 shifted down to 0 or 1, like slot 13.
			Response_info[2].api_parameters[14].parameter = (API_MSG_TYPE_RC_TELEMETRY_DRIVE_OVERCURRENT >= num_values) ? 0 : ((incoming_packet[API_MSG_TYPE_RC_TELEMETRY_DRIVE_OVERCURRENT] & 2) >> 1);
			Response_info[2].api_parameters[15].parameter = (API_MSG_TYPE_RC_TELEMETRY_MOW_PWM >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_MOW_PWM];
			Response_info[2].api_parameters[16].parameter = (API_MSG_TYPE_RC_TELEMETRY_MOW_SPEED >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_MOW_SPEED);
			Response_info[2].api_parameters[17].parameter = (API_MSG_TYPE_RC_TELEMETRY_MOW_CURRENT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_MOW_CURRENT);
			// The single-byte readings in slots 18, 47 and 61 pass through Convert_ubyte_to_sbyte,
			// so these slots hold that helper's signed result rather than the raw byte.
			Response_info[2].api_parameters[18].parameter = (API_MSG_TYPE_RC_TELEMETRY_MOW_TEMPERATURE >= num_values) ? 0 : Convert_ubyte_to_sbyte(incoming_packet[API_MSG_TYPE_RC_TELEMETRY_MOW_TEMPERATURE]);
			// Unlike the drive overcurrent byte, which is split across slots 13 and 14, the mow
			// overcurrent byte is stored whole, with no bit masking.
			Response_info[2].api_parameters[19].parameter = (API_MSG_TYPE_RC_TELEMETRY_MOW_OVERCURRENT >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_MOW_OVERCURRENT];
			// Slots 20 to 22 each read a two-byte value and pass it through
			// Convert_ushort_to_short. Slots 57, 58, 80 and 81 use the same two-step conversion.
			Response_info[2].api_parameters[20].parameter = (API_MSG_TYPE_RC_TELEMETRY_ACCELEROMETER_X >= num_values) ? 0 : Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_ACCELEROMETER_X));
			Response_info[2].api_parameters[21].parameter = (API_MSG_TYPE_RC_TELEMETRY_ACCELEROMETER_Y >= num_values) ? 0 : Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_ACCELEROMETER_Y));
			Response_info[2].api_parameters[22].parameter = (API_MSG_TYPE_RC_TELEMETRY_ACCELEROMETER_Z >= num_values) ? 0 : Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_ACCELEROMETER_Z));
			Response_info[2].api_parameters[23].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_STATE >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_WIRE_STATE];
			Response_info[2].api_parameters[24].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_AMPLITUDE >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_AMPLITUDE];
			Response_info[2].api_parameters[25].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_AMPLITUDE >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_AMPLITUDE];
			// The wire gain byte is split into two 3-bit fields. Slot 26 takes bits 0 to 2 and
			// slot 27 takes bits 3 to 5, each in the range 0 to 7, and bits 6 and 7 are dropped.
			// Example: 0x2B (binary 101011) gives 3 here and 5 in slot 27.
			Response_info[2].api_parameters[26].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_GAIN >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_WIRE_GAIN] & 7;
			// Shifting before masking keeps slot 27 in the range 0 to 7. Masking first with 0x38
			// and not shifting would give a value eight times larger.
			Response_info[2].api_parameters[27].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_GAIN >= num_values) ? 0 : ((incoming_packet[API_MSG_TYPE_RC_TELEMETRY_WIRE_GAIN] >> 3) & 7);
			Response_info[2].api_parameters[28].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_SIGNAL_DETECT >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_WIRE_SIGNAL_DETECT];
			Response_info[2].api_parameters[29].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_IN_OUT_COUNT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_IN_OUT_COUNT);
			Response_info[2].api_parameters[30].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_IN_OUT_COUNT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_IN_OUT_COUNT);
			Response_info[2].api_parameters[31].parameter = (API_MSG_TYPE_RC_TELEMETRY_DRIVE_ODO_ROBOT_HEADING_DIRECTION >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_DRIVE_ODO_ROBOT_HEADING_DIRECTION);
			// Slots 32 to 34, 36, 70, 74 and 75 are read with Convert_byte_array_to_ulong_value,
			// the same helper used for slot 2. Only their start offsets are tested against
			// num_values.
			Response_info[2].api_parameters[32].parameter = (API_MSG_TYPE_RC_TELEMETRY_DRIVE_ODO_ACCUMULATE_DISTANCE >= num_values) ? 0 : Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_DRIVE_ODO_ACCUMULATE_DISTANCE);
			Response_info[2].api_parameters[33].parameter = (API_MSG_TYPE_RC_TELEMETRY_DRIVE_ODO_LEFT_TICKS >= num_values) ? 0 : Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_DRIVE_ODO_LEFT_TICKS);
			Response_info[2].api_parameters[34].parameter = (API_MSG_TYPE_RC_TELEMETRY_DRIVE_ODO_RIGHT_TICKS >= num_values) ? 0 : Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_DRIVE_ODO_RIGHT_TICKS);
			Response_info[2].api_parameters[35].parameter = (API_MSG_TYPE_RC_TELEMETRY_HUMIDITY_READING >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_HUMIDITY_READING];
			Response_info[2].api_parameters[36].parameter = (API_MSG_TYPE_RC_TELEMETRY_FRONT_WHEEL_ODO_TICKS >= num_values) ? 0 : Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_FRONT_WHEEL_ODO_TICKS);
			Response_info[2].api_parameters[37].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CAPACITY_MAX >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_BATTERY_CAPACITY_MAX];
			Response_info[2].api_parameters[38].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_VOLT);
			Response_info[2].api_parameters[39].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_1_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_1_VOLT);
			Response_info[2].api_parameters[40].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_2_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_2_VOLT);
			Response_info[2].api_parameters[41].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_3_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_3_VOLT);
			Response_info[2].api_parameters[42].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_4_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_4_VOLT);
			Response_info[2].api_parameters[43].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_5_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_5_VOLT);
			Response_info[2].api_parameters[44].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_6_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_6_VOLT);
			Response_info[2].api_parameters[45].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_7_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_7_VOLT);
			Response_info[2].api_parameters[46].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_8_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_8_VOLT);
			Response_info[2].api_parameters[47].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_TEMPERATURE >= num_values) ? 0 : Convert_ubyte_to_sbyte(incoming_packet[API_MSG_TYPE_RC_TELEMETRY_BATTERY_TEMPERATURE]);
			Response_info[2].api_parameters[48].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CAPACITY >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CAPACITY);
			// Battery current is the only field decoded through Convert_ulong_to_slong, which
			// turns the wide unsigned value into that helper's signed result.
			Response_info[2].api_parameters[49].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CURRENT >= num_values) ? 0 : Convert_ulong_to_slong(Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CURRENT));
			Response_info[2].api_parameters[50].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_STATE >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_BATTERY_STATE];
			Response_info[2].api_parameters[51].parameter = (API_MSG_TYPE_RC_TELEMETRY_CHARGE_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_CHARGE_VOLT);
			Response_info[2].api_parameters[52].parameter = (API_MSG_TYPE_RC_TELEMETRY_CHARGE_CURRENT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_CHARGE_CURRENT);
			Response_info[2].api_parameters[53].parameter = (API_MSG_TYPE_RC_TELEMETRY_CHARGE_PWM >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_CHARGE_PWM];
			Response_info[2].api_parameters[54].parameter = (API_MSG_TYPE_RC_TELEMETRY_CHARGE_STAGE >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_CHARGE_STAGE];
			Response_info[2].api_parameters[55].parameter = (API_MSG_TYPE_RC_TELEMETRY_CHARGE_SOURCE >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_CHARGE_SOURCE];
			Response_info[2].api_parameters[56].parameter = (API_MSG_TYPE_RC_TELEMETRY_TILT_STATE >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_TILT_STATE];
			Response_info[2].api_parameters[57].parameter = (API_MSG_TYPE_RC_TELEMETRY_TILT_ANGLE_VERTICAL >= num_values) ? 0 : Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_TILT_ANGLE_VERTICAL));
			Response_info[2].api_parameters[58].parameter = (API_MSG_TYPE_RC_TELEMETRY_TILT_ANGLE_HORIZONTAL >= num_values) ? 0 : Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_TILT_ANGLE_HORIZONTAL));
			Response_info[2].api_parameters[59].parameter = (API_MSG_TYPE_RC_TELEMETRY_SLOPE_STATE >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_SLOPE_STATE];
			Response_info[2].api_parameters[60].parameter = (API_MSG_TYPE_RC_TELEMETRY_SYSTEM_SWITCH_STATE >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_SYSTEM_SWITCH_STATE];
			Response_info[2].api_parameters[61].parameter = (API_MSG_TYPE_RC_TELEMETRY_MAINBOARD_TEMPERATURE >= num_values) ? 0 : Convert_ubyte_to_sbyte(incoming_packet[API_MSG_TYPE_RC_TELEMETRY_MAINBOARD_TEMPERATURE]);
			Response_info[2].api_parameters[62].parameter = (API_MSG_TYPE_RC_TELEMETRY_BUMPER_STATE >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_BUMPER_STATE];
			// Slots 63 to 65 each take one bit of the motors direction byte (bits 0, 1 and 2) as 0
			// or 1. Example: a byte of 6 (binary 110) gives 0 here, 1 in slot 64 and 1 in slot 65.
			// Higher bits are ignored.
			Response_info[2].api_parameters[63].parameter = (API_MSG_TYPE_RC_TELEMETRY_MOTORS_DIRECTION >= num_values) ? 0 : ((incoming_packet[API_MSG_TYPE_RC_TELEMETRY_MOTORS_DIRECTION] & 1));
			// Here the shift comes before the mask, which gives 0 or 1 directly. Slot 14 masks
			// first and then shifts, which gives the same range.
			Response_info[2].api_parameters[64].parameter = (API_MSG_TYPE_RC_TELEMETRY_MOTORS_DIRECTION >= num_values) ? 0 : ((incoming_packet[API_MSG_TYPE_RC_TELEMETRY_MOTORS_DIRECTION] >> 1) & 1);
			Response_info[2].api_parameters[65].parameter = (API_MSG_TYPE_RC_TELEMETRY_MOTORS_DIRECTION >= num_values) ? 0 : ((incoming_packet[API_MSG_TYPE_RC_TELEMETRY_MOTORS_DIRECTION] >> 2) & 1);
			Response_info[2].api_parameters[66].parameter = (API_MSG_TYPE_RC_TELEMETRY_SYSTEM_SWITCH_VOLTAGE >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_SYSTEM_SWITCH_VOLTAGE);
			// The system time slot holds only the single byte at its offset, with no multi-byte
			// helper applied.
			Response_info[2].api_parameters[67].parameter = (API_MSG_TYPE_RC_TELEMETRY_SYSTEM_TIME >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_SYSTEM_TIME];
			Response_info[2].api_parameters[68].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_RELATIVE_AMPLITUDE >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_RELATIVE_AMPLITUDE];
			Response_info[2].api_parameters[69].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_RELATIVE_AMPLITUDE >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_RELATIVE_AMPLITUDE];
			Response_info[2].api_parameters[70].parameter = (API_MSG_TYPE_RC_TELEMETRY_MOW_ODOMETER_TICKS >= num_values) ? 0 : Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_MOW_ODOMETER_TICKS);
			Response_info[2].api_parameters[71].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CURRENT_CHARGE >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CURRENT_CHARGE);
			Response_info[2].api_parameters[72].parameter = (API_MSG_TYPE_RC_TELEMETRY_CHARGE_BATTERY_CELL_VOLT_BALANCE >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_CHARGE_BATTERY_CELL_VOLT_BALANCE];
			// Slot 73 is written here and read back at the end of the method to set
			// Robot_info.Software_test_id.
			Response_info[2].api_parameters[73].parameter = (API_MSG_TYPE_RC_TELEMETRY_SOFTWARE_VERSION_TEST_ID >= num_values) ? 0 : incoming_packet[API_MSG_TYPE_RC_TELEMETRY_SOFTWARE_VERSION_TEST_ID];
			Response_info[2].api_parameters[74].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_LINEAR_AMPLITUDE >= num_values) ? 0 : Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_LINEAR_AMPLITUDE);
			Response_info[2].api_parameters[75].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_LINEAR_AMPLITUDE >= num_values) ? 0 : Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_LINEAR_AMPLITUDE);
			Response_info[2].api_parameters[76].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_FREQUENCY_MAGNITUDE >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_FREQUENCY_MAGNITUDE);
			Response_info[2].api_parameters[77].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_FREQUENCY_MAGNITUDE >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_FREQUENCY_MAGNITUDE);
			Response_info[2].api_parameters[78].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_DOUBLE_FREQUENCY_MAGNITUDE >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_DOUBLE_FREQUENCY_MAGNITUDE);
			Response_info[2].api_parameters[79].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_DOUBLE_FREQUENCY_MAGNITUDE >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_DOUBLE_FREQUENCY_MAGNITUDE);
			Response_info[2].api_parameters[80].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_PHASE_SHIFT >= num_values) ? 0 : Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_PHASE_SHIFT));
			Response_info[2].api_parameters[81].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_PHASE_SHIFT >= num_values) ? 0 : Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_PHASE_SHIFT));
			Response_info[2].api_parameters[82].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_SENSOR_GAIN >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_SENSOR_GAIN);
			Response_info[2].api_parameters[83].parameter = (API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_SENSOR_GAIN >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_SENSOR_GAIN);
			// Slots 84 to 91 repeat the pattern of slots 39 to 46 for a second set of eight cell
			// readings. Each is a two-byte unsigned value at its own constant offset.
			Response_info[2].api_parameters[84].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_1_ABSOLUTE_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_1_ABSOLUTE_VOLT);
			Response_info[2].api_parameters[85].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_2_ABSOLUTE_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_2_ABSOLUTE_VOLT);
			Response_info[2].api_parameters[86].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_3_ABSOLUTE_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_3_ABSOLUTE_VOLT);
			Response_info[2].api_parameters[87].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_4_ABSOLUTE_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_4_ABSOLUTE_VOLT);
			Response_info[2].api_parameters[88].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_5_ABSOLUTE_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_5_ABSOLUTE_VOLT);
			Response_info[2].api_parameters[89].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_6_ABSOLUTE_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_6_ABSOLUTE_VOLT);
			Response_info[2].api_parameters[90].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_7_ABSOLUTE_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_7_ABSOLUTE_VOLT);
			Response_info[2].api_parameters[91].parameter = (API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_8_ABSOLUTE_VOLT >= num_values) ? 0 : Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_8_ABSOLUTE_VOLT);

			// These copies must come after the decoding above, because they read slots 73 and 5 as
			// just written; placed earlier, they would copy the previous packet's values. When a
			// field lies at or beyond num_values, the matching id becomes 0.
			Robot_info.Software_test_id = (int)Response_info[2].api_parameters[73].parameter;
			// Software_release_id takes the two-byte value from slot 5, not the single byte in
			// slot 4, which remains only in the parameter table.
			Robot_info.Software_release_id = (int)Response_info[2].api_parameters[5].parameter;
		}
		#endregion
	}
}
