/*
 * Keeps one robot link running: the static constructor loads settings and starts two background
 * threads. One probes serial ports or an HTTP link for a robot, then sends timed telemetry,
 * analog, connection-check and keep-alive requests; the other checks network and database reach,
 * reads the robot's eeprom settings and downloads changed remote files. Public methods forward
 * requests to the current Robot_api; several reset a signal, send, wait with a timeout, read the
 * reply from the shared Response_info list and publish an event. Set_robot_type tracks connection
 * and loss and swaps the API object, and enum lookups reflect on Robot_api's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.IO.Compression;
using Server.API;
using Server.Communication_Types;
using Server.Device_Types;
using Server.Global_Variables;
using static Server.Global_Variables.GlobalVariables;

namespace Server
{
    /// <summary>
    /// since this class is static there will be a single instance of it. while the program is running , managers constructors are called once.
    /// </summary>
    public static class Manager
    {
        /// <summary>
        /// Callers Reset this, send a request, then WaitOne with a timeout; a true result is taken
        /// to mean the reply is now in Response_info. It is created signalled, so a WaitOne with no
        /// Reset before it returns at once.
        /// </summary>
        public static AutoResetEvent Api_params_returned;
        /// <summary>
        /// Reply timeouts in milliseconds: the longer one is used for eeprom parameter replies, the
        /// shorter for telemetry, miscellaneous and configuration requests.
        /// </summary>
        public const int TIME_FOR_ROBOT_RESPONSE = 1000;
        public const int SHORT_TIME_FOR_ROBOT_RESPONSE = 500;
        /// <summary>
        /// Set_robot_type counts consecutive lost-robot reports and only clears the robot state
        /// once the count exceeds this value; with the counter starting at zero, that happens on
        /// the ninth report.
        /// </summary>
        public const int MAX_LOST_CONNECTION_TO_ROBOT = 7;
        /// <summary>
        /// Connection-check intervals: Set_robot_type switches to the connected value when a robot
        /// answers and to the short disconnected value on every lost report, so a missing robot is
        /// polled every 100 ms. The disconnected value also serves as a settle delay around
        /// burning.
        /// </summary>
        private const int ROBOT_CHECK_CONNECTION_ROBOT_CONNECTED_DEFAULT_TIME = 2000;
        private const int ROBOT_CHECK_CONNECTION_ROBOT_DISCONNECTED_DEFAULT_TIME = 100;
        private const int ROBOT_KEEP_ALIVE_DEFAULT_TIME = 10000;
        private const int ROBOT_TELEMETRY_DEFAULT_TIME = 200;
        private const int ROBOT_ANALOG_DATA_DEFAULT_TIME = 200;
        /// <summary>
        /// Connection_handler walks every device by its connection type, but Set_robot_type,
        /// Remote_access and the change event read only Devices[0], so the first device added sets
        /// the connection type used there.
        /// </summary>
        public static List<DeviceTypeAPI> Devices;
        public static Stopwatch Debuger_stopwatch;
        public static byte[] prividor_debug_DELETE;
        private static Thread Connection_handler_thread;
        private static Thread Background_tasks_handler_thread;
        /// <summary>
        /// Connection_handler waits on this at the start of each pass, so Reset pauses it before
        /// its next pass and Set resumes it.
        /// </summary>
        private static ManualResetEvent Robot_connection_thread_pause_event;
        /// <summary>
        /// Background_tasks_handler waits on this; it Resets it itself when nothing is left to do,
        /// and Robot_enable_get_settings and Check_for_new_files_to_download Set it to wake the
        /// thread.
        /// </summary>
        private static ManualResetEvent Robot_backgrond_thread_pause_event;
        public static bool Wait_for_user_response;
        public static bool Wait_for_bit_result;
        /// <summary>
        /// Selects which Testing handler Test_result_handler calls: Start_bit_test sets it,
        /// Start_test clears it.
        /// </summary>
        public static bool Is_bit_test;
        public static List<ResponseInfoType> Response_info;
        public static RobotAPI Robot_api;
        public static RobotConfigurationInfo Robot_info;
        /// <summary>
        /// Filled by Download_software_verion_from_ftp and read by Robot_burnning right after, as
        /// the file to burn.
        /// </summary>
        private static string software_version_local_full_path;
        /// <summary>
        /// Compared with Robot_info.Mainboard_serial_number in Set_robot_type; a non-null value
        /// that differs marks a different robot even when the type is the same.
        /// </summary>
        public static string last_mainboard_serial;
        /// <summary>
        /// In all_ports mode each search pass rebuilds the port list; in singel_port mode only the
        /// ports already in Search_robot_com_ports are tried.
        /// </summary>
        private static SearchRobotComPortMode Search_mode;
        public static DealerInfoType Dealer_info;
        /// <summary>
        /// Chooses Connection_handler's branch: while true the thread probes for a robot, while
        /// false it runs the periodic requests.
        /// </summary>
        public static bool Search_robot_enable;
        public static bool Robot_keep_alive_enable;
        public static bool Robot_connection_enable;
        public static bool Robot_telemetry_enable;
        public static bool Robot_analog_data_enable;
        public static bool Robot_get_eeprom_params_enable;
        public static bool Robot_get_eeprom_strings_enable;
        public static bool Robot_get_setting_enable;
        public static bool Robot_get_debug_enable;
        /// <summary>
        /// Intervals in milliseconds for the periodic requests. The telemetry and analog intervals
        /// are not set in the constructor, so they stay 0 until their enable methods run, and an
        /// enabled request with interval 0 fires on every pass.
        /// </summary>
        public static int Robot_Check_connection_time;
        public static int Robot_keep_alive_time;
        public static int Robot_telemetry_time;
        public static int Robot_analog_data_time;
        /// <summary>
        /// Ports probed in order during a search; Get_Comport_list puts recently used ports first,
        /// and a found robot narrows this to its single port.
        /// </summary>
        private static List<string> Search_robot_com_ports;
        /// <summary>
        /// Consecutive lost reports seen by Set_robot_type; reset to 0 whenever a robot type is
        /// reported.
        /// </summary>
        private static int robot_lost_connection;
        /// <summary>
        /// Each stopwatch is started by Start_robot_communication and restarted when its request is
        /// sent, so its elapsed time is the time since the last send and is compared against the
        /// matching interval.
        /// </summary>
        private static Stopwatch check_connection_stopwatch;
        private static Stopwatch keep_alive_connection_stopwatch;
        private static Stopwatch telemetry_connection_stopwatch;
        private static Stopwatch analog_reading_connection_stopwatch;
        /// <summary>
        /// Set true at the start of Check_network_connection and cleared by any failed ping,
        /// database connect or FTP listing; the background thread reads settings and downloads only
        /// while it is true.
        /// </summary>
        public static bool Sql_connection;
        /// <summary>
        /// Background_tasks_handler does nothing until Client_up sets this.
        /// </summary>
        public static bool client_up;
        /// <summary>
        /// Key is the remote HTTP file address, value the local target path; the background thread
        /// downloads and removes the first entry on each pass.
        /// </summary>
        public static Dictionary<string, string> Remote_server_files_to_download;
        public static bool Stm_files_exist;
        /// <summary>
        /// Set by Check_network_connection to the first host that answers a ping, or left at the
        /// last one tried when none answers.
        /// </summary>
        public static string Http_robotools_folder_path;
        public static string Ftp_robotools_folder_path;

        /// <summary>
        /// Runs once, on first use of Manager. The worker threads start first; the settings check
        /// must come before the port lookup below, because it guarantees Last_used_com_ports holds
        /// at least one entry for index 0.
        /// </summary>
        static Manager()
        {
            prividor_debug_DELETE = new byte[200];
            // Names whichever thread first touches Manager.
            Thread.CurrentThread.Name = "Manager Main thread";
            client_up = false;
            // initialize connection handler thread
            Connection_handler_thread = new Thread(() => { Connection_handler(); }) { IsBackground = true };
            Connection_handler_thread.Name = "Manager connection thread";
            Connection_handler_thread.Start();
            // initialize background tasks thread
            Background_tasks_handler_thread = new Thread(() => { Background_tasks_handler(); }) { IsBackground = true };
            Background_tasks_handler_thread.Name = "Manager Background thread";
            Background_tasks_handler_thread.Start();
            // initialize thread locks
            Robot_connection_thread_pause_event = new ManualResetEvent(true);
            Robot_backgrond_thread_pause_event = new ManualResetEvent(true);
            // initialize time stop watches
            check_connection_stopwatch = new Stopwatch();
            keep_alive_connection_stopwatch = new Stopwatch();
            telemetry_connection_stopwatch = new Stopwatch();
            analog_reading_connection_stopwatch = new Stopwatch();
            Debuger_stopwatch = new Stopwatch();
            Stm_files_exist = true;
            //enable flags
            Search_robot_enable = false;
            Robot_keep_alive_enable = false;
            Robot_connection_enable = false;
            Robot_get_eeprom_params_enable = false;
            Robot_get_eeprom_strings_enable = false;
            Robot_get_setting_enable = false;
            Robot_get_debug_enable = false;
            Search_mode = SearchRobotComPortMode.all_ports;
            Remote_server_files_to_download = new Dictionary<string, string>();
            // default times
            Robot_Check_connection_time = ROBOT_CHECK_CONNECTION_ROBOT_CONNECTED_DEFAULT_TIME;
            Robot_keep_alive_time = ROBOT_KEEP_ALIVE_DEFAULT_TIME;
            // robot indications
            robot_lost_connection = 0;
            Response_info = new List<ResponseInfoType>();
            Api_params_returned = new AutoResetEvent(true);
            Devices = new List<DeviceTypeAPI>();
            Robot_info = new GlobalVariables.RobotConfigurationInfo();
            Wait_for_user_response = true;
            Wait_for_bit_result = true;
            Is_bit_test = false;
            Check_for_user_setting_exist();
            // Before any search, the candidate list is just the most recent port saved in the
            // settings.
            Search_robot_com_ports = new List<string>() { Properties.Settings.Default.Last_used_com_ports[0] };
            Create_local_Files();
            Load_dealer_info();
            // Read after Check_for_user_setting_exist, so the port list copied into it is
            // non-empty.
            GlobalVariables.Server_settings = Get_server_settings_info();
        }

        /// <summary>
        /// enable/disable check connection task, set check connection time.
        /// </summary>
        /// <param name="check_connection_enable">enable check connection task</param>
        /// <param name="check_connection_time">[ms] time check connection interval</param>
        public static void Robot_check_connection(bool check_connection_enable, int check_connection_time = -1)
        {
            // The enable flag is always updated. The interval then depends on
            // check_connection_time: -1 picks 2000 ms or 100 ms by Robot_info.Is_connected, 0 runs
            // one configuration request now with a 500 ms wait and keeps the interval, and any
            // other value becomes the new interval.
            Robot_connection_enable = check_connection_enable;

            if (check_connection_time == -1)
            {
                if (Robot_info.Is_connected)
                    Robot_Check_connection_time = ROBOT_CHECK_CONNECTION_ROBOT_CONNECTED_DEFAULT_TIME;
                else
                    Robot_Check_connection_time = ROBOT_CHECK_CONNECTION_ROBOT_DISCONNECTED_DEFAULT_TIME;
            }
            else if (check_connection_time == 0)
            {
                // A None answer goes through Set_robot_type, which counts it as a lost report.
                if (Robot_api.Robot_get_configuration(true, SHORT_TIME_FOR_ROBOT_RESPONSE) == RobotType.None)
                {
                    Set_robot_type(RobotType.None);
                }
            }
            else
                Robot_Check_connection_time = check_connection_time;
        }

        /// <summary>
        /// resume or pause the periodic communication thread.
        /// </summary>
        /// <param name="robot_communication_disable">enable periodic communication</param>
        public static void Robot_enable_periodic_communication(bool robot_communication_disable)
        {
            // True sets the event so the connection thread runs; false resets it, and the thread
            // stops at the start of its next pass, not in the middle of one.
            if (robot_communication_disable)
                Robot_connection_thread_pause_event.Set();
            else
                Robot_connection_thread_pause_event.Reset();
        }

        /// <summary>
        /// enable/disable keep alive task, set keep alive time.
        /// </summary>
        /// <param name="keep_alive_enable"></param>
        /// <param name="keep_alive_time">[ms]</param>
        public static void Robot_enable_keep_alive(bool keep_alive_enable, int keep_alive_time = -1)
        {
            Robot_keep_alive_enable = keep_alive_enable;
            // Same rule as Robot_check_connection: -1 restores the 10 s default, 0 sends one
            // keep-alive now and keeps the interval, and any other value becomes the interval.
            if (keep_alive_time == -1)
                Robot_keep_alive_time = ROBOT_KEEP_ALIVE_DEFAULT_TIME;
            else if (keep_alive_time == 0)
                Robot_api.Robot_keep_alive(0);
            else
                Robot_keep_alive_time = keep_alive_time;
        }

        /// <summary>
        /// get new robot telemetry state.
        /// </summary>
        /// <param name="telemetry_enable"></param>
        /// <param name="telemetry_time">[ms]</param>

        public static void Robot_enable_telemetry(bool? telemetry_enable = null, int telemetry_time = -1)
        {
            // A null flag leaves telemetry on or off as it was, so a call with no arguments only
            // restores the 200 ms interval.
            if (telemetry_enable != null)
                Robot_telemetry_enable = telemetry_enable.Value;

            // 0 requests telemetry once, right now on the calling thread, and keeps the interval.
            if (telemetry_time == -1)
                Robot_telemetry_time = ROBOT_TELEMETRY_DEFAULT_TIME;
            else if (telemetry_time == 0)
                Get_robot_telemetry();
            else
                Robot_telemetry_time = telemetry_time;
        }

        /// <summary>
        /// enable/disable analog data report tasks, set analog data request time
        /// </summary>
        /// <param name="analog_data_enable"></param>
        /// <param name="analog_data_time">[ms]</param>
        public static void Robot_enable_analog_data(bool analog_data_enable, int analog_data_time = -1)
        {
            Robot_analog_data_enable = analog_data_enable;
            // -1 restores 200 ms, 0 reads analog data once now on the calling thread, and other
            // values become the interval.
            if (analog_data_time == -1)
                Robot_analog_data_time = ROBOT_ANALOG_DATA_DEFAULT_TIME;
            else if (analog_data_time == 0)
                Get_robot_analog_data();
            else
                Robot_analog_data_time = analog_data_time;
        }

        /// <summary>
        /// get eeprom and robot settings
        /// </summary>
        public static void Robot_enable_get_settings()
        {
            // The flag is raised before the event is set, so the woken background thread sees it;
            // the thread clears it once Get_robot_settings returns.
            Robot_get_setting_enable = true;
            Robot_backgrond_thread_pause_event.Set();
        }

        /// <summary>
        /// enable/disable robot debug
        /// </summary>
        /// <param name="robot_get_debug_enable"></param>
        public static void Robot_debug_enable(bool robot_get_debug_enable)
        {
            Robot_get_debug_enable = robot_get_debug_enable;
        }

        /// <summary>
        /// Get robot eeprom string value
        /// </summary>
        /// <param name="parameter_id"></param>
        /// <returns></returns>
        public static string Get_robot_eeprom_string_value_by_id(int parameter_id)
        {
            // Reads the cached reply to the last eeprom_string_get message without asking the
            // robot; parameter_id indexes that reply's parameter list, so it must lie within it.
            return Response_info[Get_robot_api_message_id("eeprom_string_get")].api_parameters[parameter_id].parameter_string;
        }

        public static long Get_robot_eeprom_parameter_value_by_index(short param_index)
        {
            // Returns -1 when every retry of the single-parameter read timed out.
            if (Get_robot_eeprom_parameter_by_index(param_index))
            {
                return RobotAPI.Requested_eeprom_param_value;
            }
            return -1;
        }

        /// <summary>
        /// get indexed eeprom parameter info
        /// </summary>
        /// <param name="param_index"></param>
        /// <param name="max_retries"></param>
        /// <returns></returns>
        public static bool Get_robot_eeprom_parameter_by_index(short param_index, int max_retries = 10)
        {
            // Each attempt resets the signal, sends one request and waits up to 1000 ms, so the
            // default 10 retries can block for about 10 s. A max_retries of 0 or less sends
            // nothing and returns false.
            bool success = false;
            while (!success && max_retries > 0)
            {
                // Cleared before sending, so a signal left from an earlier reply is not taken as
                // this reply.
                Robot_api.Eeprom_params_received.Reset();
                Robot_api.Robot_get_eeprom_param(param_index);
                if (Robot_api.Eeprom_params_received.WaitOne(TIME_FOR_ROBOT_RESPONSE))
                {
                    // Updates the cached entry only if Eeprom_param_values holds this id;
                    // otherwise the null-conditional skips the assignment.
                    Eeprom_param_values.Find(x => x.Parameter_id == param_index)?.Parameter_value = RobotAPI.Requested_eeprom_param_value;
                    // The name comes from the API's parameter-name dictionary keyed by index, so
                    // the index must be a key there.
                    Publish(new Events.EepromParameterResponseEvent(param_index, RobotAPI.Requested_eeprom_param_value, Get_robot_eeprom_param_names()[param_index].ToString()));
                    success = true;
                    break;
                }
                max_retries--;
            }
            return success;
        }

        /// <summary>
        /// get bulk of eeprom parameter info depending of given parameters range.
        /// </summary>
        /// <param name="get_default_params"></param>
        /// <param name="first_param_index"></param>
        /// <param name="last_param_index"></param>
        /// <param name="max_retries"></param>
        /// <returns></returns>
        public static bool Get_robot_eeprom_parameters(bool get_default_params = false, short first_param_index = 0, short last_param_index = -1, int max_retries = 20)
        {
            // Reads parameters first_param_index through the last index, inclusive, in chunks of
            // up to 36. Example with a robot reporting 100: the requests cover 0..35, 36..71 and
            // 72..100, and full replies add 36, 36 and 29, giving the 101 needed. A timeout, or a
            // reply shorter than the chunk bound computed below, costs one of max_retries; when
            // retries run out before everything arrives, the result is false.
            bool success = true;
            short number_of_params_received = 0;
            short _last_param_index = last_param_index;
            int _max_retries = max_retries;
            // Reads of live values publish a start event here and a result event at the end; reads
            // of defaults publish neither.
            if (!get_default_params) // check for connected robot and arrived params
                Publish(new Events.EepromParametersResponseEvent(Response_info, Eeprom_param_values, false, last_param_index == -1, true));

            // -1 asks the robot for its parameter count through a miscellaneous request; with no
            // reply in 500 ms, the largest EepromParameterId value is used instead.
            if (last_param_index == -1) // search eeprom parameters number for this mainboard
            {
                Api_params_returned.Reset();
                Robot_miscellaneous("eeprom_param_id_number", null);
                if (Api_params_returned.WaitOne(SHORT_TIME_FOR_ROBOT_RESPONSE))
                {
                    // The count sits in the miscellaneous reply at the eeprom_param_number
                    // position and is used below as the last index, inclusive.
                    _last_param_index = (short)Response_info[Get_robot_api_message_id("miscellaneous")].api_parameters[Get_index_of_enum_value("MiscellaneousEepromParameterId", "eeprom_param_number")].parameter;
                    Number_of_eeproms_in_robot = _last_param_index;
                }
                else // default get all params
                {
                    _last_param_index = (short)Get_max_value_of_enum("EepromParameterId");
                }
            }

            // Cleared before the first chunk, so a stale signal does not count as its reply.
            Robot_api.Eeprom_params_received.Reset();
            int api_msg_id = Get_robot_api_message_id("eeprom_params_get");
            // Defaults and live values use different message ids, and the replies are read from
            // Response_info at that same id.
            if (get_default_params)
            {
                api_msg_id = Get_robot_api_message_id("eeprom_default_params_get");
            }

            // Runs until the whole range has arrived or retries run out; number_of_params_received
            // is the offset of the next index to request.
            while (number_of_params_received < (_last_param_index - first_param_index + 1) && _max_retries != 0) // try to get all params from index
            {
                // Asks for at most 36 indexes at once, never past the last index.
                short last_param_id_to_request = (short)Math.Min(first_param_index + number_of_params_received + 35, _last_param_index);
                Robot_api.Robot_get_eeprom_params(api_msg_id, (short)(first_param_index + number_of_params_received), last_param_id_to_request, get_default_params);
                if (Robot_api.Eeprom_params_received.WaitOne(TIME_FOR_ROBOT_RESPONSE))
                {
                    // The reply's first parameter holds how many values follow; the values
                    // themselves start at position 1.
                    int number_of_params_received_now = (int)Response_info[api_msg_id].api_parameters[0].parameter;
                    if (number_of_params_received_now < (last_param_id_to_request - first_param_index - number_of_params_received))
                    {
                        _max_retries--;
                    }
                    for (int parameter_index = 0; parameter_index < number_of_params_received_now; parameter_index++)
                    {
                        int new_param_value = (int)Response_info[api_msg_id].api_parameters[parameter_index + 1].parameter;
                        // A reply position maps to the id chunk start plus position; ids that
                        // Eeprom_param_values does not hold are dropped but still count as
                        // received.
                        int param_index = Eeprom_param_values.FindIndex(x => x.Parameter_id == first_param_index + number_of_params_received + parameter_index);
                        if (!param_index.Equals(-1)) // this mainboard recognizes this index
                        {
                            if (get_default_params)
                                Eeprom_param_values[param_index].Parameter_default_value = new_param_value;
                            else
                                Eeprom_param_values[param_index].Parameter_value = new_param_value;
                        }
                    }
                    // Progress advances by whatever arrived, even on a short reply.
                    number_of_params_received += (short)number_of_params_received_now;
                }
                else
                {
                    _max_retries--;
                }
            }
            // Fewer than last minus first plus one values means failure. Example: range 0..100
            // with 100 values received gives 100 <= 100, so false.
            if (number_of_params_received <= _last_param_index - first_param_index) // didnt get all params
                success = false;

            if (!get_default_params) // check for connected robot and arrived params
                Publish(new Events.EepromParametersResponseEvent(Response_info, Eeprom_param_values, success, last_param_index == -1, false));
            return success;
        }

        private static void Get_robot_settings()
        {
            // Cleared first and set again only when strings, default values and live values all
            // read in full; each read asks the robot for its own count. The short sleeps space the
            // request bursts.
            Received_all_robot_settings = false;
            bool strings_received = Get_robot_eeprom_strings(0);
            Thread.Sleep(10);
            bool default_params_received = Get_robot_eeprom_parameters(true, 0, -1);
            Thread.Sleep(10);
            bool params_received = Get_robot_eeprom_parameters(false, 0, -1);
            if (strings_received && params_received && default_params_received)
            {
                Received_all_robot_settings = true;
            }
        }

        public static List<DebugInfoType> Get_robot_gebug_setting(DebugTypes debug_type)
        {
            // Rows of the debug table loaded from the database that match both the connected
            // robot's type and the debug type; the list is empty when none match.
            return GlobalVariables.Debug_info_Table.FindAll(x => x.Robot_type == Robot_info.Robot_type && x.Debug_type == debug_type);
        }

        /// <summary>
        /// get analog data from robot by request time
        /// </summary>
        private static void Get_robot_analog_data()
        {
            // Publishes after the wait whether or not a reply came within 1000 ms, so the event
            // may carry the values from an earlier reply.
            Api_params_returned.Reset();
            Robot_api.Robot_get_analog_data();
            Api_params_returned.WaitOne(TIME_FOR_ROBOT_RESPONSE);
            Publish(new Events.AnalogDataResponseEvent(Response_info, Analog_data_dictionary));
        }

        /// <summary>
        /// get a single parameter value from telemetry info
        /// </summary>
        public static long Get_robot_telemetry_by_index(int index, bool send_new_request_to_robot = false)
        {
            // With a new request it tries Get_robot_telemetry up to 10 times, each waiting up to
            // 500 ms, and returns -1 if all fail; otherwise, or without a request, it returns the
            // cached telemetry value at index.
            if (send_new_request_to_robot)
            {
                int tries = 0;
                while (tries < 10 && !Get_robot_telemetry())
                {
                    tries++;
                }
                // tries reaches 10 only when all 10 attempts failed; success on the tenth attempt
                // stops the loop with tries at 9.
                if (tries == 10) // couldt read from robot
                {
                    return -1;
                }
            }
            // Response_info is indexed by ApiMessageId value, here the telemetry message.
            return Response_info[Get_index_of_enum_value("ApiMessageId", "telemetry")].api_parameters[index].parameter;
        }

        /// <summary>
        /// request robot telemetry, inform server for robot status data
        /// </summary>
        public static bool Get_robot_telemetry()
        {
            // Without a connected robot, nothing is sent and false comes back at once.
            if (Robot_info.Is_connected)
            {
                Api_params_returned.Reset();
                Robot_api.Robot_get_telemetry();
                if (Api_params_returned.WaitOne(SHORT_TIME_FOR_ROBOT_RESPONSE))
                {
                    // Only the test id is copied into Robot_info, from the reply position that
                    // Telemetry_data_dictionary gives for software_version_test_id.
                    Robot_info.Software_test_id = (int)Response_info[2].api_parameters[Telemetry_data_dictionary["software_version_test_id"]].parameter;
                    Publish(new Events.TelemetryResponseEvent(Response_info, Telemetry_data_dictionary));
                    return true;
                }
                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// event handler for robotool's request, inform server on entire eeprom data
        /// </summary>
        private static bool Get_robot_eeprom_strings(int first_string_index = 0, int last_string_index = -1)
        {
            // Reads strings one at a time; a reply counts only when the API's Received_string_id
            // matches the requested index, so a late reply to another string triggers a resend, up
            // to four. success turns false when a string used up its resends, but the loop goes on
            // and the event is still published. Example: Set_robot_eeprom_string passes the same
            // index twice to reread one string.
            bool success = true;
            // -1 asks the robot for its string count, falling back to the largest EepromStringId
            // value when no reply comes within 500 ms.
            if (last_string_index == -1) // search eeprom parameters number for this mainboard
            {
                Api_params_returned.Reset();
                Robot_miscellaneous("eeprom_param_id_number", null);
                if (Api_params_returned.WaitOne(SHORT_TIME_FOR_ROBOT_RESPONSE))
                {
                    last_string_index = (int)Response_info[Get_robot_api_message_id("miscellaneous")].api_parameters[Get_index_of_enum_value("MiscellaneousEepromParameterId", "eeprom_string_number")].parameter;
                }
                else // default get all params
                {
                    last_string_index = Get_max_value_of_enum("EepromStringId");
                }
            }

            for (int i = first_string_index; i <= last_string_index; i++)
            {
                int retries = 4;
                Api_params_returned.Reset();
                Robot_api.Robot_get_eeprom_string(i);
                while ((!Api_params_returned.WaitOne(SHORT_TIME_FOR_ROBOT_RESPONSE) || Robot_api.Received_string_id != i) && retries > 0)
                {
                    Api_params_returned.Reset();
                    Robot_api.Robot_get_eeprom_string(i);
                    retries--;
                }
                if (retries == 0) // got to max retries
                    success = false;
            }
            // The robot serial is taken from the cached string reply even when some strings
            // failed.
            Robot_info.Robot_serial_number = Response_info[Get_robot_api_message_id("eeprom_string_get")].api_parameters[Eeprom_string_dictionary["API_EEPROM_STRING_ID_ROBOT_SERIAL_NUMBER"]].parameter_string;
            Publish(new Events.EepromStringResponseEvent(Response_info, Eeprom_string_dictionary, success));
            return success;
        }

        /// <summary>
        /// return robot info struct
        /// </summary>
        /// <returns>Robot info item contains the eeprom info</returns>
        public static RobotConfigurationInfo Get_robot_info()
        {
            // Null while no robot is connected, so callers must check before use.
            if (Robot_info.Is_connected)
                return Robot_info;
            else
                return null;
        }

        /// <summary>
        /// get robot configuration depending of robot type and mainboard version
        /// </summary>
        /// <returns></returns>
        public static int Get_robot_configuration()
        {
            // Set by Set_robot_type from the software version table when a new robot connects.
            return Robot_info.Robot_configuration;
        }

        /// <summary>
        /// request robot debug misc bitmap
        /// </summary>
        public static void Get_robot_debug_misc_bitmap()
        {
            Robot_api.Robot_get_debug_misc_bitmap(0);
        }

        /// <summary>
        /// get api message id by name
        /// </summary>
        /// <param name="name"></param>
        public static int Get_robot_api_message_id(string name)
        {
            // Type.GetType with the runtime type name plus "+ApiMessageId" finds the enum nested
            // in the concrete API class, so the same name gives the id for whichever robot API is
            // current. Enum.Parse throws on an unknown name.
            return (int)Enum.Parse(Type.GetType(Robot_api.GetType().ToString() + "+ApiMessageId"), name);
        }

        public static string Get_robot_api_message_id(int value)
        {
            // Reverse lookup; Enum.GetName gives null for a value the enum does not define.
            return Enum.GetName(Type.GetType(Robot_api.GetType().ToString() + "+ApiMessageId"), value);
        }

        /// <summary>
        /// get robot eepropm param names
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, string> Get_robot_eeprom_param_names()
        {
            return Robot_api.Get_eeprom_param_names();
        }

        /// <summary>
        /// get robot eepropm string names
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, string> Get_robot_eeprom_string_names()
        {
            return Robot_api.Get_eeprom_string_names();
        }

        /// <summary>
        /// get robot miscellaneous names
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, string> Get_robot_miscellaneous_names()
        {
            return Robot_api.Get_miscellaneous_names();
        }

        /// <summary>
        /// get robot bit test names
        /// </summary>
        /// <returns></returns>
        public static List<string> Get_robot_bits(RobotType robot_type)
        {
            // Uses the robot type passed in, not the connected one; each API class has its own
            // nested BitNormalNumber enum, and any other type yields an empty list.
            List<string> bit_names = new List<string>();
            switch (robot_type)
            {
                case RobotType.RS_robot:
                    foreach (RsAPI.BitNormalNumber number in Enum.GetValues(typeof(RsAPI.BitNormalNumber)))
                    {
                        bit_names.Add(number.ToString());
                    }
                    break;

                case RobotType.RC_robot:
                    foreach (RcAPI.BitNormalNumber number in Enum.GetValues(typeof(RcAPI.BitNormalNumber)))
                    {
                        bit_names.Add(number.ToString());
                    }
                    break;

                case RobotType.RX_robot:
                    foreach (RxAPI.BitNormalNumber number in Enum.GetValues(typeof(RxAPI.BitNormalNumber)))
                    {
                        bit_names.Add(number.ToString());
                    }
                    break;

                default:
                    break;
            }
            return bit_names;
        }

        /// <summary>
        /// is get debug enable
        /// </summary>
        /// <returns></returns>
        public static bool Get_robot_debug_enable()
        {
            return Robot_get_debug_enable;
        }

        public static void Set_robot_gebug_parameter_visibility(DebugTypes debug_type, string param_name, bool is_enable)
        {
            // Finds the rows for the connected robot type and debug type, then takes the first
            // that has a parameter with this name; indexing the empty list throws when none has
            // it. Only that first row's entry changes, in memory, not on the robot.
            List<DebugInfoType> list = GlobalVariables.Debug_info_Table.FindAll(current_debug_type => current_debug_type.Robot_type == Robot_info.Robot_type && current_debug_type.Debug_type == debug_type);
            DebugInfoType debug_info = list.Where(current_row => current_row.Debug_data.Find(current_param => current_param.Name == param_name) != null).ToList()[0];
            debug_info.Debug_data.Find(current_param => current_param.Name == param_name).Show_param = is_enable;
        }

        /// <summary>
        /// set debug misc bitmap eeprom bit
        /// </summary>
        /// <param name="param_value"></param>
        public static void Set_robot_debug_misc_bitmap(uint param_value)
        {
            Robot_api.Robot_set_debug_misc_bitmap(param_value);
        }

        /// <summary>
        /// set eeprom param value in robot
        /// </summary>
        /// <param name="param_id"></param>
        /// <param name="param_value"></param>
        public static void Set_robot_eeprom_param(int param_id, uint param_value)
        {
            // The cached value changes only when the robot API reports that the write succeeded.
            // The uint is cast to int, so in the default unchecked context 4294967295 is cached as
            // -1.
            if (Robot_api.Robot_set_eeprom_param(param_id, param_value))
                Eeprom_param_values.Find(x => x.Parameter_id == param_id)?.Parameter_value = (int)param_value;
        }

        /// <summary>
        /// set eeprom string value in robot
        /// </summary>
        /// <param name="eeprom_string_id"></param>
        /// <param name="eeprom_string_value"></param>
        public static bool Set_robot_eeprom_string(int eeprom_string_id, string eeprom_string_value)
        {
            if (Robot_api.Robot_set_eeprom_string(eeprom_string_id, eeprom_string_value))
            {
                // Rereads the written string, so the cache, and the robot serial when that string
                // was written, match the robot.
                Get_robot_eeprom_strings(eeprom_string_id, eeprom_string_id);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// set robot date and time to current PC values
        /// </summary>
        public static void Set_robot_date_time()
        {
            Robot_api.Set_robot_date_time();
        }

        /// <summary>
        /// start a test by id on the connected robot
        /// </summary>
        /// <param name="test_id"></param>
        public static async Task Start_test(int test_id)
        {
            // Cleared first so Test_result_handler routes results to the diagnostic handler; the
            // device under test is set before the test starts.
            Is_bit_test = false;
            Testing.Set_Device_under_test(Robot_api, DeviceType.Robot);
            await Testing.Start_test(test_id);
        }

        public static void Start_bit_test(byte test_type, string test_name, Dictionary<int, string> param_to_change = null)
        {
            // Set, with fresh error lists, before the start request goes out, so results for this
            // test go to Bit_result_handler. The overload below differs only in naming the test by
            // id.
            Is_bit_test = true;
            Bit_errors_messages = new List<string>();
            Bit_test_errors_bit = new List<int>();
            Robot_api.Robot_start_bit(test_type, test_name, param_to_change);
        }

        public static void Start_bit_test(byte test_type, int test_id, Dictionary<int, string> param_to_change = null)
        {
            Is_bit_test = true;
            Bit_errors_messages = new List<string>();
            Bit_test_errors_bit = new List<int>();
            Robot_api.Robot_start_bit(test_type, test_id, param_to_change);
        }

        /// <summary>
        /// get response from user for ok/try_again/cancel questions
        /// </summary>
        /// <param name="user_selected_button"></param>
        public static void User_response_ready(DialogsUserButton user_selected_button)
        {
            Testing.User_response_ready(user_selected_button);
        }

        public static void Test_result_handler(int bit_test_id, List<string> output_names, List<string> output_values, long bit_errors, long bit_warnings)
        {
            if (Is_bit_test)
                Testing.Bit_result_handler(bit_test_id, output_names, output_values, bit_errors, bit_warnings);
            else
                Testing.Diagnostic_bit_result_handler(bit_errors, bit_warnings);
        }

        /// <summary>
        /// get a list of editable input params in specific bit test
        /// </summary>
        /// <param name="test_type"></param>
        public static void Get_bit_test_input_params(int test_type)
        {
            // Collects names and defaults for rows matching the connected robot's type and
            // test_type, as two lists that pair up by position, and publishes them even when both
            // are empty.
            List<string> input_params_names = new List<string>();
            List<string> input_params_default_values = new List<string>();
            foreach (BitTestInputParam input_param in Bit_input_params_table)
            {
                if (input_param.robot_type == (int)Robot_info.Robot_type && input_param.test_id == test_type)
                {
                    foreach (BitTestInputParam.InputParam default_value in input_param.input_params)
                    {
                        input_params_names.Add(default_value.param_name);
                        input_params_default_values.Add(default_value.param_value.ToString());
                    }
                }
            }
            Publish(new Events.BitTestInputsEvent(input_params_names, input_params_default_values));
        }

        /// <summary>
        /// get an error message for test type and input error number.
        /// </summary>
        /// <param name="bit_test_type"></param>
        /// <param name="robot_type"></param>
        /// <param name="error_number"></param>
        /// <returns></returns>
        public static List<string> Get_bit_error_messages(string bit_test_type, RobotType robot_type, long error_number)
        {
            // The test name becomes an id through the current API's BitNormalNumber enum; an
            // unknown name gives -1.
            return Get_bit_error_messages(Get_index_of_enum_value("BitNormalNumber", bit_test_type), robot_type, error_number);
        }

        /// <summary>
        /// Builds a map from bit number to message for the test and robot type, then walks the low
        /// 32 bits of error_number. Example: 5 has bits 0 and 2 set, so the messages for bits 0 and
        /// 2 come back in that order; set bits with no message are skipped and bits above 31 are
        /// ignored. Two rows with the same bit number make Dictionary.Add throw.
        /// </summary>
        public static List<string> Get_bit_error_messages(int bit_test_id, RobotType robot_type, long error_number)
        {
            long bit_mask = 1;
            int number_of_bits = 32;
            Dictionary<int, string> error_dictionary = new Dictionary<int, string>();
            List<string> bit_failuer_reasons = new List<string>();
            foreach (BitTestErrorMessage error in Bit_test_error_messages_table)
            {
                if (error.test_id == bit_test_id && error.robot_type == (int)robot_type)
                {
                    error_dictionary.Add(error.error_bit_number, error.message);
                }
            }
            for (int i = 0; i < number_of_bits; i++)
            {
                if ((error_number & bit_mask) != 0)
                {
                    if (error_dictionary.ContainsKey(i))
                    {
                        bit_failuer_reasons.Add(error_dictionary[i]);
                    }
                }
                bit_mask = bit_mask << 1;
            }
            return bit_failuer_reasons;
        }

        public static void Cancel_diagnostic_proccess()
        {
            // Any exception from setting the flag is swallowed, so cancelling never throws to the
            // caller.
            try
            {
                Testing.Test_canceled = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// factory default robot configuration. send factory_default_mainboard only in burning mode
        /// </summary>
        /// <param name="factory_default_type"></param>
        /// <param name="wait_for_ack"></param>
        /// <param name="max_waiting_time"></param>
        public static void Robot_factory_default(FactoryDefaultType factory_default_type, bool wait_for_ack = false, int max_waiting_time = SHORT_TIME_FOR_ROBOT_RESPONSE, bool show_message_to_user = true)
        {
            // The message is shown only when the API reports success and the caller asked for it;
            // Robot_mainboard_replacement passes false.
            bool result = Robot_api.Factory_default_performe(factory_default_type, wait_for_ack, max_waiting_time);
            if (result && show_message_to_user)
                Show_user_message("Factory Default", "factory default performe OK");
        }

        /// <summary>
        /// call robot api for robot reset, the response will come with react hahndler.
        /// </summary>
        /// <param name="wait_for_ack"></param>
        /// <param name="max_waiting_time"></param>
        public static bool Robot_reset(bool wait_for_wake_up, bool wait_for_ack = false, int max_waiting_time = SHORT_TIME_FOR_ROBOT_RESPONSE)
        {
            // The result is the reset's own; with wait_for_wake_up it waits 500 ms and sends one
            // dummy probe with a 3 s timeout, whose result is dropped.
            bool success = Robot_api.Reset(wait_for_ack, max_waiting_time);
            if (wait_for_wake_up)
            {
                Thread.Sleep(SHORT_TIME_FOR_ROBOT_RESPONSE);
                Robot_dummy(3 * 1000);
            }
            return success;
        }

        /// <summary>
        /// call robot api to check connection with mainboard
        /// </summary>
        /// <param name="max_waiting_time"></param>
        public static bool Robot_dummy(int max_waiting_time = SHORT_TIME_FOR_ROBOT_RESPONSE)
        {
            return Robot_api.Dummy(max_waiting_time);
        }

        /// <summary>
        /// extra function for robot
        /// </summary>
        /// <param name="extra_function_type"></param>
        public static void Robot_extra_function(ExtraFunctionType extra_function_type)
        {
            switch (extra_function_type)
            {
                case ExtraFunctionType.final_test_enable:
                    Robot_api.Final_test_enable();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// call robot api to get the current robot type
        /// </summary>
        public static RobotType Robot_get_configuration(bool wait_for_ack = false, int max_waiting_time = SHORT_TIME_FOR_ROBOT_RESPONSE)
        {
            return Robot_api.Robot_get_configuration(wait_for_ack, max_waiting_time);
        }

        /// <summary>
        /// run robot miscellaneous command , currently robot responses not logged
        /// </summary>
        /// <param name="miscellaneous_type"></param>
        /// <param name="wait_for_ack"></param>
        /// <param name="max_waiting_time"></param>
        public static bool Robot_miscellaneous(string miscellaneous_type, List<byte> parameters, bool wait_for_ack = false, int max_waiting_time = SHORT_TIME_FOR_ROBOT_RESPONSE)
        {
            // The name is turned into the current API's MiscellaneousType value. Without an ack
            // wait the result is always true; callers that need the reply, such as the eeprom
            // count reads, wait on Api_params_returned instead.
            bool success = Robot_api.Robot_get_miscellaneous_data(Get_index_of_enum_value("MiscellaneousType", miscellaneous_type), parameters, wait_for_ack, max_waiting_time);
            if (wait_for_ack)
                return success;
            else
                return true;
        }

        public static void Robot_fake_button_press(byte button_index)
        {
            Robot_api.Robot_fake_button_press(button_index);
        }

        /// <summary>
        /// start  or clear mow motor test by time.
        /// </summary>
        public static void Robot_mow_motors_enable(short time, byte left_pwm, byte right_pwm, byte left_direction, byte right_direction)
        {
            // Argument order differs between the two motor calls: pwm before direction here,
            // direction before pwm in the drive call; both pass their values through unchanged.
            Robot_api.Mow_motors_enable(time, left_pwm, right_pwm, left_direction, right_direction);
        }

        /// <summary>
        /// start or clear drive motor test
        /// </summary>
        public static void Robot_drive_motors_enable(byte left_direction, byte right_direction, byte left_pwm, byte right_pwm)
        {
            Robot_api.Drive_motors_enable(left_direction, right_direction, left_pwm, right_pwm);
        }

        /// <summary>
        /// update eeprom on a mainboard replecement event, serial number param will be take into consideration if selected.
        /// after updating all eeprom params , a factory default mainboard performance
        /// </summary>
        /// <param name="serial_number"></param>
        public static void Robot_mainboard_replacement(string serial_number)
        {
            // Refuses to start when the update check fails or an update is available, and reports
            // either case. Otherwise it rereads the mainboard serial string and sends the
            // replacement request. On a version answer it writes the new robot serial and the
            // software version to the robot, sets the model id on RX robots, runs a mainboard
            // factory default and reset, and waits through the Bluetooth reconnect loops before
            // reporting success.
            Events.SoftwareUpdatesEvent software_update_event = Get_Software_Update_Event();
            if (software_update_event.Check_Fail)
            {
                Publish(new Events.MainboardReplecementEvent(software_update_event.Error_message, true, false));
            }
            else if (software_update_event.Have_update)
            {
                Publish(new Events.MainboardReplecementEvent("", false, true));
            }
            else
            {
                string message = string.Empty;
                // Index of the mainboard serial string, read alone just below to show the link
                // works and to refresh the cached serial.
                int eeprom_string_index = Get_index_of_enum_value("EepromStringId", "API_EEPROM_STRING_ID_MAINBOARD_SERIAL_NUMBER");
                if (!Robot_info.Is_connected)
                {
                    message = "Please Connect Robot before performe mainboard replacement";
                    Publish(new Events.MainboardReplecementEvent(message, false, false));
                }
                else if (!Get_robot_eeprom_strings(eeprom_string_index, eeprom_string_index))
                {
                    message = "eeprom get problem - Check communication with robot";
                    Publish(new Events.MainboardReplecementEvent(message, false, false));
                }
                else
                {// send mainboard replacement request
                    // The answer is either a failure text or, on success, the software version as
                    // a number, which is parsed below.
                    message = PriorityAPI.Update_priority_parameters(serial_number, (int)Robot_info.Robot_type, Robot_info.Mainboard_version, Robot_info.Mainboard_serial_number, PriorityAPI.PriorityUpadateParamsProcedure.Mainboard_replacement);
                    // An empty answer, or one that contains the unsuccessful marker, ends the
                    // procedure and shows that answer.
                    if (message == string.Empty || message.Contains("Replacement procedure was: Unsuccessful"))
                    {
                        Publish(new Events.MainboardReplecementEvent(message, false, false));
                    }
                    else
                    {// update software version eeprom param
                        int eeprom_param_index = Get_index_of_enum_value("EepromStringId", "API_EEPROM_STRING_ID_ROBOT_SERIAL_NUMBER");
                        // The serial passed in is written as the robot serial string; a failed
                        // write stops the procedure before anything else changes.
                        if (!Robot_api.Robot_set_eeprom_string(eeprom_param_index, serial_number))
                        {
                            message = "eeprom set problem - Check communication with robot";
                            Publish(new Events.MainboardReplecementEvent(message, false, false));
                            return;
                        }

                        eeprom_param_index = Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_SOFTWARE_VERSION");
                        // uint.Parse throws FormatException on non-numeric text, and nothing here
                        // catches it.
                        uint software_version = uint.Parse(message);
                        if (!Robot_api.Robot_set_eeprom_param(eeprom_param_index, software_version))
                        {
                            message = "eeprom set problem - Check communication with robot";
                            Publish(new Events.MainboardReplecementEvent(message, false, false));
                            return;
                        }

                        if (Robot_info.Robot_type == RobotType.RX_robot)
                        {
                            Api_params_returned.Reset();
                            Robot_api.Robot_get_telemetry();
                            if (!Api_params_returned.WaitOne(SHORT_TIME_FOR_ROBOT_RESPONSE))
                            {
                                message = "Check communication with robot";
                                Publish(new Events.MainboardReplecementEvent(message, false, false));
                                return;
                            }
                            // The model id is read from position 4 of the telemetry reply and
                            // written back to the model id parameter: 1 and 4 both store 1, 2 and
                            // 3 store themselves, and any other value writes nothing.
                            long model_id = Response_info[Get_robot_api_message_id("telemetry")].api_parameters[4].parameter;
                            int eeprom_param_id = Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_ROBOT_MODEL_ID");
                            switch (model_id)
                            {
                                case 1:
                                case 4:
                                    Robot_api.Robot_set_eeprom_param(eeprom_param_id, 1);
                                    break;

                                case 2:
                                    Robot_api.Robot_set_eeprom_param(eeprom_param_id, 2);
                                    break;

                                case 3:
                                    Robot_api.Robot_set_eeprom_param(eeprom_param_id, 3);
                                    break;
                            }
                        }

                        // factory default
                        Robot_factory_default(FactoryDefaultType.type_mainboard, true, 100, false);
                        // Gives the mainboard time after the factory default before the reset.
                        Thread.Sleep(3000);
                        Robot_reset(true);
                        // Each do-while pair below first repeats the miscellaneous command every
                        // 200 ms while the API reports a serial link on a non-RX robot (one send
                        // for RX), then waits in 200 ms steps while the link is Bluetooth. Neither
                        // loop has a limit; each ends only when the connection type changes.
                        int sleep_time = 200;
                        do
                        {
                            Robot_miscellaneous("bluetooth_mainboard_serial_number", new List<byte>());
                            Thread.Sleep(sleep_time);
                        } while ((Robot_api.Get_robot_connection_type() == ConnectionType.Serial_port && Robot_info.Robot_type != RobotType.RX_robot));
                        do
                        {
                            Thread.Sleep(sleep_time);
                        } while (Robot_api.Get_robot_connection_type() == ConnectionType.Ble);

                        Thread.Sleep(sleep_time);
                        do
                        {
                            Robot_miscellaneous("bluetooth_device_name", new List<byte>());
                            Thread.Sleep(sleep_time);
                        } while ((Robot_api.Get_robot_connection_type() == ConnectionType.Serial_port && Robot_info.Robot_type != RobotType.RX_robot));
                        do
                        {
                            Thread.Sleep(sleep_time);
                        } while (Robot_api.Get_robot_connection_type() == ConnectionType.Ble);
                        Thread.Sleep(sleep_time);
                        do
                        {
                            Robot_miscellaneous("bluetooth_device_name", new List<byte>());
                            Thread.Sleep(sleep_time);
                        } while ((Robot_api.Get_robot_connection_type() == ConnectionType.Serial_port && Robot_info.Robot_type != RobotType.RX_robot));
                        do
                        {
                            Thread.Sleep(sleep_time);
                        } while (Robot_api.Get_robot_connection_type() == ConnectionType.Ble);

                        // Non-RX robots get the calibration hint; RX robots instead get one more
                        // reset, waiting up to 1000 ms for its ack.
                        if (Robot_info.Robot_type != RobotType.RX_robot)
                        {
                            message = " was updated and factory default mainboard was done." + Environment.NewLine + "Replacement procedure was: Successful." + Environment.NewLine + "Follow robot instructions to perform necessary calibrations.";
                        }
                        else
                        {
                            message = " was updated and factory default mainboard was done." + Environment.NewLine + "Replacement procedure was: Successful.";
                            Thread.Sleep(SHORT_TIME_FOR_ROBOT_RESPONSE);
                            Robot_reset(true, true, TIME_FOR_ROBOT_RESPONSE);
                        }
                        // The parsed version is formatted by GlobalFunctions and placed after
                        // "Software model: ", ahead of the result lines built above.
                        message = "Software model: " + GlobalFunctions.Convert_robot_software_version_to_string(software_version) + message;
                        Publish(new Events.MainboardReplecementEvent(message, false, false));
                    }
                }
            }
        }

        /// <summary>
        /// setup event for burning software version in the rs_robot, rx_robot, rc_robot mainboard
        /// </summary>
        public static void Robot_burnning(RobotType robot_type, string baud_rate, string path = null, string com_port = null)
        {
            // Without a path, the file comes from the FTP path that Get_Software_Update_Event
            // stored in Robot_info, so an update check must have found a version first.
            if (path == null) // take robot file from ftp
            {
                Download_software_verion_from_ftp();
                path = software_version_local_full_path;
            }
            Burn_new_software_verion(robot_type, baud_rate, path, com_port);
            // Burning closes the port, so periodic communication is resumed and the first four
            // strings are reread afterwards.
            Robot_enable_periodic_communication(true);
            Get_robot_eeprom_strings(0, 3);
        }

        /// <summary>
        /// wait a short time to verify that robot received burn mode change response.
        /// </summary>
        public static async void Wait_for_robot_response()
        {
            // Polls the robot with 500 ms dummy probes, 10 ms apart and with no limit, and
            // publishes once one answers. Being async void, it cannot be awaited and its
            // exceptions do not reach the caller.
            while (!Robot_dummy(SHORT_TIME_FOR_ROBOT_RESPONSE))
            {
                await Task.Delay(10);
            }
            Publish(new Events.RobotResponseEvent());
        }

        public static List<SoftwareVerions> Get_software_version_table()
        {
            // Gives an empty list rather than null before the database table has loaded.
            if (Software_version_table != null)
                return Software_version_table;
            return new List<SoftwareVerions>();
        }

        /// <summary>
        /// erase robot operation log table
        /// </summary>
        public static void Erase_operation_log_data()
        {
            Robot_api.Erase_operation_log();
            // Republishes both log tables after the erase so the view refreshes.
            Publish(new Events.OperationLogResponseEvent(Robot_api.Get_operation_events_log_table(), Robot_api.Get_battery_run_time_log_table()));
        }

        public static void Erase_battery_run_time_log_data()
        {
            Robot_api.Erase_battery_run_time_log();
            Publish(new Events.OperationLogResponseEvent(Robot_api.Get_operation_events_log_table(), Robot_api.Get_battery_run_time_log_table()));
        }

        public static void Get_lawn_options_data()
        {
            Publish(new Events.LawnOptionsResponseEvent(Robot_api.Get_lawn_options_table(), Robot_api.Get_lawn_options_info(), Robot_api.Get_lawn_options_alternative_info()));
        }

        public static void Get_operation_log_data()
        {
            Publish(new Events.OperationLogResponseEvent(Robot_api.Get_operation_events_log_table(), Robot_api.Get_battery_run_time_log_table()));
        }

        /// <summary>
        /// set new lawn options values to robot
        /// </summary>
        /// <param name="lawn_options_info"></param>
        /// <returns></returns>
        public static bool Send_lawn_options_data(LawnOptionsInfo lawn_options_info)
        {
            return Robot_api.Send_lawn_options_info(lawn_options_info);
        }

        /// <summary>
        /// set new alternative lawn options values to robot
        /// </summary>
        /// <param name="lawn_options_alt_info"></param>
        /// <returns></returns>
        public static bool Send_lawn_options_data(LawnOptionsAlternativeInfo lawn_options_alt_info)
        {
            return Robot_api.Send_lawn_options_info(lawn_options_alt_info);
        }

        #region tasks

        /// <summary>
        /// search for available com ports, update if were changes recognize new robot
        /// diagnostic and telemetry packet sent in the "satnby" state are being sent by periodic request.
        /// </summary>
        private static void Connection_handler()
        {
            // Each pass first waits on the pause event. While searching, each device is probed by
            // its connection type, and a found robot switches to the periodic branch through
            // Start_robot_communication; otherwise each periodic request runs when its stopwatch
            // has passed its interval.
            while (true)
            {
                Robot_connection_thread_pause_event.WaitOne(-1);
                if (Search_robot_enable)
                {
                    foreach (var device in Devices)
                    {
                        switch (device.Connection_type)
                        {
                            case ConnectionType.Serial_port:
                                if (Search_mode == SearchRobotComPortMode.all_ports)
                                {
                                    // In all_ports mode the list is rebuilt on each pass, with
                                    // recently used ports moved to the front.
                                    Get_Comport_list();
                                }
                                foreach (string port_name in Search_robot_com_ports)
                                {
                                    try
                                    {
                                        RobotType finded_robot = Robot_api.Find_robot(port_name);
                                        // Called for None too, so each failed probe counts as a
                                        // lost report in Set_robot_type.
                                        Set_robot_type(finded_robot);
                                        if (finded_robot != RobotType.None)
                                        {
                                            // Narrows later searches to this port until Find_robot
                                            // chooses another mode or port; the break ends the
                                            // port loop.
                                            Search_mode = SearchRobotComPortMode.singel_port;
                                            Search_robot_com_ports = new List<string>() { port_name };
                                            Start_robot_communication();
                                            break;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // On an exception the robot is marked gone and the search
                                        // continues with the next port.
                                        Set_robot_type(RobotType.None);
                                        Search_robot_enable = true;
                                        Robot_info.Is_connected = false;
                                        Catch_exception(ex, "Connection_handler");
                                    }
                                }
                                break;

                            case ConnectionType.Http_client:
                                try
                                {
                                    // The HTTP device already holds its connection parameters from
                                    // Remote_access, so no port name is passed.
                                    RobotType finded_robot = Robot_api.Find_robot("");
                                    Set_robot_type(finded_robot);
                                    if (finded_robot != RobotType.None)
                                    {
                                        Start_robot_communication();
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Set_robot_type(RobotType.None);
                                    Search_robot_enable = true;
                                    Robot_info.Is_connected = false;
                                    Catch_exception(ex, "Connection_handler");
                                    break;
                                }
                                break;

                            default:
                                break;
                        }
                    }
                }
                else
                {
                    // check telemetry request
                    if (Robot_telemetry_enable && telemetry_connection_stopwatch.ElapsedMilliseconds >= Robot_telemetry_time)
                    {
                        // Restarted before the request, so the interval runs from send to send and
                        // includes the reply wait of up to 500 ms.
                        telemetry_connection_stopwatch.Restart();
                        Get_robot_telemetry();
                    }

                    // check analog data request
                    if (Robot_analog_data_enable && analog_reading_connection_stopwatch.ElapsedMilliseconds >= Robot_analog_data_time)
                    {
                        analog_reading_connection_stopwatch.Restart();
                        Get_robot_analog_data();
                    }

                    // check connection
                    if (Robot_connection_enable && check_connection_stopwatch.ElapsedMilliseconds >= Robot_Check_connection_time)
                    {
                        // The interval is also passed as the reply timeout, 2000 ms while
                        // connected.
                        check_connection_stopwatch.Restart();
                        if (Robot_api.Robot_get_configuration(true, Robot_Check_connection_time) == RobotType.None)
                        {
                            Set_robot_type(RobotType.None);
                        }
                    }

                    // send keep alive
                    if (Robot_keep_alive_enable && keep_alive_connection_stopwatch.ElapsedMilliseconds >= Robot_keep_alive_time)
                    {
                        keep_alive_connection_stopwatch.Restart();
                        Robot_api.Robot_keep_alive(0);
                    }
                    // The periodic tasks are due by their stopwatches: a pass with nothing due yields the core.
                    Thread.Sleep(1);
                }
            }
        }

        /// <summary>
        /// Runs on its own thread until the first await that does not finish at once; a plain
        /// thread has no synchronization context, so the loop then continues on thread-pool
        /// threads. It waits for Client_up, checks the local programmer files and builds the
        /// download queue before looping.
        /// </summary>
        public async static void Background_tasks_handler()
        {
            while (!client_up)
            {
                Thread.Sleep(300);
            }
            Thread.Sleep(300);
            // A missing or wrong-size folder clears Stm_files_exist, which the loop later handles
            // by extracting the archive.
            Check_for_stm_files();
            Check_for_new_files_to_download();
            while (true)
            {
                // Each pass handles one thing, in priority order: no network means a recheck every
                // 3 s; then a settings request; then one queued download; then extraction; with
                // nothing left it publishes the final status and pauses itself until woken.
                Robot_backgrond_thread_pause_event.WaitOne(-1);
                if (!Sql_connection)
                {
                    Check_network_connection();
                    Thread.Sleep(3000);
                }
                else if (Robot_get_setting_enable)
                {
                    //get debug bitmap
                    Get_robot_eeprom_parameter_by_index((short)Get_index_of_enum_value("EepromParameterId", "API_EEPROM_PARAM_ID_DEBUG_MISC_BITMAP"));
                    Set_robot_debug_misc_bitmap(0);
                    Get_robot_settings();
                    Robot_get_setting_enable = false;
                    Set_robot_debug_misc_bitmap((uint)RobotAPI.Requested_eeprom_param_value);
                }
                else if (Sql_connection && Remote_server_files_to_download.Count() > 0)
                {
                    // Reports progress with the number of files still queued.
                    Publish(new Events.ServerConnectionEvent(Tests_type_table, Software_version_table, null, Sql_connection, true, Remote_server_files_to_download.Count()));
                    try
                    {
                        await HttpAPI.File_download(Remote_server_files_to_download.Keys.First(), Remote_server_files_to_download.Values.First());
                        // The entry is removed only after the download completed.
                        Remote_server_files_to_download.Remove(Remote_server_files_to_download.Keys.First());
                    }
                    catch (Exception ex)
                    {
                        Publish(new Events.ServerConnectionEvent(Tests_type_table, Software_version_table, "HTTP files download Failed", Sql_connection));
                        Catch_exception(ex, "Background_tasks_handler");
                        // reported once: the next sync queues it again
                        Remote_server_files_to_download.Remove(Remote_server_files_to_download.Keys.First());
                    }
                }
                else if (!Stm_files_exist)
                {
                    // Extraction errors are ignored and Stm_files_exist stays false, so the next
                    // pass tries again after this 1000 ms wait.
                    Thread.Sleep(TIME_FOR_ROBOT_RESPONSE);
                    try
                    {
                        Extract_zip_file(@"C:\RenbeLio\Robotools\Project\Files\STM Software Programmer.zip", @"C:\RenbeLio\");
                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                {
                    Publish(new Events.ServerConnectionEvent(Tests_type_table, Software_version_table, null, Sql_connection, false, 0));
                    // Pauses itself; Robot_enable_get_settings or Check_for_new_files_to_download
                    // wake it.
                    Robot_backgrond_thread_pause_event.Reset();
                }
            }
        }

        #endregion tasks

        /// <summary>
        /// set new robot api when needed, check connection remains sending with long time since robot is connected
        /// Robot "diagnostic_result_methods_REQUEST" , telemetry will be sent at fast rates.
        /// </summary>
        /// <param name="robot_type"></param>
        public static void Set_robot_type(RobotType robot_type)
        {
            // check connection type is ble, otherwe we will not change robot
            if (Robot_api.Get_robot_connection_type() != ConnectionType.Ble)
            {
                /*detect new state*/
                bool first_connection = false;
                // The whole update is skipped while the link is Bluetooth. first_connection marks
                // a new or different robot; lost_connection marks the report that exceeds the
                // lost-connection limit.
                bool lost_connection = false;

                // Nothing is known yet and a real type arrives: first connection.
                if (Robot_info.Mainboard_serial_number == null && Robot_info.Robot_type == RobotType.None && robot_type != RobotType.None)
                {
                    first_connection = true;
                }
                else if (robot_type == Robot_info.Robot_type || robot_type == RobotType.None /*lost connection*/)
                {
                    // The same type, or a lost report, counts as new only when
                    // last_mainboard_serial is set and differs from the current mainboard serial.
                    if (last_mainboard_serial != Robot_info.Mainboard_serial_number && last_mainboard_serial != null /*recognized a robot after lost connection*/)
                        first_connection = true;
                }
                else if (robot_type != Robot_info.Robot_type)/*diffrent robot and also a lost connection*/
                {
                    // A different type that is not None always counts as a new robot.
                    first_connection = true;
                }

                /*set robot api*/
                if (first_connection)
                {
                    switch (robot_type)
                    {
                        // Another robot class gets a new API object: only the one built last runs the I/O threads.
                        case RobotType.RS_robot:
                            // The as-cast keeps the current object when it already is an RsAPI, so
                            // only a change of class builds a new one; RX goes through
                            // RxAPI.Instance.
                            Robot_api = Robot_api as RsAPI ?? new RsAPI(Devices[0].Connection_type);
                            break;

                        case RobotType.RC_robot:
                            Robot_api = Robot_api as RcAPI ?? new RcAPI(Devices[0].Connection_type);
                            break;

                        case RobotType.RX_robot:
                            Robot_api = RxAPI.Instance(Devices[0].Connection_type);
                            break;

                        case RobotType.None:
                            Robot_info.Is_connected = false;
                            break;

                        default:
                            break;
                    }

                    if (robot_type == RobotType.None)
                    {
                        // For a None first connection, the current port becomes the only search
                        // candidate and moves to the front of the saved port list.
                        Search_robot_com_ports = new List<string>() { Robot_api.Robot_communication_device.Get_port_name() };
                        Update_setting_last_com();
                    }
                }

                /*local value configurations*/
                if (robot_type == RobotType.None)
                {
                    // The log shows the count before this report is added.
                    Add_data_to_log("Robot Lost Connection", "index " + robot_lost_connection + ", check connection time:" + Robot_Check_connection_time);

                    // Every lost report switches checks to 100 ms.
                    Robot_check_connection(true, ROBOT_CHECK_CONNECTION_ROBOT_DISCONNECTED_DEFAULT_TIME);
                    // Example: counts 0 through 7 only increment, so the eighth report leaves 8
                    // and the ninth clears the type, marks the robot disconnected and restarts the
                    // search.
                    if (robot_lost_connection > MAX_LOST_CONNECTION_TO_ROBOT) // preheat seetings before lost connection
                    {
                        lost_connection = true;
                        Robot_info.Robot_type = RobotType.None;
                        Robot_info.Is_connected = false;
                        Search_robot_enable = true;
                    }
                    robot_lost_connection++;
                }
                else
                {
                    // Resets the interval to 2000 ms only when checks are off or run at another
                    // interval, so repeated reports do not keep rewriting it.
                    if (!(Robot_connection_enable && Robot_Check_connection_time == ROBOT_CHECK_CONNECTION_ROBOT_CONNECTED_DEFAULT_TIME)) Robot_check_connection(true, ROBOT_CHECK_CONNECTION_ROBOT_CONNECTED_DEFAULT_TIME);
                    Robot_info.Robot_type = robot_type;
                    Robot_info.Is_connected = true;
                    robot_lost_connection = 0;
                    Search_robot_enable = false;
                    if (lost_connection || first_connection)
                    {
                        // On a new robot, takes the configuration of the row matching its type and
                        // mainboard version; the loop does not stop, so when several rows match,
                        // the last one wins.
                        foreach (SoftwareVerions software_table_row in Software_version_table)
                        {
                            if ((int)Robot_info.Robot_type == software_table_row.robot_type)
                            {
                                foreach (int mainboard_version in software_table_row.mainboard_versions)
                                {
                                    if (Robot_info.Mainboard_version == mainboard_version)
                                    {
                                        Robot_info.Robot_configuration = software_table_row.configuration;
                                    }
                                }
                            }
                        }
                    }
                }
                // The change event goes out only for a new robot or after the lost-connection
                // limit is passed, not on every call.
                if (lost_connection || first_connection)
                    Publish(new Events.ConnectedRobotChangeEvent(Robot_info.Robot_type, Devices[0].Connection_type));
            }
        }

        #region server

        public static void Client_up()
        {
            // The network check finishes before the flag is raised, so the background thread
            // starts with a known status.
            Check_network_connection();
            client_up = true;
        }

        public static void Check_network_connection()
        {
            // Starts optimistic and clears the flag on any failure, adding one line per failure to
            // err. For each server role, the hosts are tried in order and the first to answer a
            // ping is kept.
            Sql_connection = true;

            string err = string.Empty;
            if (!Send_ping("www.google.com"))
            {
                Sql_connection = false;
                err += "There is no internet connection" + Environment.NewLine;
            }
            Ftp_robotools_folder_path = "sql-main.example";
            if (!Send_ping(Ftp_robotools_folder_path))
            {
                Ftp_robotools_folder_path = "sql-backup1.example";
                if (!Send_ping(Ftp_robotools_folder_path))
                {
                    Ftp_robotools_folder_path = "sql-backup2.example";
                    if (!Send_ping(Ftp_robotools_folder_path))
                    {
                        Sql_connection = false;
                        err += "SQL connection error" + Environment.NewLine;
                    }
                }
            }

            Http_robotools_folder_path = @"http://files-main.example/rt/Files/";
            // Ping takes a host name, so the scheme is stripped from the address.
            if (!Send_ping(("http://files-main.example").Replace("http://", "")))
            {
                Http_robotools_folder_path = @"http://files-backup1.example/rt/Files/";
                if (!Send_ping(("http://files-backup1.example").Replace("http://", "")))
                {
                    Http_robotools_folder_path = @"http://files-backup2.example/rt/Files/";
                    if (!Send_ping(("http://files-backup2.example").Replace("http://", "")))
                    {
                        Sql_connection = false;
                        err += "Remote server connection error" + Environment.NewLine;
                    }
                }
            }

            // Tables are read only when every ping passed; Sql_server_get_tables may itself clear
            // the flag, which is checked right after.
            if (Sql_connection)
            {
                try
                {
                    Sql_server_get_tables(Ftp_robotools_folder_path + @"\DMZ-SQL,1010", "<SERVICE_USER>", "<SERVICE_PASSWORD>");
                    if (!Sql_connection)
                        err += "SQL connection error" + Environment.NewLine;
                    // Async void and not awaited, so the notification check keeps running after
                    // this method returns.
                    Check_for_notifications();
                }
                catch (Exception ex)
                {
                    Sql_connection = false;
                    err += "Get sql table error" + Environment.NewLine;
                    Catch_exception(ex);
                }
            }
            // Published on every path; err is empty when all checks passed.
            Publish(new Events.ServerConnectionEvent(Tests_type_table, Software_version_table, err, Sql_connection));
        }

        /// <summary>
        /// search all off the available ports , update if port configuration was changed.
        /// </summary>
        private static void Get_Comport_list()
        {
            // Ports are de-duplicated and sorted, then each saved port found is moved to the
            // front, walking the saved list from its end so its first entry ends up first.
            // Example: ports COM1, COM3, COM5 with saved COM5, COM3 become COM3, COM1, COM5 and
            // then COM5, COM3, COM1.
            Search_robot_com_ports = Robot_api.Robot_communication_device.Get_ports_name().Distinct().ToList();
            Search_robot_com_ports.Sort();
            //sort the com port with the last com port used first for this server session
            if (Properties.Settings.Default.Last_used_com_ports != null)
            {
                for (int i = Properties.Settings.Default.Last_used_com_ports.Count; i > 0; i--)
                {
                    if (Search_robot_com_ports.Contains(Properties.Settings.Default.Last_used_com_ports[i - 1]))
                    {
                        string temp = Search_robot_com_ports[Search_robot_com_ports.IndexOf(Properties.Settings.Default.Last_used_com_ports[i - 1])];
                        Search_robot_com_ports.Remove(Search_robot_com_ports[Search_robot_com_ports.IndexOf(Properties.Settings.Default.Last_used_com_ports[i - 1])]);
                        Search_robot_com_ports.Insert(0, temp);
                    }
                }
            }
        }

        /// <summary>
        /// Add a new device type to server , used in burning mode etc'
        /// </summary>
        /// <param name="deviceType"></param>
        public static void Add_new_device(DeviceType deviceType, ConnectionType connection_type)
        {
            // Only Engineering_file is handled: the RsAPI singleton becomes the current API and is
            // added to Devices; other device types are ignored.
            switch (deviceType)
            {
                case DeviceType.Engineering_file:
                    Robot_api = RsAPI.Instance(connection_type);
                    Robot_api.Device_type = deviceType;
                    Devices.Add(Robot_api);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// search connected robot
        /// </summary>
        /// <param name="search_robot"></param>
        /// <param name="com_port"></param>
        public static void Find_robot(bool search_robot, string com_port = null)
        {
            // Searching with a null or empty port returns before anything changes, and no event is
            // sent. "Auto" probes all ports; any other name probes only that port.
            if (search_robot)
            {
                if (com_port == null || com_port == string.Empty)
                {
                    return;
                }
                if (com_port == "Auto")
                {
                    Search_mode = SearchRobotComPortMode.all_ports;
                }
                else
                {
                    Search_mode = SearchRobotComPortMode.singel_port;
                    Search_robot_com_ports = new List<string>() { com_port };
                }
            }
            // inform connected robot restart
            Publish(new Events.ConnectedRobotChangeEvent(RobotType.None, ConnectionType.Serial_port));
            // Both paths mark the robot gone; with search_robot false this also stops any search.
            Robot_info.Is_connected = false;
            Robot_info.Robot_type = RobotType.None;
            Search_robot_enable = search_robot;
        }

        /// <summary>
        /// get ready for communication with robot in selected port
        /// </summary>
        public static void Start_robot_communication()
        {
            // Start keeps the elapsed time of a stopwatch that is already running, so requests
            // already due fire on the next pass.
            check_connection_stopwatch.Start();
            keep_alive_connection_stopwatch.Start();
            telemetry_connection_stopwatch.Start();
            analog_reading_connection_stopwatch.Start();
            Search_robot_enable = false;
            // Sent directly, without waiting; the first four strings are then read on this thread
            // before the background thread is woken for the full settings read.
            Robot_api.Robot_get_telemetry();
            Robot_api.Robot_keep_alive(0);

            Thread.Sleep(10);
            Get_robot_eeprom_strings(0, 3);
            Robot_enable_get_settings();
        }

        private static void Update_setting_last_com()
        {
            // Keeps the saved ports most recent first: an empty list gets the current port, a port
            // already first changes nothing, a saved port moves to the front, and a new port is
            // inserted first, dropping the last entry when the list is full. Example with a limit
            // of 3 and COM2, COM4, COM6 saved: connecting on COM8 gives COM8, COM2, COM4.
            if (Properties.Settings.Default.Last_used_com_ports == null || Properties.Settings.Default.Last_used_com_ports.Count == 0)
            {
                Properties.Settings.Default.Last_used_com_ports = new StringCollection { Robot_api.Robot_communication_device.Get_port_name() };
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Upgrade();
            }
            else if (Properties.Settings.Default.Last_used_com_ports[0] != Robot_api.Robot_communication_device.Get_port_name())
            {
                if (Properties.Settings.Default.Last_used_com_ports.Contains(Robot_api.Robot_communication_device.Get_port_name()))
                {
                    Properties.Settings.Default.Last_used_com_ports.Remove(Robot_api.Robot_communication_device.Get_port_name());
                    Properties.Settings.Default.Last_used_com_ports.Insert(0, Robot_api.Robot_communication_device.Get_port_name());
                }
                else if (Properties.Settings.Default.Last_used_com_ports.Count == MAX_PORTS_SETTING_TO_SAVE)
                {
                    Properties.Settings.Default.Last_used_com_ports.Insert(0, Robot_api.Robot_communication_device.Get_port_name());
                    Properties.Settings.Default.Last_used_com_ports.RemoveAt(Properties.Settings.Default.Last_used_com_ports.Count - 1);
                }
                else
                    Properties.Settings.Default.Last_used_com_ports.Insert(0, Robot_api.Robot_communication_device.Get_port_name());
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Upgrade();
            }
        }

        /// <summary>
        /// get communication user setting.
        /// </summary>
        /// <returns></returns>
        public static string Get_com_setting()
        {
            return Robot_api.Robot_communication_device.Get_port_name();
        }

        /// <summary>
        /// return all available com ports depending on the last user settings.s
        /// </summary>
        public static void Get_all_ports()
        {
            Publish(new Events.ServerSettingEvent() { Server_com_ports = Robot_api.Robot_communication_device.Get_available_port_names() });
        }

        /// <summary>
        /// close com port
        /// </summary>
        /// <param name="close"></param>
        public static void Close_com_port(bool close)
        {
            // Closing also pauses the connection thread so it stops using the port; reopening
            // resumes the thread first. Only an UnauthorizedAccessException from the open is shown
            // to the user; other open failures are ignored.
            if (close)
            {
                Robot_api.Robot_communication_device.Close();
                Robot_connection_thread_pause_event.Reset();
            }
            else
            {
                Robot_connection_thread_pause_event.Set();
                if (!Robot_api.Robot_communication_device.Is_open())
                {
                    try
                    {
                        Robot_api.Robot_communication_device.Open(5, false);
                    }
                    catch (Exception ex)
                    {
                        if (ex is System.UnauthorizedAccessException)
                        {
                            Show_user_message("Open Comport", ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// read and initialize user settings
        /// </summary>
        private static void Check_for_user_setting_exist()
        {
            // Fills any missing setting with a default and saves each one, then logs every
            // setting.
            if (Properties.Settings.Default.update_version_baud_rate == null)
            {
                Properties.Settings.Default.update_version_baud_rate = "19200";
                Properties.Settings.Default.Save();
            }
            if (Properties.Settings.Default.Last_used_com_ports == null)
            {
                Properties.Settings.Default.Last_used_com_ports = new StringCollection();
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Upgrade();
            }
            if (Properties.Settings.Default.Last_used_com_ports.Count == 0)
            {
                // When reached from the static constructor, Robot_api is still null, so the
                // null-conditional gives null, the comparison is false and COM1 is stored.
                if (Robot_api?.Robot_communication_device.Get_ports_name().Count > 0)
                    Properties.Settings.Default.Last_used_com_ports.Add(Robot_api.Robot_communication_device.Get_ports_name()[0].ToString());
                else
                    Properties.Settings.Default.Last_used_com_ports.Add("COM1");
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Upgrade();
            }
            if (Properties.Settings.Default.Dealer_logo_image_path == null)
            {
                Properties.Settings.Default.Dealer_logo_image_path = "";
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Upgrade();
            }
            // These settings are read through the indexer by name, so a missing value reads as
            // null.
            if (Properties.Settings.Default["Remote_access_session_id"] == null)
            {
                Properties.Settings.Default.Remote_access_session_id = 0;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Upgrade();
            }
            if (Properties.Settings.Default["Remote_access_staion_name"] == null)
            {
                Properties.Settings.Default.Remote_access_staion_name = "";
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Upgrade();
            }
            if (Properties.Settings.Default["Remote_access_robot_serial_number"] == null)
            {
                Properties.Settings.Default.Remote_access_robot_serial_number = "";
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Upgrade();
            }
            string message = string.Empty;
            // A collection setting gets its name on one line and its items joined with no
            // separator on the next; other settings become name: value lines.
            foreach (SettingsProperty setting in Properties.Settings.Default.Properties)
            {
                if (Properties.Settings.Default[setting.Name] is System.Collections.ICollection iterable)
                {
                    message += setting.Name + ":";
                    message += Environment.NewLine;
                    foreach (var item in iterable)
                    {
                        message += item;
                    }
                    message += Environment.NewLine;
                }
                else
                {
                    message += setting.Name + ": " + Properties.Settings.Default[setting.Name];
                    message += Environment.NewLine;
                }
            }
            Add_data_to_log("User Settings", message);
        }

        /// <summary>
        /// read values from server settings.
        /// </summary>
        /// <returns></returns>
        private static ServerSettingsInfo Get_server_settings_info()
        {
            ServerSettingsInfo server_settings = new ServerSettingsInfo();
            // The ports are copied to an array, so the returned settings do not share the saved
            // StringCollection.
            string[] ports_string_array = new string[Properties.Settings.Default.Last_used_com_ports.Count];

            server_settings.update_version_baud_rate = Properties.Settings.Default.update_version_baud_rate;
            Properties.Settings.Default.Last_used_com_ports.CopyTo(ports_string_array, 0);
            server_settings.Last_used_com_ports = ports_string_array.ToList();
            server_settings.distance_format_feet = Properties.Settings.Default.distance_format_feet;
            server_settings.time_format_twelve_hours = Properties.Settings.Default.time_format_twelve_hours;
            server_settings.Dealer_logo_image_path = Properties.Settings.Default.Dealer_logo_image_path;

            return server_settings;
        }

        /// <summary>
        /// get server settings
        /// </summary>
        /// <returns></returns>
        public static ServerSettingsInfo Get_server_settings()
        {
            return Server_settings;
        }

        private static void Set_server_settings_info(ServerSettingsInfo new_settings)
        {
            // Writes every field back, replacing the saved port collection with a new one built
            // from the list, then saves.
            Properties.Settings.Default.update_version_baud_rate = new_settings.update_version_baud_rate;
            StringCollection ports_string_array = new StringCollection();
            ports_string_array.AddRange(new_settings.Last_used_com_ports.ToArray());
            Properties.Settings.Default.Last_used_com_ports = ports_string_array;
            Properties.Settings.Default.distance_format_feet = new_settings.distance_format_feet;
            Properties.Settings.Default.time_format_twelve_hours = new_settings.time_format_twelve_hours;
            Properties.Settings.Default.Dealer_logo_image_path = new_settings.Dealer_logo_image_path;
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Upgrade();
        }

        public static void Set_server_settings(ServerSettingsInfo new_settings)
        {
            // Updates memory first, then the saved settings.
            Server_settings = new_settings;
            Set_server_settings_info(Server_settings);
        }

        /// <summary>
        /// compare the remote server version with the local version
        /// </summary>
        private static void Check_for_new_files_to_download()
        {
            // Runs only with a network connection. It builds a new queue from three remote
            // folders: two listed with their subfolders, and the root listed alone. A remote file
            // is queued when the local copy is missing or older than the remote time. A failed
            // listing clears Sql_connection and publishes a failure, and the background thread is
            // woken at the end in every case.
            if (Sql_connection)
            {
                // DB images
                FtpAPI ftpAPI = new FtpAPI("<SERVICE_USER>", "<SERVICE_PASSWORD>");
                Remote_server_files_to_download = new Dictionary<string, string>();
                Dictionary<string, DateTime> files = new Dictionary<string, DateTime>();

                try
                {
                    files = ftpAPI.Get_all_files(@"ftp://files-main.example/Files/Test Images/");
                }
                catch (Exception ex)
                {
                    Sql_connection = false;
                    Publish(new Events.ServerConnectionEvent(Tests_type_table, Software_version_table, "FTP Connection Failed", Sql_connection));
                }

                foreach (KeyValuePair<string, DateTime> remote_file in files)
                {
                    FileInfo local_file_info = new FileInfo(@"C:\RenbeLio\Robotools\Project\Files\Test Images\" + remote_file.Key);
                    if (!File.Exists(@"C:\RenbeLio\Robotools\Project\Files\Test Images\" + remote_file.Key.Trim('/')) || local_file_info.LastWriteTime < remote_file.Value)
                    {
                        // The queue key is the HTTP address of the file, though the listing came
                        // over FTP; forward slashes in the name become backslashes for the local
                        // path.
                        Remote_server_files_to_download.Add(Http_robotools_folder_path + "Test Images/" + remote_file.Key, @"C:\RenbeLio\Robotools\Project\Files\Test Images\" + remote_file.Key.Replace('/', '\\'));
                    }
                }

                try
                {
                    files = ftpAPI.Get_all_files(@"ftp://files-main.example/Files/Buttons Icon/");
                }
                catch (Exception ex)
                {
                    Sql_connection = false;
                    Publish(new Events.ServerConnectionEvent(Tests_type_table, Software_version_table, "FTP Connection Failed", Sql_connection));
                    // not the previous folder's list
                    files.Clear();
                }

                foreach (KeyValuePair<string, DateTime> remote_file in files)
                {
                    FileInfo local_file_info = new FileInfo(@"C:\RenbeLio\Robotools\Project\Files\Buttons Icon\" + remote_file.Key);
                    if (!File.Exists(@"C:\RenbeLio\Robotools\Project\Files\Buttons Icon\" + remote_file.Key.Trim('/')) || local_file_info.LastWriteTime < remote_file.Value)
                    {
                        Remote_server_files_to_download.Add(Http_robotools_folder_path + "Buttons Icon/" + remote_file.Key, @"C:\RenbeLio\Robotools\Project\Files\Buttons Icon\" + remote_file.Key.Replace('/', '\\'));
                    }
                }

                try
                {
                    files = ftpAPI.Get_files(@"ftp://files-main.example/Files/");
                }
                catch (Exception ex)
                {
                    Sql_connection = false;
                    Publish(new Events.ServerConnectionEvent(Tests_type_table, Software_version_table, "FTP Connection Failed", Sql_connection));
                    // not the previous folder's list
                    files.Clear();
                }
                foreach (KeyValuePair<string, DateTime> remote_file in files)
                {
                    FileInfo local_file_info = new FileInfo(@"C:\RenbeLio\Robotools\Project\Files\" + remote_file.Key);
                    if (!File.Exists(@"C:\RenbeLio\Robotools\Project\Files\" + remote_file.Key.Replace('/', '\\')) || local_file_info.LastWriteTime < remote_file.Value)
                    {
                        Remote_server_files_to_download.Add(Http_robotools_folder_path + remote_file.Key, @"C:\RenbeLio\Robotools\Project\Files\" + remote_file.Key.Replace('/', '\\'));
                    }
                }
                Robot_backgrond_thread_pause_event.Set();
            }
        }

        /// <summary>
        /// start remote access session to a remote driver
        /// </summary>
        /// <param name="start_connection"></param>
        /// <param name="robot_serial"></param>
        /// <param name="station_name"></param>
        public static async void Remote_access(bool start_connection, string robot_serial, string station_name)
        {
            // Starting a session stops any search, closes the local port and moves Devices[0] to
            // the HTTP client; a failed open puts it back to serial, and in both cases the search
            // restarts afterwards. Ending a session closes the link and returns to serial without
            // restarting the search.
            if (start_connection)
            {
                if (robot_serial == string.Empty || station_name == string.Empty)
                {
                    Show_user_message("Remote Access", "Please enter a vaild robot serial and station name");
                    return;
                }
                Find_robot(false);
                if (Robot_api.Robot_communication_device.Is_open())
                    Robot_api.Robot_communication_device.Close();

                Devices[0].Connection_type = ConnectionType.Http_client;
                Robot_api.Set_Connection_Type(Devices[0].Connection_type);
                // A one-second pause between switching the connection type and setting up the HTTP
                // port.
                await Task.Delay(TIME_FOR_ROBOT_RESPONSE);
                int session_id = Properties.Settings.Default.Remote_access_session_id;
                // The saved session id is passed in; after a successful open, the device's session
                // id is saved in its place.
                Robot_api.Robot_communication_device.Update_port_parameters(robot_serial, station_name, session_id, true);
                if (Robot_api.Robot_communication_device.Open(5, true))
                {
                    Properties.Settings.Default.Remote_access_robot_serial_number = robot_serial;
                    Properties.Settings.Default.Remote_access_session_id = (Robot_api.Robot_communication_device as HttpClientDevice).Get_Session_id();
                    Properties.Settings.Default.Remote_access_staion_name = station_name;
                    Properties.Settings.Default.Save();
                    Properties.Settings.Default.Upgrade();
                    Publish(new Events.RemoteAccessEvent(true, station_name, Properties.Settings.Default.Remote_access_session_id, robot_serial));
                    await Task.Delay(SHORT_TIME_FOR_ROBOT_RESPONSE);
                }
                else
                {
                    Devices[0].Connection_type = ConnectionType.Serial_port;
                    Robot_api.Set_Connection_Type(Devices[0].Connection_type);
                    Publish(new Events.RemoteAccessEvent(false, station_name, Properties.Settings.Default.Remote_access_session_id, robot_serial));
                }
                Search_robot_enable = true;
            }
            else
            {
                Robot_api.Robot_communication_device.Close();
                Devices[0].Connection_type = ConnectionType.Serial_port;
                Robot_api.Set_Connection_Type(Devices[0].Connection_type);
            }
        }

        /// <summary>
        /// set timer interval in http client, used in remote access sessions
        /// </summary>
        /// <param name="http_server_type"></param>
        /// <param name="robot_get_configuration_wait_time"></param>
        /// <param name="pull_data_interval"></param>
        public static void Set_incoming_timer_interval(int http_server_type = -1, int robot_get_configuration_wait_time = -1, int pull_data_interval = -1)
        {
            // The arguments go to the shared HTTP client device as given; it receives the robot
            // API's incoming-byte event by reference.
            HttpClientDevice.Instance(ref RobotAPI.Incoming_byte_auto_reset_event).Set_client_setting(http_server_type, robot_get_configuration_wait_time, pull_data_interval);
        }

        #endregion server

        /// <summary>
        /// check robot configurations
        /// </summary>
        /// <param name="configurations"></param>
        public static bool Check_robot_validation(List<int> configurations = null, int? software_version = null, int? software_test_version = null, int? api_version = null)
        {
            // True when any one check passes: the robot's configuration is in the list; its
            // release id equals software_version with no test version given, or with one at most
            // the robot's; or api_version is at most the robot's. A null test or API version takes
            // no part, since a lifted <= against null is false.
            bool is_found = false;
            if (configurations != null)
            {
                foreach (int configuration in configurations)
                {
                    if (configuration == Robot_info.Robot_configuration)
                        is_found = true;
                }
            }
            if (software_version == Robot_info.Software_release_id)
            {
                if (software_test_version == null)
                    is_found = true;
                if (software_test_version <= Robot_info.Software_test_id)
                    is_found = true;
            }
            if (api_version <= Robot_info.Api_version)
                is_found = true;
            return is_found;
        }

        /// <summary>
        /// search for new software update.
        /// </summary>
        /// <param name="selected_esb"></param>
        public static void Check_for_software_update(string selected_esb = null)
        {
            Publish(Get_Software_Update_Event(selected_esb));
        }

        private static Events.SoftwareUpdatesEvent Get_Software_Update_Event(string selected_esb = null)
        {
            // An empty version table means a failed check. A connected robot with mainboard
            // version 0 is matched by its release id in each row's mainboard software ids; any
            // other connected robot is matched by type and mainboard version. A disconnected robot
            // is matched by ESB. The first matching row decides, and a differing release or test
            // id means an update.
            if (Software_version_table == null || Software_version_table.Count == 0)
                return new Events.SoftwareUpdatesEvent(true, false, "there is no Connection to the sql server or local DB", "");

            if (Robot_info.Is_connected)
            {
                if (Robot_info.Mainboard_version == 0)
                {
                    foreach (SoftwareVerions software_table_row in Software_version_table)
                    {
                        foreach (int software_version in software_table_row.mainboard_software_id)
                        {
                            if (Robot_info.Software_release_id == software_version)
                            {
                                // Amounts to: the release ids differ, or they match and the test
                                // ids differ. Example: a robot at 12.3 matched to a row with 12.5
                                // gets an update offer with the text "12.5".
                                if (Robot_info.Software_release_id != software_table_row.software_version_release_id || (Robot_info.Software_release_id == software_table_row.software_version_release_id && Robot_info.Software_test_id != software_table_row.software_version_test_id))
                                {
                                    // The paths are stored for Robot_burnning, which downloads
                                    // from the FTP one.
                                    Robot_info.Software_update_version_path = software_table_row.software_version_path;
                                    Robot_info.Software_update_version_path_ftp = software_table_row.software_version_path_ftp;
                                    return new Events.SoftwareUpdatesEvent(false, true, "", software_table_row.software_version_release_id + "." + software_table_row.software_version_test_id);
                                }
                                else
                                    return new Events.SoftwareUpdatesEvent(false, false, "", "");
                            }
                        }
                    }
                    return new Events.SoftwareUpdatesEvent(true, false, "Unknown path", "");
                }
                else
                {
                    // The mainboard version is reported first, and its answer text goes into every
                    // event from this branch.
                    string message = PriorityAPI.Update_priority_mainboard_version(Robot_info.Robot_serial_number, (int)Robot_info.Robot_type, Robot_info.Mainboard_serial_number, Robot_info.Mainboard_version);

                    foreach (SoftwareVerions software_table_row in Software_version_table)
                    {
                        if ((int)Robot_info.Robot_type == software_table_row.robot_type)
                        {
                            foreach (int mainboard_version in software_table_row.mainboard_versions)
                            {
                                if (Robot_info.Mainboard_version == mainboard_version)
                                {
                                    if (Robot_info.Software_release_id != software_table_row.software_version_release_id || (Robot_info.Software_release_id == software_table_row.software_version_release_id && Robot_info.Software_test_id != software_table_row.software_version_test_id))
                                    {
                                        Robot_info.Software_update_version_path = software_table_row.software_version_path;
                                        Robot_info.Software_update_version_path_ftp = software_table_row.software_version_path_ftp;
                                        return new Events.SoftwareUpdatesEvent(false, true, message, software_table_row.software_version_release_id + "." + software_table_row.software_version_test_id);
                                    }
                                    else
                                        return new Events.SoftwareUpdatesEvent(false, false, message, "");
                                }
                            }
                        }
                    }
                    return new Events.SoftwareUpdatesEvent(true, false, "Unsupported Mainboard Version" + Environment.NewLine + message, "");
                }
            }
            else if (selected_esb != null) // check robot esb
            {
                foreach (SoftwareVerions software_table_row in Software_version_table)
                {
                    foreach (string esb in software_table_row.esb)
                    {
                        if (selected_esb == esb)
                        {
                            Robot_info.Software_update_version_path = software_table_row.software_version_path;
                            Robot_info.Software_update_version_path_ftp = software_table_row.software_version_path_ftp;
                            return new Events.SoftwareUpdatesEvent(false, true, "", software_table_row.software_version_release_id + "." + software_table_row.software_version_test_id);
                        }
                    }
                }
                return new Events.SoftwareUpdatesEvent(true, false, "Invalid ESB", "");
            }
            else
            {
                return new Events.SoftwareUpdatesEvent(true, false, "Invalid Case", "");
            }
        }

        private static Events.SoftwareUpdatesEvent Analize_software_update_result(List<string> result)
        {
            // Each line is "name=value", and the text between the first and second '=' is used;
            // bool.Parse throws for anything but true or false. An empty third line means no error
            // message.
            bool check_fail = bool.Parse(result[0].Split('=')[1]);
            bool have_update = bool.Parse(result[1].Split('=')[1]);
            string error_message = string.Empty;
            if (result[2] != string.Empty)
                error_message = result[2].Split('=')[1];
            return new Events.SoftwareUpdatesEvent(check_fail, have_update, error_message, "");
        }

        public static async void Check_for_notifications()
        {
            // Turns telemetry on at the default 200 ms interval and waits one interval, so the
            // connection thread can refresh the robot's test id before the update check. The count
            // is published even when it is 0.
            List<string> notification_messages = new List<string>() { };
            int Notification_number = 0;
            Robot_enable_telemetry(true);
            await Task.Delay(ROBOT_TELEMETRY_DEFAULT_TIME);
            Events.SoftwareUpdatesEvent software_updates_event = Get_Software_Update_Event();
            if (software_updates_event.Have_update)
            {
                notification_messages.Add("A newer robot software is available");
                Notification_number++;
            }
            Publish(new Events.UserNotificationEvent(Notification_number, notification_messages));
        }

        /// <summary>
        /// save robot setting before updating robot software.
        /// </summary>
        public static void Save_robot_setting_before_Burning()
        {

        }

        /// <summary>
        /// wrapper for Publish ans event.
        /// </summary>
        /// <param name="base_event"></param>
        public static void Publish(Events.BaseEventArgs base_event)
        {
            Publisher.Instance.Publish(base_event);
        }

        #region Dealer Information

        private static void Load_dealer_info()
        {
            Dealer_info = new DealerInfoType();
            Dealer_info.Dealer_logo_image_path = Properties.Settings.Default.Dealer_logo_image_path;
        }

        public static void Set_dealer_info(DealerDetails dealer_detail, string dealer_logo_path)
        {
            switch (dealer_detail)
            {
                case DealerDetails.logo_path:
                    // Copies the logo into the company settings folder under its file name unless
                    // a file with that name is already there, in which case the existing file is
                    // kept. An empty file name skips the copy and stores the folder path.
                    string file_name = Path.GetFileName(dealer_logo_path);
                    string logo_copy_path = @"C:\RenbeLio\Robotools\Project\Files\Company Settings\" + file_name;
                    if (file_name != string.Empty && !File.Exists(logo_copy_path))
                        File.Copy(dealer_logo_path, logo_copy_path);
                    Dealer_info.Dealer_logo_image_path = logo_copy_path;
                    Properties.Settings.Default.Dealer_logo_image_path = logo_copy_path;
                    break;

                default:
                    // Any other detail returns without saving.
                    return;
            }
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Upgrade();
        }

        public static DealerInfoType Get_dealer_info()
        {
            return Dealer_info;
        }

        #endregion Dealer Information

        public static void Add_data_to_log(string type, string message, [CallerMemberName] string sender_id = null)
        {
            // CallerMemberName fills sender_id. Example: the lost-connection log from
            // Set_robot_type reads "Robot Lost Connection: index 3, check connection time:100
            // (Set_robot_type)".
            Manager.Publish(new Events.DebugerEvent(type + ": " + message + " (" + sender_id + ")"));
        }

        public static int Get_index_of_enum_value(string type, string value)
        {
            // Resolves the enum nested in the current API class by name and returns the first
            // value whose name matches. A miss goes to Catch_exception, which takes no action, and
            // returns -1. The unboxing to int needs the enum's underlying type to be int.
            Type type_enum = Type.GetType(Robot_api.GetType().ToString() + "+" + type);
            foreach (object obj in Enum.GetValues(type_enum))
            {
                if (obj.ToString() == value)
                {
                    return (int)obj;
                }
            }
            Catch_exception(new Exception("invalid enum index"));
            return -1;
        }

        public static List<string> Get_enum_as_list(string enum_type)
        {
            // Names come in the order Enum.GetValues returns them, sorted by value.
            Type type_enum = Type.GetType(Robot_api.GetType().ToString() + "+" + enum_type);
            List<string> list = new List<string>();
            foreach (object obj in Enum.GetValues(type_enum))
            {
                list.Add((obj.ToString()));
            }
            return list;
        }

        public static int Get_max_value_of_enum(string type)
        {
            Type type_enum = Type.GetType(Robot_api.GetType().ToString() + "+" + type);
            // The largest value is used as the last eeprom index when the robot does not report
            // its count.
            return Enum.GetValues(type_enum).Cast<int>().Max();
        }

        public static void Last_robot_operation_get_tables()
        {
        }

        /// <summary>
        /// handle exceptions by their sender
        /// </summary>
        /// <param name="ex"></param>
        public static void Catch_exception(Exception ex, [CallerMemberName] string sender_id = null)
        {
            // Both branches end without further action; the switch only singles out exceptions
            // from Get_all_files.
            switch (sender_id)
            {
                case "Get_all_files": return;

                default:
                    break;
            }
        }

        public static void Show_user_message(string header, string message, string image_path = null)
        {
            Publish(new Events.UserMessageEvent(header, message, image_path));
        }

        #region Files

        /// <summary>
        /// Create tools folders files
        /// </summary>
        public static void Create_local_Files()
        {
            // Creates the folders that the downloads, the logo copy and the software version files
            // are written into; existing folders are left as they are.
            if (!Directory.Exists(@"C:\RenbeLio\Robotools\Project\Files\"))
                Directory.CreateDirectory(@"C:\RenbeLio\Robotools\Project\Files\");
            if (!Directory.Exists(@"C:\RenbeLio\Robotools\Project\Files\Robot Settings\"))
                Directory.CreateDirectory(@"C:\RenbeLio\Robotools\Project\Files\Robot Settings\");
            if (!Directory.Exists(@"C:\RenbeLio\Robotools\Project\Files\Company Settings\"))
                Directory.CreateDirectory(@"C:\RenbeLio\Robotools\Project\Files\Company Settings\");
            if (!Directory.Exists(@"C:\RenbeLio\Robotools\Project\Files\Software Versions\"))
                Directory.CreateDirectory(@"C:\RenbeLio\Robotools\Project\Files\Software Versions\");
            if (!Directory.Exists(@"C:\RenbeLio\Robotools\Project\Files\Test Images\"))
                Directory.CreateDirectory(@"C:\RenbeLio\Robotools\Project\Files\Test Images\");
            if (!Directory.Exists(@"C:\RenbeLio\Robotools\Project\Files\Buttons Icon\"))
                Directory.CreateDirectory(@"C:\RenbeLio\Robotools\Project\Files\Buttons Icon\");
        }

        /// <summary>
        /// check if all STM's files are in our folder, and if the folder is currect.
        /// </summary>
        public static void Check_for_stm_files()
        {
            // A missing folder, or one whose files, counted recursively, total any size other than
            // the fixed byte count below, marks the files as absent; a wrong-size folder is
            // deleted first so extraction can rebuild it.
            if (!Directory.Exists(@"C:\RenbeLio\STM Software Programmer\"))
            {
                Stm_files_exist = false;
                return;
            }
            long files_size = Directory.GetFiles(@"C:\RenbeLio\STM Software Programmer\", "*", SearchOption.AllDirectories).Sum(t => (new FileInfo(t).Length));
            if (files_size != 24896942)
            {
                Stm_files_exist = false;
                Directory.Delete(@"C:\RenbeLio\STM Software Programmer\", true);
            }
        }

        public static void Extract_zip_file(string zip_path, string extract_path)
        {
            // ExtractToDirectory throws when a file it would write already exists, so a wrong-size
            // folder has to be deleted before extraction. The flag is set only after extraction
            // finishes.
            ZipFile.ExtractToDirectory(zip_path, extract_path);
            Stm_files_exist = true;
        }

        /// <summary>
        /// send ping to see if we have a connection
        /// </summary>
        /// <param name="adress"></param>
        /// <returns></returns>
        public static bool Send_ping(string adress)
        {
            // Only PingException is caught and reported; other exceptions reach the caller. Any
            // reply status other than Success gives false.
            bool success = false;
            Ping pingSender = null;
            try
            {
                pingSender = new Ping();

                // Send the ping
                PingReply reply = pingSender.Send(adress);

                // Process the response
                success = reply.Status == IPStatus.Success;
            }
            catch (PingException ex)
            {
                Catch_exception(ex);
            }
            finally
            {
                if (pingSender != null)
                {
                    pingSender.Dispose();
                }
            }
            return success;
        }

        /// <summary>
        /// download the givan file from ftp path to a local path.
        /// </summary>
        /// <param name="ftp_file_path"></param>
        /// <param name="destination_path"></param>
        private static void Download_file_from_ftp(string ftp_file_path, string destination_path)
        {
            // Downloads at most four times, stopping once the local file length equals the remote
            // size.
            int download_retries = 0;
            int ftp_file_size = 0;
            int local_file_size = 0;
            string destination_file_path = destination_path + "\\" + Path.GetFileName(ftp_file_path);
            if (!Directory.Exists(destination_path))
                Directory.CreateDirectory(destination_path);
            FtpAPI ftpAPI = new FtpAPI("<SERVICE_USER>", "<SERVICE_PASSWORD>");
            ftp_file_size = ftpAPI.File_size(ftp_file_path);
            do
            {
                ftpAPI.File_download(ftp_file_path, destination_file_path, true, ftp_file_size);
                local_file_size = (int)(new System.IO.FileInfo(destination_path + "\\" + Path.GetFileName(ftp_file_path)).Length);
                download_retries++;
            } while (local_file_size != ftp_file_size && download_retries <= 3);
        }

        /// <summary>
        /// download the robot software version file from ftp to the local software versions folder.
        /// </summary>
        private static void Download_software_verion_from_ftp()
        {
            // The local name comes from the software version path, and a file already there is
            // used as it is, whatever its size. Otherwise up to three downloads are tried,
            // stopping once the local length equals the remote size.
            string file_name = Path.GetFileName(Robot_info.Software_update_version_path);
            software_version_local_full_path = @"C:\RenbeLio\Robotools\Project\Files\Software Versions\" + file_name;
            int download_retries = 0;
            int ftp_file_size = 0;
            int local_file_size = 0;
            if (!File.Exists(software_version_local_full_path)) // download if file desnt exist
            {
                FtpAPI ftpAPI = new FtpAPI("<SERVICE_USER>", "<SERVICE_PASSWORD>");
                ftp_file_size = ftpAPI.File_size(Robot_info.Software_update_version_path_ftp);
                if (ftp_file_size == 0)
                    Publish(new Events.UpdateProgressBarEvent(ProccesState.file_download, 0, "Can't Find the file in the server, Please check your FTP connection and the robot serial number"));
                else
                    Publish(new Events.UpdateProgressBarEvent(ProccesState.file_download, 0, "Download Burning File"));
                do
                {
                    ftpAPI.File_download(Robot_info.Software_update_version_path_ftp, software_version_local_full_path, true, ftp_file_size);
                    // A missing file counts as length 0.
                    local_file_size = File.Exists(software_version_local_full_path) ? (int)(new System.IO.FileInfo(software_version_local_full_path).Length) : 0;
                    download_retries++;
                } while (local_file_size != ftp_file_size && download_retries != 3);
                // A missing or partial file is not burnt, and not kept for the next run: the
                // programmer then reports that it can't read the file.
                if (ftp_file_size == 0 || local_file_size != ftp_file_size)
                    File.Delete(software_version_local_full_path);
            }
        }

        #endregion Files

        /// <summary>
        /// get the list for available baud rates
        /// </summary>
        /// <returns></returns>
        public static List<string> Get_Baud_rate_List()
        {
            return new List<string>() { "9600", "19200", "38400", "57600", "115200" };
        }

        /// <summary>
        /// executes new software version burning
        /// </summary>
        /// <param name="robot_type"></param>
        /// <param name="baud_rate"></param>
        /// <param name="path"></param>
        private static void Burn_new_software_verion(RobotType robot_type, string baud_rate, string path, string com_port = null)
        {
            // The chosen baud rate is saved before burning, so it becomes the default next time.
            Properties.Settings.Default.update_version_baud_rate = baud_rate;
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Upgrade();
            try
            {
                int result = 0;
                string[] arguments_array = new string[8];
                if (com_port == null)
                    com_port = Robot_api.Robot_communication_device.Get_port_name();
                // The first close is followed by a 200 ms pause, then Close is repeated every 50
                // ms until it returns true.
                Robot_api.Robot_communication_device.Close();

                Thread.Sleep(200);
                while (!Robot_api.Robot_communication_device.Close())
                {
                    Thread.Sleep(50);
                }
                // Each doubled backslash becomes one, so dir\\file becomes dir\file.
                path = path.Replace("\\\\", "\\");
                // The same eight arguments go to both programmers by position; only path, port and
                // baud rate come from the inputs, and the rest are fixed.
                arguments_array[0] = false.ToString();
                arguments_array[1] = path;
                arguments_array[2] = com_port;
                arguments_array[3] = "True";
                arguments_array[4] = "COMPort";
                arguments_array[5] = baud_rate;
                arguments_array[6] = "0";
                arguments_array[7] = "1";
                Add_data_to_log("Burning Path", path);
                Add_data_to_log("Burning Com", com_port);
                Add_data_to_log("Burning Baud Rate", baud_rate);
                switch (robot_type)
                {
                    case RobotType.RS_robot:
                    case RobotType.RC_robot:
                        SW_Version_Programmer.FormMain sw_version_form = new SW_Version_Programmer.FormMain(arguments_array);
                        sw_version_form.Start_programming();

                        // While the programmer reports 1, progress is published every 1000 ms;
                        // afterwards the port is reopened and telemetry requested, and a result of
                        // 2 means success.
                        while (sw_version_form.m_result == 1)
                        {
                            Thread.Sleep(TIME_FOR_ROBOT_RESPONSE);
                            uint received_pages = sw_version_form.Get_received_pages_number();
                            uint total_pages = sw_version_form.Get_total_pages_number();
                            // Example: 30 of 120 pages gives 3000 / 120.0 = 25.0 percent. A total
                            // of 0 pages gives NaN or infinity rather than an exception, because
                            // the division is done in double.
                            double percentage = (received_pages * 100) / (double)total_pages;
                            Publish(new Events.UpdateProgressBarEvent(ProccesState.burn, percentage, sw_version_form.user_info_str));
                        }
                        Thread.Sleep(SHORT_TIME_FOR_ROBOT_RESPONSE);
                        result = sw_version_form.m_result;
                        Robot_api.Robot_communication_device.Open(5, false);
                        Thread.Sleep(ROBOT_CHECK_CONNECTION_ROBOT_DISCONNECTED_DEFAULT_TIME);
                        Get_robot_telemetry();
                        Thread.Sleep(ROBOT_CHECK_CONNECTION_ROBOT_DISCONNECTED_DEFAULT_TIME);
                        if (result == 2)
                            Publish(new Events.BurningResponseEvent(true, ""));
                        else if (sw_version_form.user_info_str != "")
                        {
                            // A failure reports the programmer's text, or the numeric result when
                            // that text is empty.
                            Publish(new Events.BurningResponseEvent(false, sw_version_form.user_info_str));
                        }
                        else
                            Publish(new Events.BurningResponseEvent(false, result.ToString()));
                        break;

                    case RobotType.RX_robot:
                        STM_Software_Programmer.FormMain stm_software_form = new STM_Software_Programmer.FormMain(null);

                        try
                        {
                            stm_software_form.Start(true, arguments_array);
                        }
                        catch (Exception)
                        {
                            // A failed start sets 1, so the programming step is skipped; the
                            // result is still read from the form afterwards.
                            result = 1;
                        }
                        if (result == 0)
                            stm_software_form.Software_version_program_start();

                        result = stm_software_form.m_result;
                        // Reopening repeats every 100 ms, with no limit, until the port opens.
                        while (!Robot_api.Robot_communication_device.Open(5, false))
                        {
                            Thread.Sleep(ROBOT_CHECK_CONNECTION_ROBOT_DISCONNECTED_DEFAULT_TIME);
                        }
                        Thread.Sleep(ROBOT_CHECK_CONNECTION_ROBOT_DISCONNECTED_DEFAULT_TIME);
                        Get_robot_telemetry();
                        Thread.Sleep(ROBOT_CHECK_CONNECTION_ROBOT_DISCONNECTED_DEFAULT_TIME);
                        if (result == 2)
                            Publish(new Events.BurningResponseEvent(true, ""));
                        else
                            Publish(new Events.BurningResponseEvent(false, ""));
                        break;

                    default:
                        break;
                }
                // Async void and not awaited, so the update notice refreshes after burning without
                // holding up this method.
                Check_for_notifications();
            }
            catch (Exception ex)
            {
                Catch_exception(ex);
                Publish(new Events.BurningResponseEvent(false, ex.Message));
            }
        }

        #region getting DB tables

        /// <summary>
        /// gets connection information for sql server database, with the server path, username and password
        /// </summary>
        /// <param name="database_path"></param>
        /// <param name="user_name"></param>
        /// <param name="password"></param>
        private static void Sql_server_get_tables(string database_path, string user_name, string password)
        {
            // Reads tables from three catalogs by switching Database_initial_catalog between
            // reads. Test Types must load before Test Commands and Test Results, since those are
            // attached to tests already in Tests_type_table. A failed connect publishes a
            // disconnected status.
            SqlAPI sql = new SqlAPI(SqlAPI.ConnectionType.SQL_AUTHENTICATION) { Database_path = database_path, Database_username = user_name, Database_password = password, Database_initial_catalog = "SW_PRODUCT_LINE" };
            Sql_connection = sql.Connect();

            if (Sql_connection)
            {
                DataTable data_table = new DataTable();

                sql.Database_initial_catalog = "SW_ROBOT_BIT_TESTS";
                data_table = sql.Get_table("[Test Input Param]");
                Insert_input_param_table_to_list(data_table);

                data_table = sql.Get_table("[Output Param Name]");
                Insert_output_param_table_to_list(data_table);

                data_table = sql.Get_table("[Tests Error Messages]");
                Insert_test_error_messages_table_to_list(data_table);

                sql.Database_initial_catalog = "SW_PRODUCT_LINE";
                data_table = sql.Get_table("Model");
                Insert_model_table_to_list(data_table);

                data_table = sql.Get_table("[Software Versions]");
                Insert_software_versions_table_to_list(data_table);

                sql.Database_initial_catalog = "SW_ROBOTOOLS";
                data_table = sql.Get_table("[Test Types]");
                Insert_tests_type_table_to_list(data_table);

                data_table = sql.Get_table("[Test Commands]");
                Insert_test_commands_table_to_list(data_table);

                data_table = sql.Get_table("[Test Results]");
                Insert_test_results_table_to_list(data_table);

                data_table = sql.Get_table("[Debug Parameters]", new List<string>() { "Debug Type", "Row Prefix", "Debug Row Number" });
                Insert_debug_info_table_to_list(data_table);
            }
            else
                Publish(new Events.ServerConnectionEvent(null, null, null, false));
        }

        public static void Insert_input_param_table_to_list(DataTable data_table)
        {
            // Replaces the list on each load. Numbered parameter columns are read from 1 up to
            // SMART_TEST_MAX_INPUT_PARAM, stopping at the first empty name; a named parameter's
            // value column must hold an int.
            Bit_input_params_table = new List<BitTestInputParam>();
            foreach (DataRow row in data_table.Rows)
            {
                BitTestInputParam input_param = new BitTestInputParam();
                if (row["Product Family ID"] != DBNull.Value) input_param.robot_type = (int)row["Product Family ID"];
                if (row["Test ID"] != DBNull.Value) input_param.test_id = (int)row["Test ID"];
                if (row["Test Name"] != DBNull.Value) input_param.test_name = row["Test Name"].ToString();
                if (row["Software Release ID"] != DBNull.Value) input_param.software_release_id = (int)row["Software Release ID"];
                if (row["Software Test ID"] != DBNull.Value) input_param.software_test_id = (int)row["Software Test ID"];
                if (row["Mainboard ID"] != DBNull.Value) input_param.mainboard_id = (int)row["Mainboard ID"];
                if (row["API version ID"] != DBNull.Value) input_param.api_version_id = (int)row["API version ID"];
                for (int i = 1; i <= SMART_TEST_MAX_INPUT_PARAM; i++)
                {
                    if (row["Input Param " + i + " Name"] != DBNull.Value)
                    {
                        BitTestInputParam.InputParam param = new BitTestInputParam.InputParam(row["Input Param " + i + " Name"].ToString(), (int)row["Input Param " + i + " Value"]);
                        input_param.input_params.Add(param);
                    }
                    else
                        break;
                }
                Bit_input_params_table.Add(input_param);
            }
        }

        public static void Insert_output_param_table_to_list(DataTable data_table)
        {
            // Same numbered-column rule, with output names only.
            Bit_output_params_table = new List<BitTestOutputParam>();
            foreach (DataRow row in data_table.Rows)
            {
                BitTestOutputParam output_param = new BitTestOutputParam();
                if (row["Product Family ID"] != DBNull.Value) output_param.robot_type = (int)row["Product Family ID"];
                if (row["Test ID"] != DBNull.Value) output_param.test_id = (int)row["Test ID"];
                if (row["Test Name"] != DBNull.Value) output_param.test_name = row["Test Name"].ToString();
                for (int i = 1; i <= SMART_TEST_MAX_OUTPUT_PARAM; i++)
                {
                    if (row["Output Param " + i + " Name"] != DBNull.Value)
                    {
                        string param = row["Output Param " + i + " Name"].ToString();
                        output_param.output_param_names.Add(param);
                    }
                    else
                        break;
                }
                Bit_output_params_table.Add(output_param);
            }
        }

        public static void Insert_test_error_messages_table_to_list(DataTable data_table)
        {
            // Fields whose columns are null keep their default values; Get_bit_error_messages
            // later maps these rows by error_bit_number.
            Bit_test_error_messages_table = new List<BitTestErrorMessage>();
            foreach (DataRow row in data_table.Rows)
            {
                BitTestErrorMessage error_message = new BitTestErrorMessage();
                if (row["Product Family ID"] != DBNull.Value) error_message.robot_type = (int)row["Product Family ID"];
                if (row["Test ID"] != DBNull.Value) error_message.test_id = (int)row["Test ID"];
                if (row["Error Bit Number"] != DBNull.Value) error_message.error_bit_number = (int)row["Error Bit Number"];
                if (row["Message"] != DBNull.Value) error_message.message = row["Message"].ToString();
                Bit_test_error_messages_table.Add(error_message);
            }
        }

        public static void Insert_tests_type_table_to_list(DataTable data_table)
        {
            // A fresh list of new tests; the two loaders that follow attach commands and results
            // to these objects.
            Tests_type_table = new List<TestType>();
            foreach (DataRow row in data_table.Rows)
            {
                TestType test_type = new TestType();
                if (row["Test ID"] != DBNull.Value) test_type.Test_id = (int)row["Test ID"];
                if (row["Test Name"] != DBNull.Value) test_type.Test_name = row["Test Name"].ToString();
                if (row["Robot Type"] != DBNull.Value) test_type.Robot_type = (int)row["Robot Type"];
                if (row["Robot Configuration"] != DBNull.Value) test_type.Robot_configuration = GlobalFunctions.Convert_db_string_format_to_List_int(row["Robot Configuration"].ToString());
                if (row["Software Release ID"] != DBNull.Value) test_type.Software_release_id = int.Parse(row["Software Release ID"].ToString());
                if (row["Software Test ID"] != DBNull.Value) test_type.Software_test_id = int.Parse(row["Software Test ID"].ToString());
                if (row["Mainboard ID"] != DBNull.Value) test_type.Mainboard_id = (int)row["Mainboard ID"];
                if (row["API version ID"] != DBNull.Value) test_type.Api_version_id = (int)row["API version ID"];
                if (row["Button Text"] != DBNull.Value) test_type.Button_text = row["Button Text"].ToString();
                if (row["Button Image Path"] != DBNull.Value) test_type.Button_image_path = row["Button Image Path"].ToString();
                if (row["Show In Tests"] != DBNull.Value) test_type.Show_in_tests = (bool)row["Show In Tests"];
                if (row["Show In Calibrations"] != DBNull.Value) test_type.Show_in_calibrations = (bool)row["Show In Calibrations"];
                if (row["Show In Bit Tests"] != DBNull.Value) test_type.Show_in_bit_test = (bool)row["Show In Bit Tests"];
                if (row["Show In Bit Calibration"] != DBNull.Value) test_type.Show_in_bit_calibration = (bool)row["Show In Bit Calibration"];
                if (row["Test Image Path"] != DBNull.Value) test_type.Test_image_path = row["Test Image Path"].ToString();
                if (row["Test Message"] != DBNull.Value) test_type.Test_message = row["Test Message"].ToString();
                Tests_type_table.Add(test_type);
            }
        }

        public static void Insert_test_commands_table_to_list(DataTable data_table)
        {
            // Appends each command to the test with the same id; a command whose test id is not in
            // Tests_type_table makes Find return null and the Add throw.
            foreach (DataRow row in data_table.Rows)
            {
                TestCommandType command = new TestCommandType();
                if (row["Test ID"] != DBNull.Value) command.Test_id = (int)row["Test ID"];
                if (row["Command Id"] != DBNull.Value) command.Command_id = (int)row["Command Id"];
                if (row["Command Function Id"] != DBNull.Value) command.Command_function = (TestFunctions)row["Command Function Id"];
                if (row["Command Name"] != DBNull.Value) command.Command_name = row["Command Name"].ToString();
                if (row["Api Message Id"] != DBNull.Value) command.Api_message_id = (int)row["Api Message Id"];
                if (row["Api Test ID"] != DBNull.Value) command.Api_test_id = (int)row["Api Test ID"];
                // A value that fails to parse leaves 0, because TryParse sets its out argument to
                // the default on failure; the two button texts below likewise fall back to the
                // enum's default.
                if (row["Api Test Type"] != DBNull.Value) byte.TryParse(row["Api Test Type"].ToString(), out command.Api_test_type);
                if (row["Wait For Result"] != DBNull.Value) command.Wait_for_result = (bool)row["Wait For Result"];
                if (row["Parameters To Change"] != DBNull.Value) command.Parameters_to_change = row["Parameters To Change"].ToString();
                if (row["User Message"] != DBNull.Value) command.User_message = row["User Message"].ToString();
                if (row["Image Path"] != DBNull.Value) command.Image_path = row["Image Path"].ToString();
                if (row["Pass Next Command"] != DBNull.Value) command.Pass_next_command = (int)row["Pass Next Command"];
                if (row["Fail Next Command"] != DBNull.Value) command.Fail_next_command = row["Fail Next Command"].ToString();
                if (row["Pass User Message"] != DBNull.Value) command.Pass_user_message = row["Pass User Message"].ToString();
                if (row["Pass Image Path"] != DBNull.Value) command.Pass_Image_Path = row["Pass Image Path"].ToString();
                if (row["Fail User Message"] != DBNull.Value) command.Fail_user_message = row["Fail User Message"].ToString();
                if (row["Fail Image Path"] != DBNull.Value) command.Fail_Image_Path = row["Fail Image Path"].ToString();
                if (row["Ok Button Text"] != DBNull.Value) System.Enum.TryParse<DialogsUserButton>(row["Ok Button Text"].ToString(), out command.Ok_button_text);
                if (row["Cancel Button Text"] != DBNull.Value) System.Enum.TryParse<DialogsUserButton>(row["Cancel Button Text"].ToString(), out command.Cancel_button_text);
                if (row["Internal Command ID"] != DBNull.Value) command.Internal_command_id = (int)row["Internal Command ID"];
                if (row["Internal Test ID"] != DBNull.Value) command.Internal_test_id = (int)row["Internal Test ID"];
                if (row["Max Communication Retry"] != DBNull.Value) command.Max_communication_retry = (int)row["Max Communication Retry"];
                if (row["Delay"] != DBNull.Value) command.Delay = (int)row["Delay"];

                Tests_type_table.Find(test => test.Test_id == command.Test_id).Test_commands.Add(command);
            }
        }

        public static void Insert_test_results_table_to_list(DataTable data_table)
        {
            foreach (DataRow row in data_table.Rows)
            {
                TestResultType test_result = new TestResultType();
                if (row["Test Id"] != DBNull.Value) test_result.Test_id = (int)row["Test Id"];
                if (row["Command Id"] != DBNull.Value) test_result.Command_id = (int)row["Command Id"];
                if (row["Result Name"] != DBNull.Value) test_result.Result_name = row["Result Name"].ToString();
                if (row["Result Index"] != DBNull.Value) test_result.Result_index = (int)row["Result Index"];
                if (row["Min Expected Value"] != DBNull.Value) test_result.Min_expected_value = (int)row["Min Expected Value"];
                if (row["Max Expected Value"] != DBNull.Value) test_result.Max_expected_value = (int)row["Max Expected Value"];
                if (row["Analize Function"] != DBNull.Value) test_result.Analize_function = (ResultAnalizeFunction)row["Analize Function"];
                if (row["Sampling Time"] != DBNull.Value) test_result.Sampling_time = (int)row["Sampling Time"];
                if (row["Sampling Number"] != DBNull.Value) test_result.Sampling_number = (int)row["Sampling Number"];
                if (row["Sampling Delay"] != DBNull.Value) test_result.Sampling_delay = (int)row["Sampling Delay"];
                if (row["Sampling Timeout"] != DBNull.Value) test_result.Sampling_timeout = (int)row["Sampling Timeout"];
                if (row["Required Value Min"] != DBNull.Value) test_result.Required_value_min = (int)row["Required Value Min"];
                if (row["Required Value Max"] != DBNull.Value) test_result.Required_value_max = (int)row["Required Value Max"];

                // A result needs both its test and its command to exist already, or the chained
                // Find returns null and the call throws.
                Tests_type_table.Find(test => test.Test_id == test_result.Test_id).Test_commands.Find(command => command.Command_id == test_result.Command_id).Test_Results.Add(test_result);
            }
        }

        public static void Insert_model_table_to_list(DataTable data_table)
        {
            // Replaced on each load.
            Robot_models_table = new List<RobotModel>();
            foreach (DataRow row in data_table.Rows)
            {
                RobotModel robot_model = new RobotModel();
                if (row["product family id"] != DBNull.Value) robot_model.robot_type = (int)row["product family id"];
                if (row["model id"] != DBNull.Value) robot_model.model_id = (int)row["model id"];
                if (row["model name"] != DBNull.Value) robot_model.model_name = row["model name"].ToString();
                if (row["product line name"] != DBNull.Value) robot_model.product_line_name = row["product line name"].ToString();
                Robot_models_table.Add(robot_model);
            }
        }

        public static void Insert_software_versions_table_to_list(DataTable data_table)
        {
            // Replaced on each load; version ids and ESB lists feed Get_Software_Update_Event and
            // the configuration lookup in Set_robot_type. The mainboard and software id columns
            // are lists parsed from their database text.
            Software_version_table = new List<SoftwareVerions>();
            foreach (DataRow row in data_table.Rows)
            {
                SoftwareVerions software_version = new SoftwareVerions();
                if (row["product family id"] != DBNull.Value) software_version.robot_type = (int)row["product family id"];
                if (row["Configuration"] != DBNull.Value) software_version.configuration = (int)row["Configuration"];
                if (row["mainboard version id"] != DBNull.Value) software_version.mainboard_versions = GlobalFunctions.Convert_db_string_format_to_List_int(row["mainboard version id"].ToString());
                if (row["mainboard software id"] != DBNull.Value) software_version.mainboard_software_id = GlobalFunctions.Convert_db_string_format_to_List_int(row["mainboard software id"].ToString());
                if (row["software version path"] != DBNull.Value) software_version.software_version_path = row["local software version path"].ToString();
                if (row["software version path"] != DBNull.Value) software_version.software_version_path_ftp = row["software version path"].ToString();
                if (row["software version id"] != DBNull.Value) software_version.software_version_release_id = (int)row["software version id"];
                if (row["software test version id"] != DBNull.Value) software_version.software_version_test_id = (int)row["software test version id"];
                if (row["ESB"] != DBNull.Value) software_version.esb = GlobalFunctions.Convert_db_string_format_to_List(row["ESB"].ToString());
                if (row["Comments"] != DBNull.Value) software_version.comments = row["Comments"].ToString();
                Software_version_table.Add(software_version);
            }
        }

        public static void Insert_debug_info_table_to_list(DataTable data_table)
        {
            // Replaced on each load. Parameter names are read from numbered columns up to
            // DEBUG_MAX_PARAM, stopping at the first empty one; each becomes an entry that
            // Set_robot_gebug_parameter_visibility can toggle.
            Debug_info_Table = new List<DebugInfoType>();
            foreach (DataRow row in data_table.Rows)
            {
                DebugInfoType debugInfoType = new DebugInfoType();
                if (row["product family id"] != DBNull.Value) debugInfoType.Robot_type = (RobotType)row["product family id"];
                if (row["Debug Type"] != DBNull.Value) debugInfoType.Debug_type = (DebugTypes)row["Debug Type"];
                if (row["Row Prefix"] != DBNull.Value) debugInfoType.Row_prefix = row["Row Prefix"].ToString();
                if (row["Debug Row Number"] != DBNull.Value) debugInfoType.Debug_row_number = (int)row["Debug Row Number"];
                if (row["Debug Row Param Count"] != DBNull.Value) debugInfoType.Debug_row_param_count = (int)row["Debug Row Param Count"];
                if (row["Debug String"] != DBNull.Value) debugInfoType.Debug_string = row["Debug String"].ToString();
                if (row["Debug Group Name"] != DBNull.Value) debugInfoType.Debug_gruop_name = row["Debug Group Name"].ToString();
                for (int i = 1; i <= DEBUG_MAX_PARAM; i++)
                {
                    if (row["Param " + i] != DBNull.Value) debugInfoType.Debug_data.Add(new DebugInfoType.DebugParametersType() { Name = row["Param " + i].ToString() });
                    else
                        break;
                }
                Debug_info_Table.Add(debugInfoType);
            }
        }
        #endregion getting DB tables
    }
}
