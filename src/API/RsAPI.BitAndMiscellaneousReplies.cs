/*
 * Turns reply packets from the robot into values in the shared Response_info table, and passes
 * some of them on to Manager. Every reader indexes the raw packet directly: byte 1 holds a length,
 * and a 16-bit value at offset 6 opens the payload. The BIT reply fills the "bit" entry's slots,
 * builds two index-aligned lists of names and texts from them and from the GlobalVariables
 * parameter tables, and hands both lists to Manager.Test_result_handler. The EEPROM string reply
 * runs the base handler first and then copies three of its strings into Manager.Robot_info. The
 * miscellaneous reply stores its subtype in slot 0 and then decodes a payload whose layout depends
 * on that subtype.
 */
using Server.Global_Variables;
using System;
using System.Collections.Generic;
using System.Linq;

using Server.Properties;


namespace Server.API
{
    public partial class RsAPI : RobotAPI
    {
        // Analyze_incoming_bit_message function analyze incoming Hal Lite BIT message and put the results into Response_message buffer
        public override void Analyze_incoming_bit_message(byte[] incoming_packet)
        {                                   
            // Slot 0 takes the 16-bit value at bytes 6-7. Slots 1 and up are only written inside
            // the length check below, so a short reply leaves them holding whatever an earlier
            // reply stored.
            Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[0].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 6);

            // The length byte minus one. For example, a byte 1 of 20 gives 19, which is above 8,
            // so the counted values are read.
            int data_length = incoming_packet[1] - 1;

            // The number of slots in the "bit" entry. It bounds every loop that writes or reads
            // those slots.
            int bit_parameters_count = Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters.Count();

            if (data_length > 8)
            {
                // The 16-bit value at bytes 8-9 sets how many more values follow.
                int params_count = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8);
                
