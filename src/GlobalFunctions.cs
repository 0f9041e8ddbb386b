using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Server.Global_Variables;

namespace Server
{
    /// <summary>
    /// Conversions shared by the robot APIs. Multi-byte fields on the wire are most significant
    /// byte first; "short" is 2 bytes and "long" 4 bytes, signed values are two's complement.
    /// </summary>
    public static class GlobalFunctions
    {
        public static ushort Convert_byte_array_to_ushort_value(byte[] array, int index)
        {
            return (ushort)((array[index] << 8) | array[index + 1]);
        }

        public static uint Convert_byte_array_to_ulong_value(byte[] array, int index)
        {
            return ((uint)array[index] << 24) | ((uint)array[index + 1] << 16) | ((uint)array[index + 2] << 8) | array[index + 3];
        }

        public static long Convert_byte_array_to_slong_value(byte[] array, int index)
        {
            return Convert_ulong_to_slong(Convert_byte_array_to_ulong_value(array, index));
        }

        public static short Convert_ushort_to_short(ushort value)
        {
            return unchecked((short)value);
        }

        public static int Convert_ulong_to_slong(uint value)
        {
            return unchecked((int)value);
        }

        public static sbyte Convert_ubyte_to_sbyte(byte value)
        {
            return unchecked((sbyte)value);
        }

        public static byte[] Convert_short_value_to_byte_array(short value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }

        public static byte[] Convert_long_value_to_byte_array(uint value)
        {
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// The frame checksum: the sum, modulo 256, of bytes 0 to length-2 (the checksum itself
        /// is the last byte of a frame of length bytes).
        /// </summary>
        public static byte Check_sum(byte[] packet, int length)
        {
            int sum = 0;
            for (int i = 0; i < length - 1; i++)
                sum += packet[i];
            return (byte)sum;
        }

        /// <summary>
        /// The value (or the default value) of the parameter with this id; 0 when the list has none.
        /// </summary>
        public static long Get_eeprom_value_by_id(int parameter_id, List<GlobalVariables.APIEepromParameterType> eeprom_param_values, bool get_default_value = false)
        {
            GlobalVariables.APIEepromParameterType parameter = eeprom_param_values?.Find(x => x.Parameter_id == parameter_id);
            if (parameter == null)
                return 0;
            return get_default_value ? parameter.Parameter_default_value : parameter.Parameter_value;
        }

        public static DataTable Get_table_with_columns(string[] column_names)
        {
            DataTable table = new DataTable();
            foreach (string column_name in column_names)
                table.Columns.Add(column_name);
            return table;
        }

        public static string Convert_distance_in_centimeters_to_string(long centimeters)
        {
            if (Properties.Settings.Default.distance_format_feet)
                return string.Format(CultureInfo.InvariantCulture, "{0:0.#} ft", centimeters / 30.48);
            return string.Format(CultureInfo.InvariantCulture, "{0:0.##} m", centimeters / 100.0);
        }

        /// <summary>
        /// The interval is a number of days between mowing cycles.
        /// </summary>
        public static string Convert_mow_cycle_interval_robot_to_pc(int value)
        {
            return value <= 1 ? "Every day" : string.Format("Every {0} days", value);
        }

        public static string Convert_marker_id_robot_to_pc(int marker_id)
        {
            if (marker_id >= 0 && marker_id < GlobalVariables.MARKER_NUMBER)
                return GlobalVariables.marker_name[marker_id];
            return GlobalVariables.marker_name[GlobalVariables.MARKER_NUMBER];
        }

        /// <summary>
        /// A stored date is year &lt;&lt; 16 | month &lt;&lt; 8 | day.
        /// </summary>
        public static string Convert_date_robot_to_pc(long value)
        {
            return string.Format("{0:00}/{1:00}/{2:0000}", value & 0xFF, (value >> 8) & 0xFF, (value >> 16) & 0xFFFF);
        }

        /// <summary>
        /// Minutes as clock text; a value of a day or more (a duration) as hours:minutes.
        /// </summary>
        public static string Convert_time_minutes_robot_to_pc(long minutes)
        {
            if (Properties.Settings.Default.time_format_twelve_hours && minutes >= 0 && minutes < GlobalVariables.TIME_MINUTE_IN_DAY)
                return DateTime.Today.AddMinutes(minutes).ToString("hh:mm tt", CultureInfo.InvariantCulture);
            return string.Format("{0:00}:{1:00}", minutes / 60, minutes % 60);
        }

        /// <summary>
        /// A software version number is release id * 10000 + test id, shown as "release.test".
        /// </summary>
        public static string Convert_robot_software_version_to_string(uint version)
        {
            return string.Format("{0}.{1}", version / 10000, version % 10000);
        }

        /// <summary>
        /// A DB list of integers, comma-separated ("1,2,3"); empty text gives an empty list.
        /// </summary>
        public static List<int> Convert_db_string_format_to_List_int(string text)
        {
            return Convert_db_string_format_to_List(text).Select(int.Parse).ToList();
        }

        public static List<string> Convert_db_string_format_to_List(string text)
        {
            return (text ?? string.Empty).Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
        }

        /// <summary>
        /// Entries separated by ';', each "k1,k2,...:v1,v2,..." (range1 before the colon, range2
        /// after), as the schema's comment (db/) states; empty text gives an empty list.
        /// </summary>
        public static List<GlobalVariables.DBComplexStringParse> Convert_db_complex_string_to_list(string text)
        {
            List<GlobalVariables.DBComplexStringParse> list = new List<GlobalVariables.DBComplexStringParse>();
            foreach (string entry in (text ?? string.Empty).Split(';').Where(x => x.Trim().Length > 0))
            {
                string[] ranges = entry.Split(':');
                GlobalVariables.DBComplexStringParse parse = new GlobalVariables.DBComplexStringParse();
                parse.range1 = Convert_db_string_format_to_List_int(ranges[0]);
                parse.range2 = ranges.Length > 1 ? Convert_db_string_format_to_List_int(ranges[1]) : new List<int>();
                list.Add(parse);
            }
            return list;
        }
    }
}
