/*
 * Decodes one miscellaneous reply packet into the shared Response_info table, at the entry indexed
 * by ApiMessageId.miscellaneous. The two bytes at offset 6 give the reply type, which is stored as
 * parameter 0 and then selects one switch case. Most cases read fixed offsets from the packet and
 * write whole bytes, two- or four-byte values, bit fields or 12-character strings into that
 * entry's numbered parameters. The offset constants and bit masks declared first are shared by
 * every case. The only input is the packet array, and the only output is what lands in
 * Response_info.
 */
using System;

namespace Server.API
{
    public partial class RcAPI : RobotAPI
    {
        // Offsets in a miscellaneous reply: the length byte, the two-byte type at 6, data byte n at 7 + n.
        private const int DATA_LENGTH_POS = Global_Variables.GlobalVariables.COM_PACKET_INDEX_MESSAGE_SIZE;
        /// <summary>
        /// The type is read as a ushort spanning offsets 6 and 7, so the first data byte sits at
        /// offset 8.
        /// </summary>
        private const int DATA_FORMAT_POS = 6;
        /// <summary>
        /// Multi-byte fields are named only by their first byte, so gaps in the numbering mark
        /// bytes covered by a wider field. For example, no DATA_BYTE_18_POS is declared because the
        /// two-byte field read at DATA_BYTE_17_POS already covers offsets 24 and 25.
        /// </summary>
        private const int DATA_BYTE_1_POS = 8;
        private const int DATA_BYTE_2_POS = 9;
        private const int DATA_BYTE_3_POS = 10;
        private const int DATA_BYTE_4_POS = 11;
        private const int DATA_BYTE_5_POS = 12;
        private const int DATA_BYTE_6_POS = 13;
        private const int DATA_BYTE_7_POS = 14;
        private const int DATA_BYTE_8_POS = 15;
        private const int DATA_BYTE_9_POS = 16;
        private const int DATA_BYTE_10_POS = 17;
        private const int DATA_BYTE_11_POS = 18;
        private const int DATA_BYTE_12_POS = 19;
        private const int DATA_BYTE_13_POS = 20;
        private const int DATA_BYTE_14_POS = 21;
        private const int DATA_BYTE_15_POS = 22;
        private const int DATA_BYTE_16_POS = 23;
        private const int DATA_BYTE_17_POS = 24;
        private const int DATA_BYTE_19_POS = 26;
        private const int DATA_BYTE_20_POS = 27;
        private const int DATA_BYTE_21_POS = 28;
        private const int DATA_BYTE_24_POS = 31;
        private const int DATA_BYTE_28_POS = 35;
        private const int DATA_BYTE_32_POS = 39;
        private const int DATA_BYTE_36_POS = 43;
        private const int DATA_BYTE_40_POS = 47;
        private const int DATA_BYTE_44_POS = 51;
        private const int DATA_BYTE_48_POS = 55;
        private const int DATA_BYTE_49_POS = 56;
        private const int DATA_BYTE_50_POS = 57;
        private const int DATA_BYTE_51_POS = 58;
        private const int DATA_BYTE_52_POS = 59;
        private const int DATA_BYTE_53_POS = 60;
        private const int DATA_BYTE_54_POS = 61;
        private const int DATA_BYTE_55_POS = 62;
        private const int DATA_BYTE_56_POS = 63;
        private const int DATA_BYTE_57_POS = 64;
        private const int DATA_BYTE_58_POS = 65;
        private const int DATA_BYTE_59_POS = 66;
        private const int DATA_BYTE_60_POS = 67;
        private const int DATA_BYTE_61_POS = 68;
        private const int DATA_BYTE_62_POS = 69;
        private const int DATA_BYTE_63_POS = 70;
        private const int DATA_BYTE_64_POS = 71;
        private const int DATA_BYTE_66_POS = 73;
        private const int DATA_BYTE_67_POS = 74;
        private const int DATA_BYTE_68_POS = 75;
        /// <summary>
        /// After a right shift, these masks keep the low 1, 2, 3, 4 or 7 bits, so the extracted
        /// fields range over 0–1, 0–3, 0–7, 0–15 and 0–127. For example, (0xB6 &gt;&gt; 4) &amp;
        /// MASK_BITS_00_03 gives 0x0B, which is 11.
        /// </summary>
        private const int MASK_BIT_00 = 0x01;
        private const int MASK_BITS_00_01 = 0x03;
        private const int MASK_BITS_00_02 = 0x07;
        private const int MASK_BITS_00_03 = 0x0F;
        private const int MASK_BITS_00_06 = 0x7F;

