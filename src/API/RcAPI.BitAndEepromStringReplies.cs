/*
 * Decodes robot replies for the built-in test (BIT) and the EEPROM string query into shared state.
 * The BIT handler unpacks 16-bit words from the packet into the "bit" entry of Response_info and
 * rebuilds 32-bit error and warning masks. It then pairs values with names from the global input
 * and output tables for the current test and robot type, and hands both lists to
 * Manager.Test_result_handler. The EEPROM handler lets the base class parse first, then copies
 * three strings from Response_info[9] into Manager's robot info.
 */
using Server.Global_Variables;
using Server;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server.API
{
    public partial class RcAPI:RobotAPI
    {
      
        public override void Analyze_incoming_bit_message(byte[] incoming_packet)
        {
            // The word at byte offset 6 goes into slot 0 whatever the packet length.
            Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[0].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 6);
            int bit_param_count = Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters.Count();
            // Byte 1 is read as the parameter count plus one; a value above 8 means the packet
            // carries the list starting at offset 8.
            var packet_parameters = (int)incoming_packet[1] - 1;
            if (packet_parameters > 8)
            {
                int num_of_errors = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 8);
                // Runs at most num_of_errors + 1 times, stopping early at the end of the slot list
                // or the packet. Slot i+1 gets the signed word at offset 8+2i, so slot 1 holds the
                // word at offset 8 itself.
                for (int i = 0; i <= num_of_errors && i + 1 < bit_param_count && 9 + (i * 2) < incoming_packet.Length; i++)
                {
                    Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[i + 1].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, (8 + (i * 2))));
                }
            }
            long num_of_in_params = Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[1].parameter, num_of_out_params = Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[2].parameter;

            // Masking with 0xffff undoes the sign extension from the short conversion: slot 3 =
            // 0x0001 and slot 4 = -2 (0xFFFE) give 0x1FFFE.
            long error = ((((Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[3].parameter) & 0xffff) << 16) + ((Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[4].parameter) & 0xffff));

            long warning = (((((Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[5].parameter) & 0xffff) << 16) + ((Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[6].parameter) & 0xffff)));
            List<string> names = new List<string>();
            List<string> vals = new List<string>();
            names.Add("Number of output parameters");
            names.Add("Number of input parameters");
            names.Add("Test Errors");
            names.Add("Test Warnings");
            vals.Add(num_of_in_params.ToString());
            vals.Add(num_of_out_params.ToString());
            vals.Add(String.Format("0X{0:X}", error));            
            vals.Add(String.Format("0X{0:X}", warning));
            foreach (var item in GlobalVariables.Bit_input_params_table)
            {
                if (item.test_id == RobotAPI.Bit_test_id && item.robot_type == (int)Manager.Robot_info.Robot_type)
                {
                    // Input names skip table entry 0, values start at slot 7, and the count is
                    // capped by num_of_out_params.
                    for (int i = 0; i < num_of_out_params && i + 1 < item.input_params.Count() && 7 + i < bit_param_count; i++)
                    {
                        names.Add(item.input_params[i+1].param_name);
                        vals.Add(Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[7 + i].parameter.ToString());

                    }

                }
            }
            foreach (var item in GlobalVariables.Bit_output_params_table)
            {
                if (item.test_id == RobotAPI.Bit_test_id && item.robot_type == (int)Manager.Robot_info.Robot_type)
                {
                    // Output values follow the input block, so with num_of_out_params = 3 they
                    // start at slot 10.
                    for (int i = 0; i < item.output_param_names.Count && i + num_of_out_params + 7 >= 0 && i + num_of_out_params + 7 < bit_param_count; i++)
                    {
                        names.Add(item.output_param_names[i]);
                        vals.Add(Response_info[Manager.Get_robot_api_message_id("bit")].api_parameters[i + num_of_out_params + 7].parameter.ToString());
                       
                    }
                    
                }
            }
            Manager.Test_result_handler(RobotAPI.Bit_test_id, names, vals, error, warning);
        }
        public override void Analyze_incoming_eeprom_string_get_message(byte[] incoming_packet)
        {
            // This must run first, because it fills the Response_info[9] strings that the next
            // lines read.
            base.Analyze_incoming_eeprom_string_get_message(incoming_packet);
            Manager.Robot_info.Robot_serial_number = Response_info[9].api_parameters[1].parameter_string;
            Manager.Robot_info.Mainboard_serial_number = Response_info[9].api_parameters[2].parameter_string;
            Manager.Robot_info.Mainboard_version_name = Response_info[9].api_parameters[0].parameter_string;
            Manager.last_mainboard_serial = Response_info[9].api_parameters[2].parameter_string;
        }

    }
}
