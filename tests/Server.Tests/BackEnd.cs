using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Server;
using Server.Events;
using Server.Global_Variables;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Server.Tests
{
    /// <summary>
    /// The back end started once for all tests as the start (Program) starts it, with every
    /// published event recorded. The stand-ins must be up (stubs/up).
    /// </summary>
    public static class BackEnd
    {
        public static readonly string Root = Find_root();
        private static readonly List<BaseEventArgs> events = new List<BaseEventArgs>();
        // Where each board's log stood when a board was last connected: the settings read that follows comes after it.
        private static readonly Dictionary<string, long> connected_log_lengths = new Dictionary<string, long>();

        static BackEnd()
        {
            // As the start runs: from the repository root, where the board links COM7 and COM8 are.
            Directory.SetCurrentDirectory(Root);
            Publisher.Instance.Event_published += (sender, e) =>
            {
                lock (events)
                {
                    if (Is_connection(e))
                        foreach (string port in new[] { "COM7", "COM8" })
                            connected_log_lengths[port] = Board_log_length(port);
                    events.Add(e);
                }
            };
            Manager.Add_new_device(GlobalVariables.DeviceType.Engineering_file, GlobalVariables.ConnectionType.Serial_port);
            Manager.Client_up();
        }

        /// <summary>
        /// Connects the board on port (COM7 = RS, COM8 = RC) unless it is the one connected, and
        /// waits until its identity and settings are read (for the connected one, the read that
        /// followed its last connection).
        /// </summary>
        public static void Connect(string port, GlobalVariables.RobotType robot_type)
        {
            int mark;
            long offset;
            if (Manager.Robot_info.Robot_type == robot_type && Manager.Robot_api.Robot_communication_device.Get_port_name() == port)
                lock (events)
                {
                    mark = events.FindLastIndex(Is_connection);
                    offset = connected_log_lengths[port];
                }
            else
            {
                mark = Mark();
                offset = Board_log_length(port);
                Manager.Find_robot(true, port);
            }
            Assert.NotNull(Wait<ConnectedRobotChangeEvent>(mark, e => e.Robot_type == robot_type, 20000));
            Assert.NotNull(Wait<EepromParametersResponseEvent>(mark, e => e.All_params_returned && e.All_params_requested, 60000));
            Assert.True(Until(() => !Manager.Robot_get_setting_enable));
            // The read ends by writing the debug bitmap (id 42) back after the parameter values: wait until the board has it.
            string debug_bitmap_set = string.Format(" {0:X2} ", Manager.Get_robot_api_message_id("eeprom_param_set"));
            string params_get = string.Format(" {0:X2} ", Manager.Get_robot_api_message_id("eeprom_params_get"));
            Assert.True(Until(() => Board_frames(port, offset).SkipWhile(f => f.Length < 12 || f.Substring(8, 4) != params_get)
                .Any(f => f.Length > 23 && f.Substring(8, 4) == debug_bitmap_set && f.Substring(18, 5) == "00 2A")));
            Thread.Sleep(50);
        }

        static bool Is_connection(BaseEventArgs e)
        {
            return e is ConnectedRobotChangeEvent connected && connected.Robot_type != GlobalVariables.RobotType.None;
        }

        /// <summary>The frames a board received since offset (its stand-in's log, one hex frame a line).</summary>
        public static List<string> Board_frames(string port, long offset = 0)
        {
            using (FileStream log = new FileStream(Path.Combine(Root, "stubs", "robot", port + ".log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                log.Seek(offset, SeekOrigin.Begin);
                return new StreamReader(log).ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries).ToList();
            }
        }

        public static long Board_log_length(string port)
        {
            return new FileInfo(Path.Combine(Root, "stubs", "robot", port + ".log")).Length;
        }

        static string Find_root()
        {
            string folder = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "stubs", "up")))
                folder = Path.GetDirectoryName(folder);
            return folder;
        }

        /// <summary>The position from which Wait looks for events.</summary>
        public static int Mark()
        {
            lock (events) return events.Count;
        }

        /// <summary>The first event of type T published since mark that fits, or null after the timeout.</summary>
        public static T Wait<T>(int mark, Func<T, bool> fits = null, int timeout_ms = 10000) where T : BaseEventArgs
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout_ms);
            do
            {
                lock (events)
                {
                    T found = events.Skip(mark).OfType<T>().FirstOrDefault(e => fits == null || fits(e));
                    if (found != null)
                        return found;
                }
                Thread.Sleep(50);
            } while (DateTime.Now < end);
            return null;
        }

        public static bool Until(Func<bool> condition, int timeout_ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout_ms);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
