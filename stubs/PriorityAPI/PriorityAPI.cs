// Stand-in for the back-office (ERP) service client, compiled into the back end.
// It answers from a small table beside it (stubs/PriorityAPI/robots.txt, lines "serial=version",
// or the file named by the environment variable PRIORITY_TABLE) and records every call
// in Calls and, when the table's folder is found, in calls.log beside the table.
using System;
using System.Collections.Generic;
using System.IO;

namespace Server.API
{
    public static class PriorityAPI
    {
        public enum PriorityUpadateParamsProcedure
        {
            Mainboard_replacement,
        }

        private const string TABLE_RELATIVE_PATH = "stubs/PriorityAPI/robots.txt";
        private const string UNSUCCESSFUL = "Replacement procedure was: Unsuccessful";
        private static readonly object lock_obj = new object();

        /// <summary>Every call, oldest first, as one line of text.</summary>
        public static readonly List<string> Calls = new List<string>();

        /// <summary>The robot's software version number as decimal text when its serial number is in the table, else the "Unsuccessful" message.</summary>
        public static string Update_priority_parameters(string robot_serial_number, int robot_type, int mainboard_version, string mainboard_serial_number, PriorityUpadateParamsProcedure procedure)
        {
            string table_path = Find_table();
            string version = null;
            if (table_path != null && robot_serial_number != null)
                Read_table(table_path).TryGetValue(robot_serial_number.Trim(), out version);
            string result = version ?? UNSUCCESSFUL;
            Record(table_path, "Update_priority_parameters robot_serial_number=" + robot_serial_number + " robot_type=" + robot_type +
                " mainboard_version=" + mainboard_version + " mainboard_serial_number=" + mainboard_serial_number +
                " procedure=" + procedure + " -> " + (table_path == null ? UNSUCCESSFUL + " (no table found)" : result));
            return result;
        }

        /// <summary>Records the robot's main board version; nothing to tell the user.</summary>
        public static string Update_priority_mainboard_version(string robot_serial_number, int robot_type, string mainboard_serial_number, int mainboard_version)
        {
            Record(Find_table(), "Update_priority_mainboard_version robot_serial_number=" + robot_serial_number + " robot_type=" + robot_type +
                " mainboard_serial_number=" + mainboard_serial_number + " mainboard_version=" + mainboard_version);
            return string.Empty;
        }

        /// <summary>PRIORITY_TABLE if set, else stubs/PriorityAPI/robots.txt under the working directory or one of its parents.</summary>
        private static string Find_table()
        {
            string from_environment = Environment.GetEnvironmentVariable("PRIORITY_TABLE");
            if (!string.IsNullOrEmpty(from_environment))
                return File.Exists(from_environment) ? Path.GetFullPath(from_environment) : null;
            for (DirectoryInfo folder = new DirectoryInfo(Directory.GetCurrentDirectory()); folder != null; folder = folder.Parent)
            {
                string candidate = Path.Combine(folder.FullName, TABLE_RELATIVE_PATH);
                if (File.Exists(candidate)) return candidate;
            }
            return null;
        }

        private static Dictionary<string, string> Read_table(string table_path)
        {
            var table = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string[] lines;
            try { lines = File.ReadAllLines(table_path); }
            catch (IOException) { return table; }
            foreach (string raw_line in lines)
            {
                string line = raw_line.Trim();
                int equals = line.IndexOf('=');
                if (line.Length == 0 || line.StartsWith("#") || equals <= 0) continue;
                table[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
            return table;
        }

        private static void Record(string table_path, string entry)
        {
            lock (lock_obj)
            {
                Calls.Add(entry);
                if (table_path == null) return;
                try
                {
                    File.AppendAllText(Path.Combine(Path.GetDirectoryName(table_path), "calls.log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + entry + Environment.NewLine);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }
    }
}