                // Counter 0 reads bytes 8-9 again, so slot 1 receives the count itself, slot 2
                // gets bytes 10-11, and so on. The loop runs up to params_count + 1 times and
                // stops early when slots run out or the packet lacks the second byte of the pair.
                // With a 14-byte packet, counter 2 reads bytes 12-13, and counter 3 stops because
                // byte 15 is past the end.
                for (int counter = 0; counter <= params_count && counter + 1 < bit_parameters_count && 8 + (counter * 2) + 1 < incoming_packet.Length; counter++)
                {
                    // Each pair passes through Convert_ushort_to_short before it is stored. This
                    // is why the error and warning halves below are masked back to 16 bits.
                    Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[counter + 1].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8 + (counter * 2)));
                }
            }

            // Slot 1 is the count read from bytes 8-9 by the loop above.
            long output_params_count = Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[1].parameter;
            // Slot 2 is used below as the number of input values. It also fixes where the output
            // values start.
            long input_params_count = Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[2].parameter;
            // Slot 3 is the high half and slot 4 the low half. The 0xFFFF masks stop a negative
            // slot from filling the upper bits with ones. For example, slot 3 = 1 and slot 4 = 2
            // give 0x10002.
            long errors = (Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[3].parameter & 0xFFFF) << 16 | Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[4].parameter & 0xFFFF;
            // Built the same way from slot 5 (high) and slot 6 (low).
            long warnings = (Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[5].parameter & 0xFFFF) << 16 | Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[6].parameter & 0xFFFF;

            // Names and values are added in pairs, so the same index in both lists describes one
            // result line.
            List<string> test_result_names = new List<string>();
            List<string> test_result_values = new List<string>();

            test_result_names.Add("Number of output parameters");
            test_result_names.Add("Number of input parameters");
            test_result_names.Add("Test Errors");
            test_result_names.Add("Test Warnings");

            test_result_values.Add(output_params_count.ToString());
            test_result_values.Add(input_params_count.ToString());
            // Printed in upper-case hex behind a "0X" prefix. An errors value of 0x10002 becomes
            // "0X10002".
            test_result_values.Add(string.Format("0X{0:X}", errors));
            test_result_values.Add(string.Format("0X{0:X}", warnings));

            // search for input parameters
            foreach (GlobalVariables.BitTestInputParam input_params in GlobalVariables.Bit_input_params_table)
            {
                // Only table entries for the current Bit_test_id and robot type add anything. If
                // several entries match, each one appends its own lines.
                if (input_params.test_id == Bit_test_id && input_params.robot_type == (int)Manager.Robot_info.Robot_type)
                {
                    // Input values start at slot 7. The loop ends at the input count or the last
                    // slot, whichever comes first, and a zero or negative count adds nothing.
                    for (int k = 0; k < input_params_count && 7 + k < bit_parameters_count; k++)
                    {
                        // Names are taken from position k + 1, so the table's first name entry is
                        // not used here.
                        test_result_names.Add(input_params.input_params[k + 1].param_name);
                        test_result_values.Add(Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[7 + k].parameter.ToString());
                    }
                }
            }

            // search for output parameters
            foreach (GlobalVariables.BitTestOutputParam output_params in GlobalVariables.Bit_output_params_table)
            {
                if (output_params.test_id == Bit_test_id && output_params.robot_type == (int)Manager.Robot_info.Robot_type)
                {
                    // One line is added for each name in the matching entry, until the slot bound
                    // below stops the loop.
                    for (int k = 0; k < output_params.output_param_names.Count; k++)
                    {
                        // Output values follow the input values: from slot 7 plus the input
                        // count. With an input count of 2, the first output value is read from
                        // slot 9.
                        long value_index = k + input_params_count + 7;
                        // Slot 2 can hold a negative number, and the table can list more names
                        // than there are slots. Either case ends the loop, so the trailing output
                        // names are left out of the result.
                        if (value_index < 0 || value_index >= bit_parameters_count)
                        {
                            break;
                        }

                        test_result_names.Add(output_params.output_param_names[k]);
                        // The same index as value_index, read only after the bound check above has
                        // passed.
                        test_result_values.Add(Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[k  + input_params_count + 7].parameter.ToString());
                    }
                }
            }

            // raising up the information about new test result
            Manager.Test_result_handler(Bit_test_id, test_result_names, test_result_values, errors, warnings);
        }


        // Analyze_incoming_eeprom_string_get_message function analyze incoming RS API EEPROM string get message and put the results into Response_message buffer
        public override void Analyze_incoming_eeprom_string_get_message(byte[] incoming_packet)
        {
            // The base implementation runs first. The assignments below read slots 0-2 of the
            // eeprom_string_get entry after it returns.
            base.Analyze_incoming_eeprom_string_get_message(incoming_packet);

            // Slot 1 goes to the robot serial, slot 2 to the mainboard serial, and slot 0 to the
            // version name.
            Manager.Robot_info.Robot_serial_number = Response_info[(int)ApiMessageId.eeprom_string_get].api_parameters[1].parameter_string;
            Manager.Robot_info.Mainboard_serial_number = Response_info[(int)ApiMessageId.eeprom_string_get].api_parameters[2].parameter_string;
            Manager.Robot_info.Mainboard_version_name = Response_info[(int)ApiMessageId.eeprom_string_get].api_parameters[0].parameter_string;

            // The slot 2 string is also kept in Manager.last_mainboard_serial, next to the copy in
            // Robot_info.
            Manager.last_mainboard_serial = Response_info[(int)ApiMessageId.eeprom_string_get].api_parameters[2].parameter_string;
        }


        // Analyze_incoming_miscellaneous_message function analyze incoming Miscellaneous message and put the results into Response_message buffer
        public override void Analyze_incoming_miscellaneous_message(byte[] incoming_packet)
        {
            // The subtype is the 16-bit value at bytes 6-7, cast to the enum. A value that matches
            // no case below leaves only slot 0 updated.
            MiscellaneousType miscellaneous_message_type = (MiscellaneousType)GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 6);

            // Slot 0 always holds the subtype, whatever the case below writes.
            Response_info[(int)ApiMessageId.miscellaneous].api_parameters[0].parameter = (int)miscellaneous_message_type;

            switch (miscellaneous_message_type)
            {
                case (MiscellaneousType.ds_nearby):
                    {
                        // One byte at offset 8 goes to slot 1.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[8];
                    }
                    break;

                case (MiscellaneousType.vb_on_off):
                    {
                        // This subtype reads no payload. Slot 0 already holds the subtype, so
                        // every other slot keeps its earlier value.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[0].parameter = (int)miscellaneous_message_type;
                    }
                    break;

                case (MiscellaneousType.eeprom_param_id_number):
                    {
                        // Two 16-bit values, from bytes 8-9 and 10-11.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 10);
                    }
                    break;

                case (MiscellaneousType.mainboard_current_consumption):
                    {
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8);
                    }
                    break;

                case (MiscellaneousType.battery_current_calibration):
                    {
                        // Both 16-bit values pass through Convert_ushort_to_short, while the
                        // previous case stores its values as read.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 10));
                    }
                    break;

                case (MiscellaneousType.mow_configuration):
                    {
                        // The fields are packed with no padding: one byte at 8, a 16-bit value at
                        // 9-10, and one byte at 11.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[8];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 9));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = incoming_packet[11];
                    }
                    break;

                case (MiscellaneousType.drive_configuration):
                    {
                        // The layout is 8-9, 10-11, a single byte at 12, and 13-14. The packet
                        // must reach byte 14.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 10));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = incoming_packet[12];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[4].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 13));
                    }
                    break;

                case (MiscellaneousType.bluetooth_mainboard_serial_number):
                    {
                        // Only byte 8 is read into slot 1 as a number. This case builds no string.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[8];                      
                    }
                    break;


                case (MiscellaneousType.bluetooth_device_name):
                    {
                        // The same one-byte read as the previous case.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[8];
                    }
                    break;

                case (MiscellaneousType.bluetooth_test):
                    {
                        // Slot 1 holds both the status byte at offset 8 and a 12-character string
                        // made from bytes 9-20.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[8];
                        // Clearing the string first stops a repeated reply from adding onto the
                        // previous text.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter_string = string.Empty;
                        // Convert.ToChar turns each byte into the character with that code, so 12
                        // bytes give exactly 12 characters. The packet must be at least 21 bytes
                        // long.
                        for (int i = 0; i <= 11; i++) Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter_string += (Convert.ToChar(incoming_packet[9 + i]).ToString());
                    }
                    break;

                case (MiscellaneousType.bluetooth_final_test):
                    {
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[8];
                    }
                    break;

                case (MiscellaneousType.battery_current):
                    {
                        // The packet order and the slot order differ. Offset 8 goes to slot 2, 10
                        // to slot 1, 12 to slot 4 and 14 to slot 3, so the two pairs are swapped.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 10));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[4].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 12));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 14));
                    }
                    break;

                case (MiscellaneousType.zones_information):
                    {
                        // Bytes 8 to 22 go one by one into slots 1 to 15.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[8];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = incoming_packet[9];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = incoming_packet[10];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[4].parameter = incoming_packet[11];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[5].parameter = incoming_packet[12];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[6].parameter = incoming_packet[13];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[7].parameter = incoming_packet[14];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[8].parameter = incoming_packet[15];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[9].parameter = incoming_packet[16];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[10].parameter = incoming_packet[17];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[11].parameter = incoming_packet[18];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[12].parameter = incoming_packet[19];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[13].parameter = incoming_packet[20];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[14].parameter = incoming_packet[21];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[15].parameter = incoming_packet[22];
                        // The wide fields sit 4 bytes apart, from offset 23 up to 51, and the byte
                        // fields resume at 55. The offsets alternate between two slot runs: 23,
                        // 31, 39 and 47 fill slots 16-19, and 27, 35, 43 and 51 fill slots 20-23.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[16].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, 23);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[17].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, 31);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[19].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, 47);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[18].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, 39);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[20].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, 27);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[21].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, 35);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[22].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, 43);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[23].parameter = (int)GlobalFunctions.Convert_byte_array_to_ulong_value(incoming_packet, 51);
                        // Bytes 55 to 69 go one by one into slots 24 to 38.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[24].parameter = incoming_packet[55];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[25].parameter = incoming_packet[56];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[26].parameter = incoming_packet[57];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[27].parameter = incoming_packet[58];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[28].parameter = incoming_packet[59];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[29].parameter = incoming_packet[60];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[30].parameter = incoming_packet[61];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[31].parameter = incoming_packet[62];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[32].parameter = incoming_packet[63];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[33].parameter = incoming_packet[64];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[34].parameter = incoming_packet[65];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[35].parameter = incoming_packet[66];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[36].parameter = incoming_packet[67];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[37].parameter = incoming_packet[68];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[38].parameter = incoming_packet[69];
                        // Byte 70 is split into flags: bit 0 goes to slot 39, up to bit 6 in slot
                        // 45, and bit 7 is not read. A byte of 0x05 sets slots 39 and 41 to 1 and
                        // the rest to 0.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[39].parameter = incoming_packet[70] & 0x01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[40].parameter = (incoming_packet[70] >> 1) & 0x01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[41].parameter = (incoming_packet[70] >> 2) & 0x01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[42].parameter = (incoming_packet[70] >> 3) & 0x01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[43].parameter = (incoming_packet[70] >> 4) & 0x01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[44].parameter = (incoming_packet[70] >> 5) & 0x01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[45].parameter = (incoming_packet[70] >> 6) & 0x01;
                       // A 16-bit value from bytes 71-72, followed by three single bytes at 73-75.
                       // The packet must be at least 76 bytes long.
                       Response_info[(int)ApiMessageId.miscellaneous].api_parameters[46].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 71);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[47].parameter = incoming_packet[73];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[48].parameter = incoming_packet[74];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[49].parameter = incoming_packet[75];
                    }
                    break;

                case (MiscellaneousType.bluetooth_robot_mac_address):
                    {
                        // The MAC text goes into slot 0's string, while slot 0's number keeps the
                        // subtype. The string is cleared first so that replies do not pile up.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[0].parameter_string = string.Empty;
                        // Twelve bytes from offset 8 become twelve characters, so the packet needs
                        // at least 20 bytes.
                        for (int i = 0; i <= 11; i++) Response_info[(int)ApiMessageId.miscellaneous].api_parameters[0].parameter_string += (Convert.ToChar(incoming_packet[8 + i]).ToString());
                    }
                    break;

                case (MiscellaneousType.robot_state):
                    {
                        // Bits 0-1 of byte 8 form a value from 0 to 3 in slot 1, and bits 2-7 go
                        // one each into slots 2-7. For example, 0xA6 gives slot 1 = 2 and sets
                        // slots 2, 5 and 7 to 1.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[8] & 0x03;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = (incoming_packet[8] >> 2) & 0x01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = (incoming_packet[8] >> 3) & 0x01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[4].parameter = (incoming_packet[8] >> 4) & 0x01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[5].parameter = (incoming_packet[8] >> 5) & 0x01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[6].parameter = (incoming_packet[8] >> 6) & 0x01;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[7].parameter = (incoming_packet[8] >> 7) & 0x01;

                        // Bits 0-2 of byte 9 give 0-7 in slot 9, and bits 3-4 give 0-3 in slot 10.
                        // Bits 5-7 are not read.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[9].parameter = incoming_packet[9] & 0x07;
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[10].parameter = (incoming_packet[9] >> 3) & 0x03;

                        // Slot 11 takes all of byte 10, bit 7 included, and that bit is also
                        // copied on its own into slot 8. A byte of 0x83 gives slot 11 = 131 and
                        // slot 8 = 1.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[11].parameter = incoming_packet[10];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[8].parameter = (incoming_packet[10] >> 7) & 0x01;

                        // Two 16-bit values, from bytes 11-12 and 13-14.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[12].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 11);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[13].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 13);
                    }
                    break;

                case (MiscellaneousType.eeprom_params_check_default):
                    {
                        // One 16-bit value from bytes 8-9 goes to slot 1.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8);
                    }
                    break;

                case (MiscellaneousType.rom_memory_partition_crc):
                    {
                        // Two 16-bit values, from bytes 8-9 and 10-11.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 10);
                    }
                    break;

                case (MiscellaneousType.menu_place_id_get):
                    {
                        // One 16-bit value from bytes 8-9.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8);                    
                    }
                    break;

                case (MiscellaneousType.inactive_time_set):
                    {
                        // A single byte at offset 8.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[8];
                    }
                    break;

                case (MiscellaneousType.coprocessor_get_wire_history_frequencies_table):
                    {
                        // The table is decoded only when the length byte is above 40. Otherwise
                        // slots 1 and up keep their earlier values.
                        if (incoming_packet[1] > 40) 
                        {
                            // i steps by 2 from 0 up to n = length - 9, inclusive, so each step
                            // reads bytes 8+i and 9+i into slot i/2 + 1. With a length byte of 41,
                            // n is 32, which gives 17 values in slots 1-17, the last one read from
                            // bytes 40-41.
                            for (int i = 0, n = incoming_packet[1] - 9; i <= n; i += 2)
                            {
                                Response_info[(int)ApiMessageId.miscellaneous].api_parameters[i / 2 + 1].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8 + i));
                            }
                        }                       
                    }
                    break;

                case (MiscellaneousType.coprocessor_get_settings):
                    {
                        // The layout is a byte at 8, 16-bit values at 9 and 11 stored as read,
                        // then three values at 13, 15 and 17 passed through
                        // Convert_ushort_to_short.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = incoming_packet[8];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 9);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 11);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[4].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 13));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[5].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 15));
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[6].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 17));
                    }
                    break;

                case (MiscellaneousType.coprocessor_get_version):
                    {
                        // A 16-bit value from bytes 8-9, followed by single bytes at 10 and 11.
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[1].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8);
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[2].parameter = incoming_packet[10];
                        Response_info[(int)ApiMessageId.miscellaneous].api_parameters[3].parameter = incoming_packet[11];
                    }
                    break;
            }
        }
    }
}
