/*
 * Unpacks one incoming telemetry packet into the numbered parameter slots of Response_info[2],
 * then copies the software release and test identifiers into Manager.Robot_info. The single method
 * reads byte 1 of the packet to get a usable length. For each field it compares the field's start
 * offset with that length and decodes the field in one of three ways: as a single byte, through
 * the byte-array helpers for wider values, or as masked bit groups. It stores 0 when the offset is
 * out of range. Response_info and Manager are shared state not declared here, and the two
 * identifiers are read back from slots 8 and 86, so they can only be copied after those slots have
 * been filled.
 */
using System.Runtime.CompilerServices;
using Server.Global_Variables;
using static Server.Global_Variables.GlobalVariables;
using static Server.GlobalFunctions;

namespace Server.API
{
    public partial class RsAPI : RobotAPI
    {
        /// <summary>
        /// Overrides the RobotAPI hook for an incoming telemetry packet and returns nothing; all
        /// results go into Response_info[2].api_parameters slots 0 through 104 and two Robot_info
        /// fields. Every slot assignment has a 0 fallback, so each call overwrites the whole set. A
        /// field missing from a shorter packet becomes 0 rather than keeping the value from the
        /// previous packet.
        /// </summary>
        public override void Analyze_incoming_telemetry_message(byte[] incoming_packet)
        {
            // Length is byte 1 minus one, so a field at offset N is decoded only when N is less
            // than Length, that is, at most byte 1 minus two. For example, byte 1 = 12 gives
            // Length 11: offsets 4 through 10 are read, and any field at offset 11 or higher
            // yields 0. A byte-1 value of 0 gives Length -1, which makes every field 0.
            int Length = incoming_packet[1] - 1;

            // Slots 0 to 4 come from the literal offsets 4 through 8, each copied as one unsigned
            // byte, so they hold 0 to 255.
            Response_info[2].api_parameters[0].parameter = (4 < Length) ? incoming_packet[4] : 0;
            Response_info[2].api_parameters[1].parameter = (5 < Length) ? incoming_packet[5] : 0;
            Response_info[2].api_parameters[2].parameter = (6 < Length) ? incoming_packet[6] : 0;
            Response_info[2].api_parameters[3].parameter = (7 < Length) ? incoming_packet[7] : 0;
            Response_info[2].api_parameters[4].parameter = (8 < Length) ? incoming_packet[8] : 0;
            // Slot 5 starts at literal offset 9 and is read through
            // Convert_byte_array_to_ulong_value. The result is cast to int before it is stored;
            // the range check looks only at offset 9 itself.
            Response_info[2].api_parameters[5].parameter = (9 < Length) ? (int)Convert_byte_array_to_ulong_value(incoming_packet, 9) : 0;

            // From here on, offsets are the named API_MSG_TYPE_RS_TELEMETRY_* constants brought in
            // by the static usings, so changing the packet layout means changing those constants
            // rather than this method. The slot index on the left is what other code reads, so
            // slot numbers must not be reordered.
            Response_info[2].api_parameters[6].parameter = (API_MSG_TYPE_RS_TELEMETRY_ROBOT_BUTTONS < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_ROBOT_BUTTONS] : 0;
            Response_info[2].api_parameters[7].parameter = (API_MSG_TYPE_RS_TELEMETRY_SOFTWARE_VERSION < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_SOFTWARE_VERSION] : 0;
            // The release id is a two-byte value read through Convert_byte_array_to_ushort_value.
            // It is stored in slot 8 and later copied into Manager.Robot_info.Software_release_id.
            Response_info[2].api_parameters[8].parameter = (API_MSG_TYPE_RS_TELEMETRY_SOFTWARE_VERSION_RELEASE_ID < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_SOFTWARE_VERSION_RELEASE_ID) : 0;
            Response_info[2].api_parameters[9].parameter = (API_MSG_TYPE_RS_TELEMETRY_HARDWARE_VERSION_ID < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_HARDWARE_VERSION_ID] : 0;
            Response_info[2].api_parameters[10].parameter = (API_MSG_TYPE_RS_TELEMETRY_DRIVE_LEFT_PWM < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_DRIVE_LEFT_PWM] : 0;
            Response_info[2].api_parameters[11].parameter = (API_MSG_TYPE_RS_TELEMETRY_DRIVE_RIGHT_PWM < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_DRIVE_RIGHT_PWM] : 0;
            // Drive currents, like most multi-byte readings below, use
            // Convert_byte_array_to_ushort_value with an int cast. The stored value therefore
            // stays in the unsigned 16-bit range of 0 to 65535.
            Response_info[2].api_parameters[12].parameter = (API_MSG_TYPE_RS_TELEMETRY_DRIVE_LEFT_CURRENT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_DRIVE_LEFT_CURRENT) : 0;
            Response_info[2].api_parameters[13].parameter = (API_MSG_TYPE_RS_TELEMETRY_DRIVE_RIGHT_CURRENT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_DRIVE_RIGHT_CURRENT) : 0;
            Response_info[2].api_parameters[14].parameter = (API_MSG_TYPE_RS_TELEMETRY_DRIVE_LEFT_SPEED < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_DRIVE_LEFT_SPEED] : 0;
            Response_info[2].api_parameters[15].parameter = (API_MSG_TYPE_RS_TELEMETRY_DRIVE_RIGHT_SPEED < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_DRIVE_RIGHT_SPEED] : 0;

            // The overcurrent byte carries two flags. Slot 16 takes bit 0 shifted down, giving 0
            // or 1.
            Response_info[2].api_parameters[16].parameter = (API_MSG_TYPE_RS_TELEMETRY_DRIVE_OVERCURRENT < Length) ? ((incoming_packet[API_MSG_TYPE_RS_TELEMETRY_DRIVE_OVERCURRENT] & 0x01) >> 0) : 0;
            // Slot 17 masks bit 1 without shifting, so it holds 0 or 2 rather than 0 or 1. For
            // example, a byte of 0x03 gives slot 16 = 1 and slot 17 = 2.
            Response_info[2].api_parameters[17].parameter = (API_MSG_TYPE_RS_TELEMETRY_DRIVE_OVERCURRENT < Length) ? (incoming_packet[API_MSG_TYPE_RS_TELEMETRY_DRIVE_OVERCURRENT] & 0x02) : 0;
            Response_info[2].api_parameters[18].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_PWM < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_PWM] : 0;
            Response_info[2].api_parameters[19].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_PWM < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_PWM] : 0;
            Response_info[2].api_parameters[20].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_SPEED < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_SPEED) : 0;
            Response_info[2].api_parameters[21].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_SPEED < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_SPEED) : 0;
            Response_info[2].api_parameters[22].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_CURRENT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_CURRENT) : 0;
            Response_info[2].api_parameters[23].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_CURRENT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_CURRENT) : 0;
            // Temperature bytes go through Convert_ubyte_to_sbyte before storage, unlike the plain
            // byte fields. The same treatment is used for the right mow motor, the battery and the
            // mainboard.
            Response_info[2].api_parameters[24].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_TEMPERATURE < Length) ? (int)Convert_ubyte_to_sbyte(incoming_packet[API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_TEMPERATURE]) : 0;
            Response_info[2].api_parameters[25].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_TEMPERATURE < Length) ? (int)Convert_ubyte_to_sbyte(incoming_packet[API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_TEMPERATURE]) : 0;
            // The mow overcurrent byte is split like the drive one: slot 26 gets bit 0 as 0 or 1.
            Response_info[2].api_parameters[26].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOW_OVERCURRENT < Length) ? ((incoming_packet[API_MSG_TYPE_RS_TELEMETRY_MOW_OVERCURRENT] & 0x01) >> 0) : 0;
            // Slot 27 gets the unshifted bit 1, so it holds 0 or 2.
            Response_info[2].api_parameters[27].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOW_OVERCURRENT < Length) ? (incoming_packet[API_MSG_TYPE_RS_TELEMETRY_MOW_OVERCURRENT] & 0x02) : 0;
            // The accelerometer axes are read as two-byte values and passed through
            // Convert_ushort_to_short. The tilt angles, wire phase shifts and wire sensor gains
            // further down get the same treatment.
            Response_info[2].api_parameters[28].parameter = (API_MSG_TYPE_RS_TELEMETRY_ACCELEROMETER_X < Length) ? Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_ACCELEROMETER_X)) : 0;
            Response_info[2].api_parameters[29].parameter = (API_MSG_TYPE_RS_TELEMETRY_ACCELEROMETER_Y < Length) ? Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_ACCELEROMETER_Y)) : 0;
            Response_info[2].api_parameters[30].parameter = (API_MSG_TYPE_RS_TELEMETRY_ACCELEROMETER_Z < Length) ? Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_ACCELEROMETER_Z)) : 0;
            Response_info[2].api_parameters[31].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_STATE < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_WIRE_STATE] : 0;
            Response_info[2].api_parameters[32].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_AMPLITUDE < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_AMPLITUDE] : 0;
            Response_info[2].api_parameters[33].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_AMPLITUDE < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_AMPLITUDE] : 0;
            // The wire gain byte packs two 3-bit fields. Slot 34 takes bits 0 to 2, giving 0 to 7.
            // For example, a byte of 0x2B gives 3 here.
            Response_info[2].api_parameters[34].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_GAIN < Length) ? ((incoming_packet[API_MSG_TYPE_RS_TELEMETRY_WIRE_GAIN] & 0x07) >> 0) : 0;
            // Slot 35 takes bits 3 to 5 and shifts them down by three. For the same 0x2B byte,
            // 0x2B & 0x38 is 0x28, and shifting by 3 gives 5. Bits 6 and 7 of the byte are not
            // read.
            Response_info[2].api_parameters[35].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_GAIN < Length) ? ((incoming_packet[API_MSG_TYPE_RS_TELEMETRY_WIRE_GAIN] & 0x38) >> 3) : 0;
            Response_info[2].api_parameters[36].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_SIGNAL_DETECT < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_WIRE_SIGNAL_DETECT] : 0;
            Response_info[2].api_parameters[37].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_IN_OUT_COUNT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_IN_OUT_COUNT) : 0;
            Response_info[2].api_parameters[38].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_IN_OUT_COUNT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_IN_OUT_COUNT) : 0;
            Response_info[2].api_parameters[39].parameter = (API_MSG_TYPE_RS_TELEMETRY_DRIVE_ODO_ROBOT_HEADING_DIRECTION < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_DRIVE_ODO_ROBOT_HEADING_DIRECTION) : 0;
            // The odometer distance and tick counts are read through
            // Convert_byte_array_to_ulong_value and cast to int before storage, as is slot 5
            // above.
            Response_info[2].api_parameters[40].parameter = (API_MSG_TYPE_RS_TELEMETRY_DRIVE_ODO_ACCUMULATE_DISTANCE < Length) ? (int)Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_DRIVE_ODO_ACCUMULATE_DISTANCE) : 0;
            Response_info[2].api_parameters[41].parameter = (API_MSG_TYPE_RS_TELEMETRY_DRIVE_ODO_LEFT_TICKS < Length) ? (int)Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_DRIVE_ODO_LEFT_TICKS) : 0;
            Response_info[2].api_parameters[42].parameter = (API_MSG_TYPE_RS_TELEMETRY_DRIVE_ODO_RIGHT_TICKS < Length) ? (int)Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_DRIVE_ODO_RIGHT_TICKS) : 0;
            // The humidity reading is a single byte, while the front wheel ticks on the next line
            // use the wider helper again.
            Response_info[2].api_parameters[43].parameter = (API_MSG_TYPE_RS_TELEMETRY_HUMIDITY_READING < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_HUMIDITY_READING] : 0;
            Response_info[2].api_parameters[44].parameter = (API_MSG_TYPE_RS_TELEMETRY_FRONT_WHEEL_ODO_TICKS < Length) ? (int)Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_FRONT_WHEEL_ODO_TICKS) : 0;
            Response_info[2].api_parameters[45].parameter = (API_MSG_TYPE_RS_TELEMETRY_HANDLE_STATE < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_HANDLE_STATE] : 0;
            Response_info[2].api_parameters[46].parameter = (API_MSG_TYPE_RS_TELEMETRY_HANDLE_READING < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_HANDLE_READING] : 0;
            // The battery capacity max is stored from one byte only. The battery capacity on a
            // later line is a two-byte value, so the two slots have different ranges.
            Response_info[2].api_parameters[47].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CAPACITY_MAX < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_BATTERY_CAPACITY_MAX] : 0;
            Response_info[2].api_parameters[48].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_VOLT) : 0;
            // Cell voltages 1 to 8 occupy consecutive slots, 49 to 56, each a two-byte value from
            // its own offset constant.
            Response_info[2].api_parameters[49].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_1_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_1_VOLT) : 0;
            Response_info[2].api_parameters[50].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_2_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_2_VOLT) : 0;
            Response_info[2].api_parameters[51].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_3_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_3_VOLT) : 0;
            Response_info[2].api_parameters[52].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_4_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_4_VOLT) : 0;
            Response_info[2].api_parameters[53].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_5_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_5_VOLT) : 0;
            Response_info[2].api_parameters[54].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_6_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_6_VOLT) : 0;
            Response_info[2].api_parameters[55].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_7_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_7_VOLT) : 0;
            Response_info[2].api_parameters[56].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_8_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_8_VOLT) : 0;
            // Battery temperature goes through Convert_ubyte_to_sbyte. Because that helper's
            // result already fits the slot type, there is no int cast on this line.
            Response_info[2].api_parameters[57].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_TEMPERATURE < Length) ? Convert_ubyte_to_sbyte(incoming_packet[API_MSG_TYPE_RS_TELEMETRY_BATTERY_TEMPERATURE]) : 0;
            Response_info[2].api_parameters[58].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CAPACITY < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CAPACITY) : 0;
            // Battery current is the only field passed through Convert_ulong_to_slong. Its wide
            // reading is converted first and then cast to int.
            Response_info[2].api_parameters[59].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CURRENT < Length) ? (int)Convert_ulong_to_slong(Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CURRENT)) : 0;
            Response_info[2].api_parameters[60].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_STATE < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_BATTERY_STATE] : 0;
            Response_info[2].api_parameters[61].parameter = (API_MSG_TYPE_RS_TELEMETRY_CHARGE_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_CHARGE_VOLT) : 0;
            Response_info[2].api_parameters[62].parameter = (API_MSG_TYPE_RS_TELEMETRY_CHARGE_CURRENT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_CHARGE_CURRENT) : 0;
            Response_info[2].api_parameters[63].parameter = (API_MSG_TYPE_RS_TELEMETRY_CHARGE_PWM < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_CHARGE_PWM] : 0;
            // The charge stage and charge source are stored as raw single bytes. Their meaning is
            // left to whatever reads slots 64 and 65.
            Response_info[2].api_parameters[64].parameter = (API_MSG_TYPE_RS_TELEMETRY_CHARGE_STAGE < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_CHARGE_STAGE] : 0;
            Response_info[2].api_parameters[65].parameter = (API_MSG_TYPE_RS_TELEMETRY_CHARGE_SOURCE < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_CHARGE_SOURCE] : 0;
            Response_info[2].api_parameters[66].parameter = (API_MSG_TYPE_RS_TELEMETRY_TILT_STATE < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_TILT_STATE] : 0;
            Response_info[2].api_parameters[67].parameter = (API_MSG_TYPE_RS_TELEMETRY_TILT_ANGLE_VERTICAL < Length) ? Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_TILT_ANGLE_VERTICAL)) : 0;
            Response_info[2].api_parameters[68].parameter = (API_MSG_TYPE_RS_TELEMETRY_TILT_ANGLE_HORIZONTAL < Length) ? Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_TILT_ANGLE_HORIZONTAL)) : 0;
            Response_info[2].api_parameters[69].parameter = (API_MSG_TYPE_RS_TELEMETRY_SLOPE_STATE < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_SLOPE_STATE] : 0;
            Response_info[2].api_parameters[70].parameter = (API_MSG_TYPE_RS_TELEMETRY_SYSTEM_SWITCH_STATE < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_SYSTEM_SWITCH_STATE] : 0;
            Response_info[2].api_parameters[71].parameter = (API_MSG_TYPE_RS_TELEMETRY_MAINBOARD_TEMPERATURE < Length) ? (int)Convert_ubyte_to_sbyte(incoming_packet[API_MSG_TYPE_RS_TELEMETRY_MAINBOARD_TEMPERATURE]) : 0;

            // The IR sensor byte is split into two 0-or-1 flags: bit 0 goes to slot 72 and bit 1
            // to slot 73.
            Response_info[2].api_parameters[72].parameter = (API_MSG_TYPE_RS_TELEMETRY_IR_SENSORS < Length) ? ((incoming_packet[API_MSG_TYPE_RS_TELEMETRY_IR_SENSORS] & 0x01) >> 0) : 0;
            Response_info[2].api_parameters[73].parameter = (API_MSG_TYPE_RS_TELEMETRY_IR_SENSORS < Length) ? ((incoming_packet[API_MSG_TYPE_RS_TELEMETRY_IR_SENSORS] & 0x02) >> 1) : 0;
            // The motors direction byte yields four 0-or-1 flags from bits 0 to 3 in slots 74 to
            // 77. For example, a byte of 0x0A gives 0, 1, 0, 1.
            Response_info[2].api_parameters[74].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOTORS_DIRECTION < Length) ? ((incoming_packet[API_MSG_TYPE_RS_TELEMETRY_MOTORS_DIRECTION] & 0x01) >> 0) : 0;
            Response_info[2].api_parameters[75].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOTORS_DIRECTION < Length) ? ((incoming_packet[API_MSG_TYPE_RS_TELEMETRY_MOTORS_DIRECTION] & 0x02) >> 1) : 0;
            Response_info[2].api_parameters[76].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOTORS_DIRECTION < Length) ? ((incoming_packet[API_MSG_TYPE_RS_TELEMETRY_MOTORS_DIRECTION] & 0x04) >> 2) : 0;
            Response_info[2].api_parameters[77].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOTORS_DIRECTION < Length) ? ((incoming_packet[API_MSG_TYPE_RS_TELEMETRY_MOTORS_DIRECTION] & 0x08) >> 3) : 0;
            // The system switch voltage is a two-byte value. It lives in slot 78, apart from the
            // switch state in slot 70.
            Response_info[2].api_parameters[78].parameter = (API_MSG_TYPE_RS_TELEMETRY_SYSTEM_SWITCH_VOLTAGE < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_SYSTEM_SWITCH_VOLTAGE) : 0;

            // System time is stored from a single byte at its offset, so slot 79 holds only 0 to
            // 255.
            Response_info[2].api_parameters[79].parameter = (API_MSG_TYPE_RS_TELEMETRY_SYSTEM_TIME < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_SYSTEM_TIME] : 0;

            Response_info[2].api_parameters[80].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_RELATIVE_AMPLITUDE < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_RELATIVE_AMPLITUDE] : 0;
            Response_info[2].api_parameters[81].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_RELATIVE_AMPLITUDE < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_RELATIVE_AMPLITUDE] : 0;
            // The mow odometer ticks use the wide helper with an int cast, matching the drive
            // odometer slots.
            Response_info[2].api_parameters[82].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_ODOMETER_TICKS < Length) ? (int)Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_ODOMETER_TICKS) : 0;
            Response_info[2].api_parameters[83].parameter = (API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_ODOMETER_TICKS < Length) ? (int)Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_ODOMETER_TICKS) : 0;
            Response_info[2].api_parameters[84].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CAPACITY_CHARGE < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CAPACITY_CHARGE) : 0;
            Response_info[2].api_parameters[85].parameter = (API_MSG_TYPE_RS_TELEMETRY_CHARGE_BATTERY_CELL_VOLT_BALANCE < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_CHARGE_BATTERY_CELL_VOLT_BALANCE] : 0;
            // The test id is a single byte stored in slot 86. It is later copied into
            // Manager.Robot_info.Software_test_id.
            Response_info[2].api_parameters[86].parameter = (API_MSG_TYPE_RS_TELEMETRY_SOFTWARE_VERSION_TEST_ID < Length) ? incoming_packet[API_MSG_TYPE_RS_TELEMETRY_SOFTWARE_VERSION_TEST_ID] : 0;
            // The linear amplitudes are the only slots whose whole conditional result is cast to
            // uint. Both branches pass through that cast, so the 0 fallback is stored as an
            // unsigned 0 as well.
            Response_info[2].api_parameters[87].parameter = (uint)((API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_LINEAR_AMPLITUDE < Length) ? (int)Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_LINEAR_AMPLITUDE) : 0);
            Response_info[2].api_parameters[88].parameter = (uint)((API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_LINEAR_AMPLITUDE < Length) ? (int)Convert_byte_array_to_ulong_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_LINEAR_AMPLITUDE) : 0);
            Response_info[2].api_parameters[89].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_FREQUENCY_MAGNITUDE < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_FREQUENCY_MAGNITUDE) : 0;
            Response_info[2].api_parameters[90].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_FREQUENCY_MAGNITUDE < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_FREQUENCY_MAGNITUDE) : 0;
            Response_info[2].api_parameters[91].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_DOUBLE_FREQUENCY_MAGNITUDE < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_DOUBLE_FREQUENCY_MAGNITUDE) : 0;
            Response_info[2].api_parameters[92].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_DOUBLE_FREQUENCY_MAGNITUDE < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_DOUBLE_FREQUENCY_MAGNITUDE) : 0;
            // Phase shifts and sensor gains for both wire sides go through
            // Convert_ushort_to_short, like the accelerometer and tilt readings.
            Response_info[2].api_parameters[93].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_PHASE_SHIFT < Length) ? Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_PHASE_SHIFT)) : 0;
            Response_info[2].api_parameters[94].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_PHASE_SHIFT < Length) ? Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_PHASE_SHIFT)) : 0;
            Response_info[2].api_parameters[95].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_SENSOR_GAIN < Length) ? Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_SENSOR_GAIN)) : 0;
            Response_info[2].api_parameters[96].parameter = (API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_SENSOR_GAIN < Length) ? Convert_ushort_to_short(Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_SENSOR_GAIN)) : 0;
            // The absolute cell voltages fill slots 97 to 104, after the other cell voltages in
            // slots 49 to 56. Each is a two-byte value, and this group ends the slot list.
            Response_info[2].api_parameters[97].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_1_ABSOLUTE_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_1_ABSOLUTE_VOLT) : 0;
            Response_info[2].api_parameters[98].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_2_ABSOLUTE_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_2_ABSOLUTE_VOLT) : 0;
            Response_info[2].api_parameters[99].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_3_ABSOLUTE_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_3_ABSOLUTE_VOLT) : 0;
            Response_info[2].api_parameters[100].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_4_ABSOLUTE_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_4_ABSOLUTE_VOLT) : 0;
            Response_info[2].api_parameters[101].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_5_ABSOLUTE_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_5_ABSOLUTE_VOLT) : 0;
            Response_info[2].api_parameters[102].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_6_ABSOLUTE_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_6_ABSOLUTE_VOLT) : 0;
            Response_info[2].api_parameters[103].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_7_ABSOLUTE_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_7_ABSOLUTE_VOLT) : 0;
            Response_info[2].api_parameters[104].parameter = (API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_8_ABSOLUTE_VOLT < Length) ? (int)Convert_byte_array_to_ushort_value(incoming_packet, API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_8_ABSOLUTE_VOLT) : 0;

            // Both identifiers are read back from the slots just filled, so these lines must stay
            // after the slot 8 and slot 86 assignments. If the packet is too short to reach either
            // offset, Robot_info receives 0 for that identifier.
            Manager.Robot_info.Software_test_id = (int)Response_info[2].api_parameters[86].parameter;
            // The release id comes from slot 8, the two-byte value decoded near the top of the
            // method, and is cast to int for Robot_info.
            Manager.Robot_info.Software_release_id = (int)Response_info[2].api_parameters[8].parameter;
        }
    }
}
