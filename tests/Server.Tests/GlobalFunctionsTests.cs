/*
 * Checks the byte and number helpers of GlobalFunctions against worked values: big-endian field
 * reads and writes, two's-complement sign conversion, the frame checksum, EEPROM lookup by id,
 * parsing of comma and colon lists, and conversion of robot values to display strings.
 */
using System.Collections.Generic;
using System.Linq;
using Server.Global_Variables;
using Xunit;

namespace Server.Tests
{
    public class GlobalFunctionsTests
    {
        [Fact]
        public void Multi_byte_fields_are_most_significant_byte_first_and_signed_as_twos_complement()
        {
            byte[] bytes = { 0xFF, 0xFE, 0x12, 0x34 };
            Assert.Equal(0xFFFE, GlobalFunctions.Convert_byte_array_to_ushort_value(bytes, 0));
            // 0xFFFE read as a 16-bit signed value is 65534 - 65536 = -2.
            Assert.Equal(-2, GlobalFunctions.Convert_ushort_to_short(0xFFFE));
            Assert.Equal(0xFFFE1234u, GlobalFunctions.Convert_byte_array_to_ulong_value(bytes, 0));
            // 0xFFFE1234 is 4294840884, and subtracting 2^32 gives -126412.
            Assert.Equal(-126412, GlobalFunctions.Convert_byte_array_to_slong_value(bytes, 0));
            Assert.Equal(-1, GlobalFunctions.Convert_ulong_to_slong(0xFFFFFFFF));
            Assert.Equal(-128, GlobalFunctions.Convert_ubyte_to_sbyte(0x80));
            // 283 is 0x011B, so the high byte 0x01 comes first.
            Assert.Equal(new byte[] { 0x01, 0x1B }, GlobalFunctions.Convert_short_value_to_byte_array(283));
            Assert.Equal(new byte[] { 0xFF, 0xFE, 0x12, 0x34 }, GlobalFunctions.Convert_long_value_to_byte_array(0xFFFE1234));
        }

        [Fact]
        public void Checksum_adds_the_bytes_before_the_checksum_slot()
        {
            byte[] frame = { 0xAA, 0x07, 0x01, 0x0F, 0x80, 0x90, 0x55 };
            // The six bytes sum to 465, which is 0xD1 modulo 256; the last byte, in the checksum
            // slot, is not added.
            Assert.Equal((byte)((0xAA + 0x07 + 0x01 + 0x0F + 0x80 + 0x90) % 256), GlobalFunctions.Check_sum(frame, 7));
            // With the slot byte removed the result is the same, so Check_sum reads only the first
            // length - 1 bytes.
            Assert.Equal(GlobalFunctions.Check_sum(frame, 7), GlobalFunctions.Check_sum(frame.Take(6).ToArray(), 7));
        }

        [Fact]
        public void Eeprom_values_are_found_by_id_not_by_position()
        {
            var values = new List<GlobalVariables.APIEepromParameterType>
            {
                new GlobalVariables.APIEepromParameterType("a", 530) { Parameter_value = 5, Parameter_default_value = 6 },
                new GlobalVariables.APIEepromParameterType("b", 534) { Parameter_value = -1 },
            };
            // Lookup matches Parameter_id, not list position; true asks for the default value, and
            // an unknown id gives 0.
            Assert.Equal(-1, GlobalFunctions.Get_eeprom_value_by_id(534, values));
            Assert.Equal(6, GlobalFunctions.Get_eeprom_value_by_id(530, values, true));
            Assert.Equal(0, GlobalFunctions.Get_eeprom_value_by_id(1, values));
        }

        [Fact]
        public void Db_strings_parse_to_lists()
        {
            Assert.Empty(GlobalFunctions.Convert_db_string_format_to_List_int(""));
            Assert.Equal(new[] { 1, 2, 30 }, GlobalFunctions.Convert_db_string_format_to_List_int("1, 2,30"));
            Assert.Equal(new[] { "ESB1", "ESB2" }, GlobalFunctions.Convert_db_string_format_to_List("ESB1,ESB2"));
            Assert.Empty(GlobalFunctions.Convert_db_complex_string_to_list(""));
            // Entries are separated by ';' and each splits at ':' into two comma lists, so the
            // second entry is 4,5 and 20,21.
            var entries = GlobalFunctions.Convert_db_complex_string_to_list("3:10;4,5:20,21");
            Assert.Equal(2, entries.Count);
            Assert.Equal(new[] { 4, 5 }, entries[1].range1);
            Assert.Equal(new[] { 20, 21 }, entries[1].range2);
        }

        [Fact]
        public void Display_conversions_follow_the_settings_tables()
        {
            Assert.Equal("Misc 1", GlobalFunctions.Convert_marker_id_robot_to_pc(3));
            Assert.Equal("None", GlobalFunctions.Convert_marker_id_robot_to_pc(200));
            Assert.Equal("13:30", GlobalFunctions.Convert_time_minutes_robot_to_pc(810));
            // Hours are not wrapped at 24: 1500 minutes reads as 25:00.
            Assert.Equal("25:00", GlobalFunctions.Convert_time_minutes_robot_to_pc(1500));
            Assert.Equal("7.0", GlobalFunctions.Convert_robot_software_version_to_string(70000));
        }
    }
}