        /// <summary>
        /// Decodes one miscellaneous reply into the Response_info entry at
        /// ApiMessageId.miscellaneous. Nothing here clears that entry first, so
        /// any parameter a case does not write keeps its value from an earlier reply. The packet
        /// length is never checked against the offsets read. A packet that is too short throws
        /// IndexOutOfRangeException, and the parameters written before that point stay updated.
        /// </summary>
        public override void Analyze_incoming_miscellaneous_message(byte[] incoming_packet)
        {
            // The reply type decides how every later byte is read, so it must be decoded before
            // anything else.
            MiscellaneousType miscellaneous_message_type = (MiscellaneousType)GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_FORMAT_POS);
            // Stored before the switch, so parameter 0 records the type of the latest reply even
            // when its case throws partway through or when no case matches.
            Response_info[(int)ApiMessageId.miscellaneous].api_parameters[0].parameter = (int)miscellaneous_message_type;
            // There is no default branch: a type value that matches none of the cases below
            // updates parameter 0 and nothing else.
            switch (miscellaneous_message_type)
            {
                // A single raw byte, 0 to 255, goes into parameter 1.
                case MiscellaneousType.ds_nearby:
                    {
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[DATA_BYTE_1_POS];
                    }
                    break;

                // This is the longest layout. Its deepest read, data byte 68 at offset 75, needs a
                // packet of at least 76 bytes. Parameters 1 to 15 copy data bytes 1 to 15 one to
                // one, as values from 0 to 255.
                case MiscellaneousType.zones_information:
                    {
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[DATA_BYTE_1_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = incoming_packet[DATA_BYTE_2_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = incoming_packet[DATA_BYTE_3_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[4].parameter = incoming_packet[DATA_BYTE_4_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[5].parameter = incoming_packet[DATA_BYTE_5_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[6].parameter = incoming_packet[DATA_BYTE_6_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[7].parameter = incoming_packet[DATA_BYTE_7_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[8].parameter = incoming_packet[DATA_BYTE_8_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[9].parameter = incoming_packet[DATA_BYTE_9_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[10].parameter = incoming_packet[DATA_BYTE_10_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[11].parameter = incoming_packet[DATA_BYTE_11_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[12].parameter = incoming_packet[DATA_BYTE_12_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[13].parameter = incoming_packet[DATA_BYTE_13_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[14].parameter = incoming_packet[DATA_BYTE_14_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[15].parameter = incoming_packet[DATA_BYTE_15_POS];
                        // Eight fields spaced four bytes apart fill data bytes 16 to 47 but are
                        // not stored in packet order. Parameters 16 to 19 take the fields that
                        // start at data bytes 16, 24, 32 and 40. Parameters 20 to 23 take those at
                        // 20, 28, 36 and 44. As a result, neighbouring fields in the packet land
                        // four parameter slots apart, and each value is cast to int before
                        // storing.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[16].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, DATA_BYTE_16_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[17].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, DATA_BYTE_24_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[18].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, DATA_BYTE_32_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[19].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, DATA_BYTE_40_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[20].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, DATA_BYTE_20_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[21].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, DATA_BYTE_28_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[22].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, DATA_BYTE_36_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[23].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, DATA_BYTE_44_POS);
                        // Data bytes 48 to 62 follow the eight wide fields and again map one to
                        // one, onto parameters 24 to 38.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[24].parameter = incoming_packet[DATA_BYTE_48_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[25].parameter = incoming_packet[DATA_BYTE_49_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[26].parameter = incoming_packet[DATA_BYTE_50_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[27].parameter = incoming_packet[DATA_BYTE_51_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[28].parameter = incoming_packet[DATA_BYTE_52_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[29].parameter = incoming_packet[DATA_BYTE_53_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[30].parameter = incoming_packet[DATA_BYTE_54_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[31].parameter = incoming_packet[DATA_BYTE_55_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[32].parameter = incoming_packet[DATA_BYTE_56_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[33].parameter = incoming_packet[DATA_BYTE_57_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[34].parameter = incoming_packet[DATA_BYTE_58_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[35].parameter = incoming_packet[DATA_BYTE_59_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[36].parameter = incoming_packet[DATA_BYTE_60_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[37].parameter = incoming_packet[DATA_BYTE_61_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[38].parameter = incoming_packet[DATA_BYTE_62_POS];
                        // Data byte 63 is split into flags: bit n goes to parameter 39 + n for
                        // bits 0 to 6, and bit 7 is not read. For 0x45 (bits 0, 2 and 6 set),
                        // parameters 39, 41 and 45 become 1, and parameters 40, 42, 43 and 44
                        // become 0.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[39].parameter = incoming_packet[DATA_BYTE_63_POS] & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[40].parameter = (incoming_packet[DATA_BYTE_63_POS] >> 1) & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[41].parameter = (incoming_packet[DATA_BYTE_63_POS] >> 2) & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[42].parameter = (incoming_packet[DATA_BYTE_63_POS] >> 3) & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[43].parameter = (incoming_packet[DATA_BYTE_63_POS] >> 4) & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[44].parameter = (incoming_packet[DATA_BYTE_63_POS] >> 5) & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[45].parameter = (incoming_packet[DATA_BYTE_63_POS] >> 6) & MASK_BIT_00;
                        // A two-byte field at data bytes 64 and 65, which is why the next single
                        // byte read is data byte 66.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[46].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_64_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[47].parameter = incoming_packet[DATA_BYTE_66_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[48].parameter = incoming_packet[DATA_BYTE_67_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[49].parameter = incoming_packet[DATA_BYTE_68_POS];
                    }
                    break;

                // Data byte 1 packs a two-bit field and six flags. For 0xB6, parameter 1 becomes 2
                // (bits 0 and 1 read as binary 10), and parameters 2 to 7 take bits 2 to 7 as 1,
                // 0, 1, 1, 0, 1.
                case MiscellaneousType.robot_state:
                    {
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[DATA_BYTE_1_POS] & MASK_BITS_00_01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = (incoming_packet[DATA_BYTE_1_POS] >> 2) & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = (incoming_packet[DATA_BYTE_1_POS] >> 3) & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[4].parameter = (incoming_packet[DATA_BYTE_1_POS] >> 4) & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[5].parameter = (incoming_packet[DATA_BYTE_1_POS] >> 5) & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[6].parameter = (incoming_packet[DATA_BYTE_1_POS] >> 6) & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[7].parameter = (incoming_packet[DATA_BYTE_1_POS] >> 7) & MASK_BIT_00;
                        // Parameter 8 is bit 7 of data byte 3, not of byte 1 or 2. Parameter 11
                        // below stores that same byte whole, so this bit shows up in both
                        // parameters.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[8].parameter = (incoming_packet[DATA_BYTE_3_POS] >> 7) & MASK_BIT_00;
                        // Data byte 2 holds a three-bit field in bits 0 to 2 and a two-bit field
                        // in bits 3 and 4, and bits 5 to 7 are not read. For 0x1D, parameter 9
                        // becomes 5 and parameter 10 becomes 3.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[9].parameter = incoming_packet[DATA_BYTE_2_POS] & MASK_BITS_00_02;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[10].parameter = (incoming_packet[DATA_BYTE_2_POS] >> 3) & MASK_BITS_00_01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[11].parameter = incoming_packet[DATA_BYTE_3_POS]; //DATA_BYTE_4_POS also used
                        // Parameters 12 and 13 are unsigned two-byte fields starting at data bytes
                        // 4 and 6, each from 0 to 65535.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[12].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_4_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[13].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_6_POS);
                    }
                    break;

                case MiscellaneousType.marker_information:
                    {
                        // The string is reset first because the loop appends with +=; without the
                        // reset, the 12 new characters would follow the previous reply's text. The
                        // numeric value of parameter 1 is not written in this case.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter_string = String.Empty;
                        // Each byte becomes the char with the same code (0 to 255). A zero byte is
                        // kept as '\0' inside the string rather than ending it, so the length is
                        // always 12 characters.
                        for (byte incoming_bytes = 0; incoming_bytes < 12; incoming_bytes++)
                        {
                            // The index runs from 0 to 11, so data bytes 1 to 12 (offsets 8 to 19)
                            // are read, one character per pass.
                            Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter_string += Convert.ToChar(incoming_packet[DATA_BYTE_1_POS + incoming_bytes]).ToString();
                        }
                        // The status field starts at data byte 13 and the next field at 17. Only
                        // bits 0, 1 and 2 of the status are extracted, into parameters 2, 3 and 4,
                        // each 0 or 1.
                        uint marker_status = GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, DATA_BYTE_13_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = (marker_status & MASK_BIT_00);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = (marker_status >> 1) & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[4].parameter = (marker_status >> 2) & MASK_BIT_00;
                        // Three two-byte values at data bytes 17, 19 and 21 go through
                        // Convert_ushort_to_short, so they are stored as short values rather than
                        // as 0 to 65535.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[5].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_17_POS));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[6].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_19_POS));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[7].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_21_POS));
                    }
                    break;

                case MiscellaneousType.eeprom_param_id_number:
                    {
                        // Two unsigned two-byte values sit back to back at data bytes 1 and 3.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_1_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_3_POS);
                    }
                    break;

                case MiscellaneousType.weekly_program:
                    {
                        // Data byte 1 holds a flag in bit 0 and a seven-bit value in bits 1 to 7.
                        // For 0x0B, parameter 1 becomes 1 and parameter 2 becomes 5.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[DATA_BYTE_1_POS] & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = (incoming_packet[DATA_BYTE_1_POS] >> 1) & MASK_BITS_00_06;
                        // Parameter 20 is written out of index order. It takes data byte 16 whole,
                        // independent of the masks used around it.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[20].parameter = incoming_packet[DATA_BYTE_16_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = incoming_packet[DATA_BYTE_2_POS];
                        // Bits 0 and 1 of data byte 8 become parameters 4 and 5. The two-byte
                        // fields for parameters 6 to 9 then start at data bytes 9, 11, 13 and 15.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[4].parameter = incoming_packet[DATA_BYTE_8_POS] & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[5].parameter = (incoming_packet[DATA_BYTE_8_POS] >> 1) & MASK_BIT_00;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[6].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_9_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[7].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_11_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[8].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_13_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[9].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_15_POS);
                        // Data byte 3 holds three two-bit fields in bits 0-1, 2-3 and 4-5, each 0
                        // to 3, and bits 6 and 7 are not read. For 0x39, parameters 10, 11 and 12
                        // become 1, 2 and 3.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[10].parameter = incoming_packet[DATA_BYTE_3_POS] & MASK_BITS_00_01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[11].parameter = (incoming_packet[DATA_BYTE_3_POS] >> 2) & MASK_BITS_00_01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[12].parameter = (incoming_packet[DATA_BYTE_3_POS] >> 4) & MASK_BITS_00_01;
                        // Data bytes 4 to 7 hold four-bit fields, low nibble first. Bytes 4, 5 and
                        // 6 each give two parameters (13-14, 15-16 and 17-18), while byte 7 gives
                        // only its low nibble, to parameter 19. For data byte 4 = 0x3A, parameter
                        // 13 becomes 10 and parameter 14 becomes 3.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[13].parameter = incoming_packet[DATA_BYTE_4_POS] & MASK_BITS_00_03;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[14].parameter = (incoming_packet[DATA_BYTE_4_POS] >> 4) & MASK_BITS_00_03;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[15].parameter = incoming_packet[DATA_BYTE_5_POS] & MASK_BITS_00_03;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[16].parameter = (incoming_packet[DATA_BYTE_5_POS] >> 4) & MASK_BITS_00_03;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[17].parameter = incoming_packet[DATA_BYTE_6_POS] & MASK_BITS_00_03;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[18].parameter = (incoming_packet[DATA_BYTE_6_POS] >> 4) & MASK_BITS_00_03;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[19].parameter = incoming_packet[DATA_BYTE_7_POS] & MASK_BITS_00_03;
                    }
                    break;

                case MiscellaneousType.mainboard_current_consumption:
                    {
                        // One unsigned two-byte value, 0 to 65535, read from data bytes 1 and 2.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_1_POS);
                    }
                    break;

                case MiscellaneousType.battery_current_calibration:
                    {
                        // Both calibration values are two-byte fields at data bytes 1 and 3,
                        // converted to short so they keep their sign.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_1_POS));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_3_POS));
                    }
                    break;

                case MiscellaneousType.bluetooth_mainboard_serial_number:
                    {
                        // Only data byte 1 is stored, as a number from 0 to 255.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[DATA_BYTE_1_POS];
                    }
                    break;

                case MiscellaneousType.bluetooth_device_name:
                    {
                        // As in the previous case, only data byte 1 is stored, as a number from 0
                        // to 255.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[DATA_BYTE_1_POS];
                    }
                    break;

                case MiscellaneousType.bluetooth_test:
                    {
                        // Here parameter 1 carries two values: its number is data byte 1, and its
                        // string is the 12 characters of data bytes 2 to 13. The text therefore
                        // starts one byte later than in the marker and MAC address cases.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[DATA_BYTE_1_POS];
                        // Cleared before the loop appends, so the string holds exactly this
                        // reply's 12 characters.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter_string = String.Empty;
                        for (byte incoming_bytes = 0; incoming_bytes < 12; incoming_bytes++)
                        {
                            // Each byte maps to the char with the same code, as in the marker
                            // case, so zero bytes stay inside the string.
                            Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter_string += Convert.ToChar(incoming_packet[DATA_BYTE_2_POS + incoming_bytes]).ToString();
                        }
                    }
                    break;

                case MiscellaneousType.mow_configuration:
                    {
                        // A byte, then a signed two-byte value at data bytes 2 and 3, then a byte
                        // at data byte 4.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[DATA_BYTE_1_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_2_POS));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = incoming_packet[DATA_BYTE_4_POS];
                    }
                    break;

                case MiscellaneousType.drive_configuration:
                    {
                        // Signed two-byte values at data bytes 1 and 3 are followed by a single
                        // byte at 5, so the last signed value starts at data byte 6, right after
                        // it.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_1_POS));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_3_POS));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = incoming_packet[DATA_BYTE_5_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[4].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_6_POS));
                    }
                    break;

                case MiscellaneousType.bluetooth_final_test:
                    {
                        // A single byte from data byte 1, 0 to 255.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[DATA_BYTE_1_POS];
                    }
                    break;

                case MiscellaneousType.battery_current:
                    {
                        // The two-byte fields are stored with their parameter indices swapped in
                        // pairs: data bytes 1, 3, 5 and 7 go to parameters 2, 1, 4 and 3. A reader
                        // taking parameter 1 therefore gets the second field in the packet, and
                        // parameter 3 gets the fourth.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_1_POS)); //actual current is stored firstly ammeter current is stored
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_3_POS));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[4].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_5_POS));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_7_POS));
                    }
                    break;

                case MiscellaneousType.bluetooth_robot_mac_address:
                    {
                        // Unlike the other string cases, this one writes the string of parameter
                        // 0. That parameter's number already holds the reply type from before the
                        // switch, so the entry carries both the type and the 12 characters from
                        // data bytes 1 to 12.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[0].parameter_string = String.Empty;
                        for (byte incoming_bytes = 0; incoming_bytes < 12; incoming_bytes++)
                        {
                            Response_info[(int)ApiMessageId.miscellaneous].api_parameters[0].parameter_string += Convert.ToChar(incoming_packet[DATA_BYTE_1_POS + incoming_bytes]).ToString();
                        }
                    }
                    break;

                case MiscellaneousType.eeprom_params_check_default:
                    {
                        // One unsigned two-byte value from data bytes 1 and 2.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_1_POS);
                    }
                    break;

                case MiscellaneousType.rom_memory_partition_crc:
                    {
                        // Two unsigned two-byte values at data bytes 1 and 3, each 0 to 65535.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_1_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_3_POS);
                    }
                    break;

                case MiscellaneousType.menu_place_id_get:
                    {
                        // One unsigned two-byte value from data bytes 1 and 2.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_1_POS);
                    }
                    break;

                case MiscellaneousType.inactive_time_set:
                    {
                        // One byte, data byte 1, stored as 0 to 255.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[DATA_BYTE_1_POS];
                    }
                    break;

                case MiscellaneousType.coprocessor_get_wire_history_frequencies_table:
                    {
                        // When the length byte does not exceed
                        // 40, no table parameters are written.
                        // The previous values stay in place.
                        if (incoming_packet[DATA_LENGTH_POS] > 40)
                        {
                            // Each pass reads a signed two-byte value at offset 8 plus the step
                            // offset into the next parameter, starting at parameter 1. The loop
                            // continues while the step offset is at most the length byte minus
                            // DATA_BYTE_2_POS (9). For a length byte of 48 the limit is 39, so
                            // step offsets 0 to 38 give 20 values in parameters 1 to 20, the last
                            // read from offsets 46 and 47. For 41, the limit is 32, which gives 17
                            // values. Both counters are bytes, but the limit is at most 246, so
                            // the step offset stops at 248 without wrapping.
                            for (byte incoming_bytes = 0, api_parameter_number = 1; incoming_bytes <= (incoming_packet[DATA_LENGTH_POS] - DATA_BYTE_2_POS); incoming_bytes += 2, api_parameter_number++)
                            {
                                Response_info[(int)ApiMessageId.miscellaneous].api_parameters[api_parameter_number].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_1_POS + incoming_bytes));
                            }
                        }
                    }
                    break;

                case MiscellaneousType.coprocessor_get_settings:
                    {
                        // A byte, then unsigned two-byte values at data bytes 2 and 4, then three
                        // signed ones at 6, 8 and 10. The deepest read starts at offset 17.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[DATA_BYTE_1_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_2_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_4_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[4].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_6_POS));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[5].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_8_POS));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[6].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_10_POS));
                    }
                    break;

                case MiscellaneousType.coprocessor_get_version:
                    {
                        // An unsigned two-byte value at data bytes 1 and 2, followed by single
                        // bytes at data bytes 3 and 4.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, DATA_BYTE_1_POS);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = incoming_packet[DATA_BYTE_3_POS];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = incoming_packet[DATA_BYTE_4_POS];
                    }
                    break;
            }
        }
    }
}
