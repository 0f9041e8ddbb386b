/*
 * Holds the shared static definitions that the rest of the tool reads. These cover byte offsets
 * and type ids for the robot's framed messages, name-to-number dictionaries for telemetry, analog
 * and EEPROM string values, and API message names. They also include robot state and charge-stage
 * numbers, plus the data classes that describe tests, their commands and results, BIT tables,
 * robot models, software versions and settings. The dictionaries, name arrays and
 * Eeprom_param_values are built when the type initializes, while most other static tables are
 * declared without a value and stay null until assigned. OutgoingPacketsQueue is the one part with
 * real behavior: Enqueue drops byte-identical duplicates and signals an AutoResetEvent,
 * Index_get_by_priority picks the highest-priority index, and Dequeue removes the item at an
 * index, with these methods sharing one Mutex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;

namespace Server.Global_Variables
{
 public static class GlobalVariables
    {

//API Packet indexes
#region API Packet indexes
// for all packet
       public const int API_MSG_PREAMBLE = 0xAA;
       /// <summary>
       /// Byte offsets used by every frame: offset 0 holds the start byte (API_MSG_PREAMBLE), then
       /// size, type, message id and two indication bytes, so any message-specific payload begins
       /// at offset 6, which is why the per-message indexes below start there.
       /// </summary>
       public const int COM_PACKET_INDEX_START_BYTE = 0;
       public const int COM_PACKET_INDEX_MESSAGE_SIZE = 1;
       public const int COM_PACKET_INDEX_MESSAGE_TYPE = 2;
       public const int COM_PACKET_INDEX_MESSAGE_ID = 3;
       public const int COM_PACKET_INDEX_INDICATION_1 = 4;
       public const int COM_PACKET_INDEX_INDICATION_2 = 5;

// for 'a2d' packet
       public const int API_MSG_TYPE_A2D_INDEX_A2D_READING_NUMBER = 6;
       /// <summary>
       /// In an a2d payload the reading count sits at offset 6 and the readings follow from offset
       /// 7; this 7 is a byte offset and only shares its value with API_MSG_TYPE_REAL_TIME_GRAPH,
       /// which is a message type id.
       /// </summary>
       public const int API_MSG_TYPE_A2D_INDEX_A2D_READINGS = 7;
       //BIT
       public const int API_MSG_TYPE_BIT_INDEX_BIT_RESULT = 6;

// for 'eeprom_param_get'
       public const int API_MSG_TYPE_EEPROM_PARAM_GET_INDEX_PARAM_VALUE = 6;
       //global packet id's
       public const int API_MSG_TYPE_REAL_TIME_GRAPH = 7;
       /// <summary>
       /// These two ids are reused as the values of the debug members of
       /// GlobalParameterMessageType, so changing them changes that enum as well.
       /// </summary>
       public const int API_MSG_TYPE_DEBUG_STR = 9;
       public const int API_MSG_TYPE_DEBUG_DATA = 10;
       //com port packet id
       public const int API_MSG_TYPE_UART = 30;
       public const int API_MSG_TYPE_MOBILE_APPLICATION = 31;
       public const int API_MSG_TYPE_BLUETOOTH = 32;
       public const int API_MSG_TYPE_ROBOT_CONFIGURATION = 15;

 #endregion

#region Bit packet
       public const int OLD_BIT_TEST_SIZE = 8;
       #endregion

# region Communication Const
       /// <summary>
       /// Declared as byte, so the period can be at most 255 seconds unless the type changes.
       /// </summary>
       public const byte COMMUNICATION_KEEP_ALIVE_TIME = 60; //in seconds
       public const int MAX_PORTS_SETTING_TO_SAVE = 5;
#endregion


#region Static Dictionaries
         /// <summary>
         /// Maps each value name to a flat index grouped by the packet it comes from: a2d names
         /// take 0 to 10, telemetry flags 11 to 18 and bit flags 19 to 68, with no gaps. A new
         /// entry must keep its index unique, because Dictionary only rejects duplicate keys, not
         /// duplicate values.
         /// </summary>
         public static Dictionary<string, int> Telemetry_data_dictionary = new Dictionary<string, int>
        {
            // 'a2d'
              {"Motors_currents_left",0 },
              {"Motors_currents_right",1 },
              {"Battery_voltage",2 },
              {"Charge_voltage",3 },
              {"Tilt_voltage",4 },
              {"Humidity_voltage" ,5},
              {"IR_left_up",6 },
              {"IR_left_down",7 },
              {"IR_right_up",8 },
              {"IR_right_down",9 },
              {"Temperature",10 },

             // 'telemetry'
              {"error_message_sent",11 },
              {"emergency_stop_mode",12 },
              {"ir_event_occurred",13 },
              {"stop_operating_switch",14 },
              {"original_fast_auto_mode",15 },
              {"accurate_navigation",16 },
              {"no_recover",17 },
              {"false_wheel_reset",18 },


             // 'bit'
              {"overcurrent_motors_right",19},
              {"overcurrent_motors_left",20},
              {"tilt_nominal",21},
              {"tilt_high",22},
              {"humidity_nominal",23},
              {"humidity_high",24},
              {"charge_voltage_undeflow",25},
              {"charge_voltage_overflow",26},
              {"charge_current_overflow",27},
              {"battery_voltage_underflow",28},
              {"battery_voltage_overflow",29},
              {"battery_critical_undervoltage",30},
              {"battery_low_undervoltage",31},
              {"robot_stabilized_comparator_supply",32},
              {"fets_overheat",33},
              {"left_fet_overheat",34},
              {"right_fet_overheat",35},
              {"cutter_fet_overheat",36},
              {"left_over_current_overheat",37},
              {"right_over_current_overheat",38},
              {"left_motor_overload",39},
              {"right_motor_overload",40},
              {"charge_left_scd_detected",41},
              {"charge_right_scd_detected",42},
              {"charge_sense_high_overcurrent",43},
              {"tilt_off",44},
              {"tilt_short",45},
              {"humidity_off",46},
              {"humidity_short",47},
              {"ir_soft_auto_detect_up",48},
              {"ir_soft_auto_detect_down",49},
              {"ir_sense_open",50},
              {"charge_inverter_err",51},
              {"charge_limiter_err",52},
              {"battery_high_current",53},
              {"extra_5v_open",54},
              {"cutter_over_current",55},
              {"game_failed",56},
              {"io_deselect",57},
              {"charge_current_sensor_err",58},
              {"motors_current_sensor_err",59},
              {"cutter_current_sensor_err",60},
              {"mow_motor_error_detected",61},
              {"mow_motor_feedback_error",62},
              {"mow_motor_fuse_error_detected",63},
              {"mow_fet_over_heat",64},
              {"mow_motor_draw_too_much_current",65},
              {"eeprom_write_fail",66},
              {"sd_card_error",67},
              {"calibration_status",68},
        };

        /// <summary>
        /// The ids 500 to 505 do not overlap the 0 to 68 telemetry indexes or the 100 to 109 analog
        /// ids, so the values of all three dictionaries stay distinct.
        /// </summary>
        public static Dictionary<string, int> Eeprom_string_dictionary = new Dictionary<string, int>
        {
            {"Serial_number", 500},
            {"Hardware_version_string", 501},
            {"Board_location", 502},
            {"Robot_model", 503},
             {"User_pin_code_low",504},
            {"User_pin_code_high",505},
        };

        /// <summary>
        /// Each analog id is 100 plus the index of the matching a2d entry in
        /// Telemetry_data_dictionary; for example, Battery_volt is 102 and Battery_voltage is 2.
        /// Temperature (index 10) has no analog entry.
        /// </summary>
        public static Dictionary<string, int> Analog_data_dictionary = new Dictionary<string, int>
        {
             {"Motor_current_left", 100 },
             {"Motor_current_right",101 },
             {"Battery_volt", 102 },
             {"Charge_volt",103 },
             {"Tilt_volt",104 },
             {"Humidity_volt" ,105},
             {"IR_left_up",106 },
             {"IR_left_down",107 },
             {"IR_right_up",108 },
             {"IR_right_down",109 },

        };
  #endregion

#region Static Lists, EEPROM parameters lists

//APiMessage Names
    public static class ApiMessageIdNames //post from testbed.h
    {
        /// <summary>
        /// One const string per API message name; because they are const, they can serve as case
        /// labels in a switch on a received name.
        /// </summary>
        public const string A2D = "a2d";
        public const string TELEMETRY = "telemetry";
        public const string BIT = "bit";

        public const string ACKNOWLEDGE = "acknowledge";
        public const string DUMMY = "dummy";
        public const string EEPROM_PARAM_GET = "eeprom_param_get";
        public const string EEPROM_PARAM_SET = "eeprom_param_set";
        public const string FACTORY_DEFAULT = "factory_default";
        public const string EEPROM_STRING_GET = "eeprom_string_get";
        public const string MENU_PLACE_SET = "menu_place_set";
        public const string FAKE_BUTTON_PRESS = "fake_button_press";
        public const string EEPROM_PARAM_GET_DEFAULT = "eeprom_param_get_default";
        public const string FINAL_TEST_ENABLE = "final_test_enable";
        public const string RESET = "reset";
        public const string ROBOT_CONFIGURATION = "robot_configuration";
        public const string SLEEP = "sleep";
        public const string CHARGE_PREPARE = "charge_prepare";
        public const string CHARGE_EXIT = "charge_exit";
        public const string MOW_MOTOR = "mow_motor";
        public const string DRIVE_NAVIGATION = "drive_navigation";
        public const string AUTOMATIC_OPERATION = "automatic_operation";
        public const string MISCELLANEOUS = "miscellaneous";
        public const string EEPROM_STRING_SET = "eeprom_string_set";
        public const string DRIVE_MOTOR = "drive_motor";
        public const string EEPROM_PARAMS_GET = "eeprom_params_get";
        public const string REMOTE_CONTROL = "remote_control";
        public const string USER_MESSAGE = "user_message";
        public const string SPECIAL_INFORMATION = "special_information";
        public const string EXTERNAL_DATA = "external_data";
        public const string EEPROM_DEFAULT_PARAMS_GET = "eeprom_default_params_get";
        public const string EEPROM_PARAMS_SET = "eeprom_params_set";
        public const string EEPROM_PARAMS_GET_1 = "eeprom_params_get_1";
        public const string ROBOT_OPERATION_INFORMATION_GET = "robot_operation_information_get";
        public const string ROM_MEMORY_TEST = "rom_memory_test";
    }

        /// <summary>
        /// Starts as an empty list, not null, so callers can add or enumerate parameters before any
        /// settings have been read.
        /// </summary>
        public static List<APIEepromParameterType> Eeprom_param_values = new List<APIEepromParameterType>();
        public static bool Received_all_robot_settings = false;
        public static int Number_of_eeproms_in_robot = 1;

        #region Server settings
        /// <summary>
        /// No initializer, so this is null until something assigns a ServerSettingsInfo.
        /// </summary>
        public static ServerSettingsInfo Server_settings;
        #endregion

        /// <summary>
        /// Null until assigned; DEBUG_MAX_PARAM below is a separate fixed count of 150.
        /// </summary>
        public static List<DebugInfoType> Debug_info_Table;
        public const int DEBUG_MAX_PARAM = 150;

        # region Debug Strings
        /// <summary>
        /// Each entry ends with \r\n, so the line ending is part of the string value and takes part
        /// in any equality test against it.
        /// </summary>
        public static List<string> DebugStringsMessages =new  List<string>{
                 "debug wire:\r\n",
                 "battery cell volt fix\r\n",
                 "debug battery & charge:\r\n"};
        # endregion

#endregion

        #region software enum and static variables

        // GLOBAL CONSTANT THAT USED IN THE SOFTWARE
        public const int WIRE_STATE_ALL_INSIDE = 0;
        public const int WIRE_STATE_LEFT = 1;
        public const int WIRE_STATE_RIGHT = 2;
        public const int WIRE_STATE_ALL_OUTSIDE = 3;
        public const int ROBOT_DEFINE_LEFT = 0;
        public const int ROBOT_DEFINE_RIGHT = 1;
        public const int HANDLE_STATE_CLEAR = 0;
        public const int HANDLE_STATE_LIFT = 1;
        public const int HANDLE_STATE_PRESS = 2;
        public const int BUMPER_STATE_CLEAR = 0;
        public const int BUMPER_STATE_LEFT = 1;
        public const int BUMPER_STATE_RIGHT = 2;
        public const int BUMPER_STATE_FRONT = 3;


        /// <summary>
        /// Charge stages are numbered 1 to 44 without gaps, and no stage uses 0.
        /// </summary>
        public const int CHARGE_STAGE_INIT = 1;
        public const int CHARGE_STAGE_CHARGE_START = 2;
        public const int CHARGE_STAGE_BATTERY_DEAD = 3;
        public const int CHARGE_STAGE_CHARGE_1 = 4;
        public const int CHARGE_STAGE_CHARGE_2 = 5;
        public const int CHARGE_STAGE_CHARGE_3 = 6;
        public const int CHARGE_STAGE_CHARGE_END = 7;
        public const int CHARGE_STAGE_PROBLEM_START = 8;
        public const int CHARGE_STAGE_PROBLEM_CHARGE_VOLT = 9;
        public const int CHARGE_STAGE_PROBLEM_CHARGE_CURRENT = 10;
        public const int CHARGE_STAGE_PROBLEM_END = 11;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_START = 12;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TRIGGER_1 = 13;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TRIGGER_2 = 14;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_CHARGE_SOURCE_1 = 15;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_CHARGE_SOURCE_2 = 16;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_CHARGE_VOLT_ON = 17;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_RECEIVE_INIT = 18;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_RECEIVE_1 = 19;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_RECEIVE_2 = 20;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_RECEIVE_3 = 21;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_RECEIVE_4 = 22;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_RECEIVE_5 = 23;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_RECEIVE_6 = 24;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_TELEMETRY_ANALYZE = 25;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_SUCCESS = 26;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_FAILURE = 27;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_ITERATION_1 = 28;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_ITERATION_2 = 29;
        public const int CHARGE_STAGE_CHARGE_PROTOCOL_END = 30;
        public const int CHARGE_STAGE_BATTERY_DISCHARGE = 31;
        public const int CHARGE_STAGE_BATTERY_CURRENT_CALIBRATION_START = 32;
        public const int CHARGE_STAGE_BATTERY_CURRENT_CALIBRATION_INIT = 33;
        public const int CHARGE_STAGE_BATTERY_CURRENT_CALIBRATION_WAIT_1 = 34;
        public const int CHARGE_STAGE_BATTERY_CURRENT_CALIBRATION_WAIT_2 = 35;
        public const int CHARGE_STAGE_BATTERY_CURRENT_CALIBRATION_PERFORM = 36;
        public const int CHARGE_STAGE_BATTERY_CURRENT_CALIBRATION_COMPLETE = 37;
        public const int CHARGE_STAGE_BATTERY_CURRENT_CALIBRATION_END = 38;
        public const int CHARGE_STAGE_BATTERY_CAPACITY_CHECK_START = 39;
        public const int CHARGE_STAGE_BATTERY_CAPACITY_CHECK_INIT = 40;
        public const int CHARGE_STAGE_BATTERY_CAPACITY_CHECK_WAIT = 41;
        public const int CHARGE_STAGE_BATTERY_CAPACITY_CHECK_PERFORM = 42;
        public const int CHARGE_STAGE_BATTERY_CAPACITY_CHECK_COMPLETE = 43;
        public const int CHARGE_STAGE_BATTERY_CAPACITY_CHECK_END = 44;


        /// <summary>
        /// The three separate zones plus the four main subzones give the seven of
        /// ZONE_ALL_ZONE_NUMBER, which matches the seven members of Zones and the seven entries of
        /// Zone_name.
        /// </summary>
        public const int ZONE_SEPARATED_ZONE_NUMBER = 3;
        public const int ZONE_MAIN_SUBZONE_NUMBER = 4;
        public const int ZONE_ALL_ZONE_NUMBER = 7;
        /// <summary>
        /// 3 DS markers plus 10 misc markers give MARKER_NUMBER 13; marker_name has 14 entries, so
        /// index 13 (MARKER_NUMBER itself) lands on its last entry, "None".
        /// </summary>
        public const int MARKER_DS_NUMBER = 3;
        public const int MARKER_MISC_NUMBER = 10;
        public const int MARKER_NUMBER = 13;
        /// <summary>
        /// 24 hours times 60 minutes gives 1440; it is typed long so products with it do not
        /// overflow int.
        /// </summary>
        public const long TIME_MINUTE_IN_DAY = 1440;
        public const int ACTIVE_ZONE_NOT_SET_INDEX = 3;
        /// <summary>
        /// 255 is the largest value a byte can hold.
        /// </summary>
        public const int ACTIVE_ZONE_NOT_SET_VALUE = 255;
        /// <summary>
        /// 0xFFFF is 65535, the largest 16-bit unsigned value.
        /// </summary>
        public const int PRGORAM_MOW_DEPARTURE_TIME_NOT_SET = 0xFFFF;
        
        /// <summary>
        /// Six names, so valid indexes run from 0 ("None") to 5 ("Charge Problem").
        /// </summary>
        public static  readonly string[] Operation_stop_reason_type_name = {"None","No Start","Operation Stop","Operation Halt","Go To DS","Charge Problem"};
        /// <summary>
        /// The order matches the Zones enum, so Zone_name[(int)Zones.ZONE_A] gives "Zone A" and
        /// Zone_name[(int)Zones.ZONE_MAIN_SUBZONE_4] gives "SubZone 4".
        /// </summary>
        public static readonly string[] Zone_name = { "Zone Main", "Zone A", "Zone B", "SubZone 1", "SubZone 2", "SubZone 3", "SubZone 4" };
        /// <summary>
        /// The first three names are the DS markers (MARKER_DS_NUMBER) and the next ten the misc
        /// ones (MARKER_MISC_NUMBER).
        /// </summary>
        public static readonly string[] marker_name = { "DS Zone Main", "DS Zone A", "DS Zone B", "Misc 1", "Misc 2", "Misc 3", "Misc 4", "Misc 5", "Misc 6", "Misc 7", "Misc 8", "Misc 9","Misc 10", "None" };
   

        #endregion

#region Server paths
        public const string HTTP_SERVER_DNS_MAIN = "http://fsmain.tools.example";
        public const string HTTP_SERVER_DNS_BACKUP1 = "http://fsback1.tools.example";
        public const string HTTP_SERVER_DNS_BACKUP2 = "http://fsback2.tools.example";
        public const string HTTP_CLIENT_PASSWORD = "<http-password>";
        public const string HTTP_CLIENT_USERNAME = "<http-username>";
        public const string HTTP_SERVER_PORT = "/rt/Files/";
        /// <summary>
        /// The HTTP and FTP folder names end with '/', so each can be appended directly to its
        /// remote base path.
        /// </summary>
        public const string HTTP_BUTTONS_ICON_FOLDER_NAME = "Buttons Icon/";
        public const string HTTP_TESTS_IMAGES_FOLDER_NAME = "Test Images/";
        public const string SQL_SERVER_DNS_MAIN = "sqlmain.tools.example";
        public const string SQL_SERVER_DNS_BACKUP1 = "sqlback1.tools.example";
        public const string SQL_SERVER_DNS_BACKUP2 = "sqlback2.tools.example";
        public const string FTP_CLIENT_USERNAME = "<ftp-username>";
        public const string FTP_CLIENT_PASSWORD = "<ftp-password>";
        public const string SQL_SERVER_PORT = "\\DMZ-SQL,1010";
        public const string FTP_TESTS_IMAGES_FOLDER_NAME = "Test Images/";
        public const string FTP_BUTTONS_ICON_FOLDER_NAME = "Buttons Icon/";
        public const string FTP_LOCAL_FOLDER = "ftp://fsmain.tools.example/Files/";
        public const string LOCAL_FOLDER = "C:\\Sample_Vendor\\Robotools\\Project\\Files\\";
        /// <summary>
        /// The local folder names end with a backslash, so each can be appended directly to
        /// LOCAL_FOLDER or SOFTWARE_PROGRAMER_FOLDER to form a nested Windows path.
        /// </summary>
        public const string SETTINGS_FOLDER_NAME = "Robot Settings\\";
        public const string COMPANY_SETTING = "Company Settings\\";
        public const string SOFTWARE_VERSIONS_FOLDER_NAME = "Software Versions\\";
        public const string TESTS_IMAGES_FOLDER_NAME = "Test Images\\";
        public const string BUTTONS_ICON_FOLDER_NAME = "Buttons Icon\\";
        public const string SOFTWARE_PROGRAMER_FOLDER = "C:\\Sample_Vendor\\STM Software Programmer\\";
        public const string FLASH_LOADER_DEMONSTRATOR_FOLDER_NAME = "Flash Loader Demonstrator\\";
        public const string CONF_FOLDER_NAME = "Conf\\";
        public const string DOC_FOLDER_NAME = "Doc\\";
        public const string MAP_FOLDER_NAME = "Map\\";
        public const string SRC_FOLDER_NAME = "Src\\";
        public const string STM8_ROUTINES_FOLDER_NAME = "STM8_Routines\\";
#endregion

#region Smart test
        /// <summary>
        /// The input and output parameter caps for a smart test are both 50.
        /// </summary>
        public const int SMART_TEST_MAX_INPUT_PARAM = 50;
        public const int SMART_TEST_MAX_OUTPUT_PARAM = 50;
#endregion

#region Table type
        /// <summary>
        /// Null until assigned; each TestType entry carries its own commands and results.
        /// </summary>
        public static List<TestType> Tests_type_table;
#endregion

#region Bit tests tables
        /// <summary>
        /// The three BIT tables are null until assigned; their rows carry robot_type and test_id,
        /// which link entries across the tables.
        /// </summary>
        public static List<BitTestInputParam> Bit_input_params_table;
        public static List<BitTestOutputParam> Bit_output_params_table;
        public static List<BitTestErrorMessage> Bit_test_error_messages_table;//multiple errors for other tests
#endregion




#region Table errors bit
        public static List<int> Bit_test_errors_bit;
#endregion
        public static List<string> Bit_errors_messages;
        public static List<string> Bit_warnings_messages;


//Server tables
#region Server tables
// tables from FS
        public static List<RobotModel> Robot_models_table;
        /// <summary>
        /// Null until assigned, like Robot_models_table above.
        /// </summary>
        public static List<SoftwareVerions> Software_version_table;
#endregion

       #region GRID
        public enum TestFunctions
        {
            /// <summary>
            /// Diagnostic is 0, which is also the value a new TestCommandType starts with.
            /// </summary>
            Diagnostic = 0,
            User_message,// in params is the message user_message !(mean we show the user_message with no test commads in server)
            User_question,// varName(1)=TestState(Pass,Fail)+ varName(2)... can be from 2 to 4 active Buttons with NextCommandId fields (not yet its for future )
            Api // test to api
        };

        /// <summary>
        /// This enum is separate from ResultAnalizeFunction, which is the type TestResultType
        /// stores.
        /// </summary>
        public enum TestRestAnalizeFunctions
        {
            Get_value = 0,
            Get_Min_value,
            Get_Max_value,        
            
        }
        /// <summary>
        /// Members cover both a single step (Pass, Fail) and a whole run (Finish_Success,
        /// Finish_Fail). A new TestType starts at Unknown, while a new command or result starts at
        /// Init.
        /// </summary>
        public enum TestState
        {
            Unknown = 0,
            Init,
            InProgress,
            Pass,
            Fail,
            Finish_Success,
            Finish_Fail,
            Canceled,
        };


        /// <summary>
        /// TestCommandType stores these values in Ok_button_text and Cancel_button_text, whose
        /// defaults are Ok and None.
        /// </summary>
        public enum DialogsUserButton
        {
            None = 0,
            Ok,
            Cancel,
            Yes,
            No,
            Skip,
        };

        /// <summary>
        /// Describes one test: which robot, software and mainboard it applies to, where it is
        /// shown, and its ordered commands. Test_tree collects display rows.
        /// </summary>
        public class TestType
        {
            public int Test_id;
            public string Test_name;
            public int Robot_type;
            public List<int> Robot_configuration;
            public int Software_release_id;
            public int Software_test_id;
            public int Mainboard_id;//each mainboard can have more then 1 bank version for example M725S mainboard
            public int Api_version_id;
            public String Button_text;
            public String Button_image_path;
            public bool Show_in_tests;
            public bool Show_in_calibrations;
            public bool Show_in_bit_test;
            public bool Show_in_bit_calibration;
            public String Test_image_path;
            public String Test_message;
            public TestState Test_state;
            public TestCommandType Current_command;
            public List<TestCommandType> Test_commands;
            public List<TestTreeType> Test_tree;


        
            /// <summary>
            /// Every list starts empty except Robot_configuration, which stays null, so code must
            /// null-check it before enumerating.
            /// </summary>
            public TestType()
            {
                // Current_command starts as a fresh default command rather than null, so its
                // fields can be read before any command is chosen.
                Current_command = new TestCommandType();
                Test_id = 0 ;
                Test_name = String.Empty;
                Robot_type = 0;
                Robot_configuration = null;
                Software_release_id = 0;
                Software_test_id = 0;
                Mainboard_id = 0;
                Api_version_id = 0;
                Button_text = String.Empty;
                Button_image_path = String.Empty;
                Show_in_tests = false;
                Show_in_calibrations = false;
                Show_in_bit_test = false;
                Show_in_bit_calibration = false;
                Test_image_path = String.Empty;
                Test_message = String.Empty;
                Test_commands = new List<TestCommandType>();
                Test_state = TestState.Unknown;
                Test_tree = new List<TestTreeType>();
            }
        };



        /// <summary>
        /// One step of a test: what to run (Command_function and API ids), what to show the user,
        /// where to go on pass or fail, how many times to retry, and the results it expects.
        /// </summary>
        public class TestCommandType
        {
            public int Test_id;
            public int Command_id;
            public TestFunctions Command_function;
            public String Command_name;
            public int Api_message_id;
            public int Api_test_id;//comand id deferent from test id, test id for group command_id for each test
            public byte Api_test_type;
            public bool Wait_for_result;
            public int Internal_test_id;
            public int Internal_command_id;
            public String Parameters_to_change;
            public String User_message;
            public String Image_path;
            public Int32 Pass_next_command;
            public String Fail_next_command;
            public String Pass_user_message;
            public String Pass_Image_Path;
            public String Fail_user_message;
            public String Fail_Image_Path;
            public DialogsUserButton Ok_button_text;
            public DialogsUserButton Cancel_button_text;
            /// <summary>
            /// Defaults to 1, so a new command allows a single communication attempt unless the
            /// count is raised.
            /// </summary>
            public int Max_communication_retry;
            public int Delay;
            public List<TestResultType> Test_Results;
            public TestState Internal_test_result;
            public TestState Command_state;
            public TestCommandType()
            {
                Test_id = 0;
                Command_id = 0;
                Command_function = TestFunctions.Diagnostic;
                Command_name = String.Empty;
                Api_message_id = 0;
                Api_test_id = 0;
                Api_test_type = 0;
                Wait_for_result = false;
                Internal_command_id = 0;
                Internal_test_id = 0;
                Parameters_to_change = String.Empty;
                User_message = String.Empty;
                Image_path = String.Empty;
                Pass_next_command = 0;
                Fail_next_command = String.Empty;
                Pass_user_message = String.Empty;
                Pass_Image_Path = String.Empty;
                Fail_user_message = String.Empty;
                Fail_Image_Path = String.Empty;
                Ok_button_text = DialogsUserButton.Ok;
                Cancel_button_text = DialogsUserButton.None;
                Max_communication_retry = 1;
                Delay = 0;
                Test_Results = new List<TestResultType>();
                // Both state fields start at Init, not Unknown, which differs from TestType.
                Internal_test_result = TestState.Init;
                Command_state = TestState.Init;
            }
        };




        /// <summary>
        /// One expected result of a command: its name and position, the allowed range, how samples
        /// are taken, and how they are reduced to a value.
        /// </summary>
        public class TestResultType
        {
            public int Test_id;
            public int Command_id;
            public String Result_name;
            public int Result_index;
            /// <summary>
            /// The expected bounds are nullable and start as null, so code can tell an unset limit
            /// from a limit of 0.
            /// </summary>
            public double? Min_expected_value;
            public double? Max_expected_value;
            public ResultAnalizeFunction Analize_function;
            public int Sampling_time;
            public int Sampling_number;
            public int Sampling_delay;
            public int Sampling_timeout;
            public int? Required_value_min;
            public int? Required_value_max;
            /// <summary>
            /// Typed as object, so readers must cast it to whatever type the producing code stored.
            /// </summary>
            public object Result_values;
            public TestState Result_state;

            public TestResultType()
            {
                Test_id = 0;
                Command_id = 0;
                Result_name = String.Empty;
                Result_index = 0;
                Min_expected_value = null;
                Max_expected_value = null;
                Result_values = null;
                // A new result analyzes a single value until Analize_function is changed to
                // Min_value, Max_value or Avg_value.
                Analize_function = ResultAnalizeFunction.Singel_value;
                Sampling_time = 0;
                Sampling_number = 0;
                Sampling_delay = 0;
                Sampling_timeout = 0;
                Required_value_min = null;
                Required_value_max = null;
                Result_state = TestState.Init;
            }
        };

        public enum ResultType
        {
            Numeric = 0,
            String,
            Object,//full result from one test to other test
            Test_result,
            Selected_button,
        };

        public enum ResultAnalizeFunction
        {
            Singel_value = 0,
            Min_value,
            Max_value,
            Avg_value,
        };


        /// <summary>
        /// Every field is a string, so numeric results are stored already formatted as text.
        /// </summary>
        public class TestTreeType
        {
            public String Test_Name;
            public String Command_Name;
            public String Result_Name;

            public String Result_value;
            public String Result_min_value;
            public String Result_max_value;
            /// <summary>
            /// The min and max arguments are optional and default to null, so a row with no limits
            /// needs only four arguments.
            /// </summary>
            public TestTreeType(String test_name, String command_name, String result_name, String result_value, 
                String result_min_value = null, String result_max_value = null)
            {
                Test_Name = test_name;
                Command_Name = command_name;
                Result_Name = result_name;
                Result_value = result_value;
                Result_min_value = result_min_value;
                Result_max_value = result_max_value;
            }
        };

        /// <summary>
        /// Holds only the logo path, which starts empty; ServerSettingsInfo has a field of the same
        /// name.
        /// </summary>
        public class DealerInfoType
        {
            public String Dealer_logo_image_path;

            public DealerInfoType()
            {
                Dealer_logo_image_path = String.Empty;
            }
        };

        
        #endregion
       #region MANAGER
        public enum ProccesState
        {
            init = 0,
            in_proccess,
            file_download,
            burn,
            finish
        };


        /// <summary>
        /// None is 0, which is the default that RobotConfigurationInfo and DebugInfoType start
        /// with.
        /// </summary>
        public enum RobotType
        {
            None = 0,
            RS_robot,
            RC_robot,
            RX_robot, 
        }

   
    
       
        /// <summary>
        /// No_connection is 0, so a zero-initialized ConnectionType field means no link.
        /// </summary>
        public enum ConnectionType
        {
            No_connection = 0,
            Serial_port,
            Ble,
            Http_client
        }


        public enum ExtraFunctionType
        {
            final_test_enable = 0
        }

        public enum FakeButtons
        {
            go = 0,// 'Mow"   
            cancel, //'Mode'  close so at the end of running the test
            up,     // 'Up'    for future
            down,   // 'Down'  for future            
            stop    // 'Stop'  for future
        }

        

        public enum EepromStringIdType
        {
            eeprom_string_index = 0xFF,
            fixed_eeprom_string_id = 0xFE
        }

       /// <summary>
       /// The numbering matches System.DayOfWeek (Sunday = 0 to Saturday = 6), so casting between
       /// the two keeps the same day.
       /// </summary>
       public enum Days
            {
                SUNDAY = 0,
                MONDAY,
                TUESDAY,
                WEDNESDAY,
                THURSDAY,
                FRIDAY,
                SATURDAY,
            }//SendeR's Day of the week convention

        public enum DealerDetails
        {
            logo_path = 0,
        }

        public enum Zones
        {
            ZONE_MAIN = 0,
            ZONE_A,
            ZONE_B,
            ZONE_MAIN_SUBZONE_1,
            ZONE_MAIN_SUBZONE_2,
            ZONE_MAIN_SUBZONE_3,
            ZONE_MAIN_SUBZONE_4,
        }

        public enum SearchRobotComPortMode
        {
            none = 0,
            singel_port = 1,
            all_ports = 2,
        }


        /// <summary>
        /// none is 0 and is the default Debug_type of a new DebugInfoType.
        /// </summary>
        public enum DebugTypes
        {
            none = 0,
            wire,
            Battery_and_Charge,
            Program,
            Drive,
            Mow,
            Bumper,
            Front_Wheel,
            Tilt,
            Humidity,
            IR,
            Robot_Behavior,
            A2D,
            Robot_Navigation,
            GSM,
            Bluetooth,
            Floater,
            Marker,
            Follow_Wire,
        }

        /// <summary>
        /// Groups the parameters of one debug type for one robot type. Debug_row_number and
        /// Debug_row_param_count start at 0, and the text fields start empty.
        /// </summary>
        public class DebugInfoType
        {
            public RobotType Robot_type;
            public DebugTypes Debug_type;
            public List<DebugParametersType> Debug_data;
            public String Row_prefix;
            public Int32 Debug_row_number;
            public Int32 Debug_row_param_count;
            public String Debug_string;
            public String Debug_gruop_name;
            public DebugInfoType()
            {
                Robot_type = GlobalVariables.RobotType.None;
                Debug_type = GlobalVariables.DebugTypes.none;
                Debug_data = new List<DebugParametersType>();
                Row_prefix = String.Empty;
                Debug_row_number = 0;
                Debug_row_param_count = 0;
                Debug_string = String.Empty;
                Debug_gruop_name = String.Empty;
            }
            /// <summary>
            /// A new parameter starts hidden (Show_param false), with empty name and value, and is
            /// not marked as duplicated.
            /// </summary>
            public class DebugParametersType
            {
                public bool Show_param;
                public String Name;
                public String Value;
                public bool Is_duplicated;

                public DebugParametersType()
                {
                    Show_param = false;
                    Name = string.Empty;
                    Value = string.Empty;
                    Is_duplicated = false;
                }

            }
        }

        public enum DeviceType
        {
            Robot = 0,
            Engineering_file = 1,
        };

        /// <summary>
        /// Frame byte 2. The debug types are the API_MSG_TYPE_DEBUG_* ids; the others avoid the
        /// ids listed with them above. The two PERFORM/FINAL members are compared with message ids.
        /// </summary>
        public enum GlobalParameterMessageType
        {
            MOTORCON_MESSAGE_TYPE_RESPONSE_GET = 1,
            MOTORCON_MESSAGE_TYPE_RESPONSE_ACKNOWLEDGE = 2,
            MOTORCON_MESSAGE_TYPE_RESPONSE_TEST = 3,
            MOTORCON_MESSAGE_TYPE_RESPONSE_BLUETOOTH_GET = 4,
            PRODUCT_TYPE_RESPONSE_DEBUG_STRING = API_MSG_TYPE_DEBUG_STR,
            PRODUCT_TYPE_RESPONSE_DEBUG_DATA = API_MSG_TYPE_DEBUG_DATA,
            MOTORCON_MESSAGE_TYPE_PERFORM_BLUETOOTH_GET = 0xFF,
            MOTORCON_MESSAGE_TYPE_FINAL_TEST_ENABLE = 13,
        }

        /// <summary>
        /// Payload byte of the keep-alive miscellaneous packet.
        /// </summary>
        public enum MiscellaneousType
        {
            ekm_misc_bluetooth_option_request_wakeup = 1,
        }

        /// <summary>
        /// Preallocates 600 parameter slots, each holding a non-null APIParametersType, so handlers
        /// can write api_parameters[i].parameter for any i below 600 without null checks.
        /// </summary>
        public class ResponseInfoType
        {
            public byte[] packet_id; // temporary solution
            public APIParametersType[] api_parameters;
            public int api_message_id;
            public ResponseInfoType()
            {
                packet_id = new byte[2];
                api_message_id = 0;
                // The loop fills every slot, because a new array of a class type holds only nulls.
                api_parameters = new APIParametersType[600];
                for (int a = 0; a < api_parameters.Count(); a++)
                {
                    api_parameters[a] = new APIParametersType();
                }
            }
        }

        public class APIParametersType
        {
            public long parameter;
            public string parameter_string;
            public APIParametersType()
            {
                // new Int64() is simply 0, so a new parameter starts at 0 with an empty string.
                parameter = new Int64();
                parameter_string = String.Empty;
            }
        }


        /// <summary>
        /// type_none is 0, so an unset value means no factory default action.
        /// </summary>
        public enum FactoryDefaultType
        {
            type_none = 0,
            type_software,
            type_mainboard,
            type_erase,
            type_release,
            type_reset,
        }



        // An eeprom parameter of the robot.
        public class APIEepromParameterType
        {
            public string Parameter_name;
            public int Parameter_id;
            // for GET and SET =>  is the value
            public long Parameter_value;
            // for Factory reset purposes.
            public long Parameter_default_value ;

            /// <summary>
            /// Value and default value both start at 0 until they are read from the robot or set.
            /// </summary>
            public APIEepromParameterType(string name, int id)
            {
                Parameter_name = name;
                Parameter_id = id;
                Parameter_value = 0;
                Parameter_default_value = 0;
            }
        } 


        //Bit Define 
        public class BitTestErrorMessage : object
        {
            /// <summary>
            /// One error text per bit: robot_type and test_id select the test, and error_bit_number
            /// selects the bit the message belongs to.
            /// </summary>
            public int robot_type;
            public int test_id;
            public int error_bit_number;
            public String message;
            public BitTestErrorMessage()
            { 
                robot_type = 0;
                test_id = 0;
                error_bit_number = 0;
                message = String.Empty;

            }
        }
        /// <summary>
        /// Lists the names of output parameters for one test of one robot type; the list starts
        /// empty.
        /// </summary>
        public class BitTestOutputParam
        {
            public int robot_type;
            public int test_id;
            public string test_name;
            public List<string> output_param_names;

            public BitTestOutputParam()
            {
                robot_type = 0;
                test_id = 0;
                test_name = String.Empty; 
                output_param_names = new List<string>();
            }
        }
        /// <summary>
        /// Input parameters for one BIT test, matched to a robot type, software release, software
        /// test, mainboard and API version. The list starts empty.
        /// </summary>
        public class BitTestInputParam
        {
            public int robot_type;
            public int test_id;
            public string test_name;
            public int software_release_id;
            public int software_test_id;
            public int mainboard_id;
            public int api_version_id;
            public List<InputParam> input_params;
            public class InputParam
            {
                public string param_name;
                public Int32 param_value;

                public InputParam(string name, int value)
                {
                    param_name = name;
                    param_value = value;
                }
            }

            public BitTestInputParam()
            {
                robot_type = 0;
                test_id = 0;
                test_name = string.Empty;
                software_release_id = 0;
                software_test_id = 0;
                mainboard_id = 0;
                api_version_id = 0;
                input_params = new List<InputParam>();
            }
        }
        /// <summary>
        /// Holds two integer lists, both starting empty rather than null.
        /// </summary>
        public class DBComplexStringParse
        {
            public List<int> range1;
            public List<int> range2;

            public DBComplexStringParse()
            {
                range1 = new List<int>();
                range2 = new List<int>();
            }
        }


        /// <summary>
        /// The constructor sets only the two strings, so robot_type and model_id start at 0.
        /// </summary>
        public class RobotModel
        {
            public int robot_type;
            public int model_id;
            public String model_name;
            public String product_line_name;

            public RobotModel()
            {
                model_name = String.Empty;
                product_line_name = String.Empty;
            }
            
        }


        /// <summary>
        /// software_version_path_ftp is not set in the constructor, so it stays null until
        /// assigned, unlike software_version_path, which starts empty.
        /// </summary>
        public class SoftwareVerions
        {
            public int robot_type;
            public int configuration;
            public List<int> mainboard_versions;
            public List<int> mainboard_software_id;
            public String software_version_path;
            public String software_version_path_ftp;
            public int software_version_release_id;
            public int software_version_test_id;
            public List<String> esb;
            public String comments;

            public SoftwareVerions()
            {
                robot_type = 0;
                configuration = 0;
                mainboard_versions = new List<int>() ;
                mainboard_software_id = new List<int>();
                software_version_path = String.Empty;
                software_version_release_id = 0;
                software_version_test_id = 0;
                esb = new List<String>();
                comments = String.Empty;

            }
        }


        /// <summary>
        /// Describes the connected robot. Api_version is nullable and starts as null, which
        /// separates an unknown API version from version 0.
        /// </summary>
        public class RobotConfigurationInfo
        {
            public RobotType Robot_type;
            public int Software_configuration_id;
            public int Robot_configuration;
            public int Software_release_id;
            public int Software_test_id;
            public int Mainboard_version;
            public String Robot_serial_number;
            public String Mainboard_serial_number;
            public String Mainboard_version_name;
            public bool Is_connected;
            public String Software_update_version_path;
            public String Software_update_version_path_ftp;
            public int? Api_version;

            public RobotConfigurationInfo()
            {
                Robot_type = RobotType.None;
                Software_configuration_id = 0;
                Robot_configuration = 0;
                Software_release_id = 0;
                Software_test_id  = 0;
                Mainboard_version  = 0;
                Robot_serial_number = String.Empty;
                Mainboard_serial_number = String.Empty;
                Mainboard_version_name = String.Empty;
                Is_connected = false;
                Software_update_version_path = String.Empty;
                Software_update_version_path_ftp = String.Empty;
                Api_version = null;

            }
        }
       

#region GUI Elements


/// <summary>
/// The TimeSpan fields default to zero. inactive_days has one entry per day, indexed like Days, and
/// program_zones_enabled has eight entries.
/// </summary>
public class LawnOptionsInfo 
{
   public bool program_enable;
   public bool show_program_enable;
   public bool incative_time1_enable;
   public bool incative_time2_enable;
   //Inactive 1---------
   public TimeSpan inactive_hour_from_1;
   public TimeSpan inactive_hour_to_1;
   //Inactive 2--------
   public TimeSpan inactive_hour_from_2;
   public TimeSpan inactive_hour_to_2;
   //Inactive Days
   public bool[] inactive_days = new bool[7];
   //Active Zone Days
   public bool[] program_zones_enabled = new bool[8];

   
}


/// <summary>
/// Each array has one slot per day, indexed like Days from SUNDAY 0 to SATURDAY 6.
/// </summary>
public class LawnOptionsAlternativeInfo 
{
   /*The following variables are also part of the robot settings that are loaded into the EEPROM but during the Analysis, 
     * they set the origin so no need to disable them. In the future if this changes, it will be need to disable it.*/

   public bool program_schedule_on_off;
   public bool [] active_days = new bool [7];
   public TimeSpan [] departure_time = new TimeSpan [7];
   public string [] mow_time_required = new string [7];  //In %				AutomaticMowTime

   /*The following variables are also part of the robot settings that are loaded into the EEPROM 
     * but during the Analysis, they set the origin so no need to disable them. In the future if this changes, it will be need to disable it.*/
   public int [] active_zones = new int [7];

}
#endregion

#region Tables INI

    /// <summary>
    /// Has no constructor, so Last_used_com_ports and every string stay null until assigned.
    /// </summary>
    public class ServerSettingsInfo
    {
        public string update_version_baud_rate;
        public List<string> Last_used_com_ports;
        public bool distance_format_feet;
        public bool time_format_twelve_hours;
        public string Dealer_logo_image_path;

    }
#endregion



/// <summary>
/// A priority-aware outgoing queue: items stay in insertion order, and priority is weighed at read
/// time by Index_get_by_priority instead of by sorting on insert.
/// </summary>
public class OutgoingPacketsQueue 
{
    public List <OutgoingPacketsQueueItem > m_items = new List<OutgoingPacketsQueueItem> ();
    /// <summary>
    /// Created unsignaled; each Set releases one waiting thread and then resets by itself, so
    /// several enqueues before a wait can produce a single wake-up.
    /// </summary>
    public AutoResetEvent m_outgoing_communication_auto_reset_event = new AutoResetEvent(false);
    private Mutex mutex = new Mutex();
    /// <summary>
    /// Returns 0 if m_items has been set to null, so callers can test emptiness without a null
    /// check.
    /// </summary>
    public int Count
    {
        get
        {
            if (m_items == null)
                return 0;
            else
                return m_items.Count;

        }
    }
    /// <summary>
    /// Adds a packet unless one with identical bytes is already queued. new_timeout is in seconds,
    /// and any value of 0 or less, including the default -1, sets no end time.
    /// </summary>
    public  void Enqueue(byte[] new_value, ref object communication, int new_priority, int new_timeout = -1)
    {
      
        // A default DateTime is DateTime.MinValue, and that value is what End_time keeps when no
        // positive timeout is given.
        DateTime return_time = new DateTime();
        if (new_timeout > 0)
        {
            // For example, new_timeout 5 gives an end time five seconds after the current local
            // time.
            return_time = DateTime.Now.AddSeconds(new_timeout);
        }

        // The check and the add are done under one lock (the mutex is reentrant, so Packet_exist
        // takes it again), so two threads can't both queue the same packet.
        mutex.WaitOne();
        if (Packet_exist(new_value))//don't add the same packet if it's already in que
        {
            mutex.ReleaseMutex();
            return;
        }

        // communication is passed by ref, but neither this method nor the item constructor writes
        // to it, so the caller's variable is left unchanged.
        OutgoingPacketsQueueItem new_data = new OutgoingPacketsQueueItem(new_value, ref communication, new_priority, return_time);
        m_items.Add(new_data);
        // The event is signaled after the add, while the mutex is still held, so a woken consumer
        // that takes the mutex will find the item.
        m_outgoing_communication_auto_reset_event.Set();
        mutex.ReleaseMutex();
        
    }


    
    /// <summary>
    /// Returns the index of the highest-priority item, or -1 when the queue is empty. Because the
    /// comparison is strict, equal priorities keep the earliest item; for priorities [3, 5, 5, 2],
    /// the result is 1.
    /// </summary>
    public int Index_get_by_priority()
    {
        int ind = -1; //value that indicates that the list is empty.
        int prio= 0;//lowest priority
        mutex.WaitOne();
        try
        {
            // Seeds the search with item 0; if m_items is null or empty, ind stays -1 and the loop
            // below does not run.
            if (m_items != null && Count > 0)
            {       
                prio = m_items[0].Priority;
                ind = 0;
            }
            for (int i = 1; i < Count; i++)
            {       
                var tmp= m_items[i].Priority;
                if (prio < tmp)
                {
                    prio = tmp;
                    ind = i;
                }
            }
        }
        catch (Exception ex)
        {
            // The catch swallows the exception and reports it, so the release below still runs and
            // the mutex is not left held.
            Manager.Catch_exception(ex, "Index_get_by_priority");
        }
        mutex.ReleaseMutex();
        return ind;
    }
    /// <summary>
    /// Removes and returns the item at index. An index outside 0..Count-1, such as the -1 from an
    /// empty Index_get_by_priority, returns null and leaves the list unchanged.
    /// </summary>
    public OutgoingPacketsQueueItem Dequeue(int index)
    {
        OutgoingPacketsQueueItem a =null;      
        mutex.WaitOne();
        try
        {
            if (Count > index && index >= 0)
            {
                a = m_items[index];
                m_items.RemoveAt(index);
            }
        }
        catch (Exception ex)
        {
            Manager.Catch_exception(ex,"Dequeue");
        }
        mutex.ReleaseMutex();
        return a;
    }


    /// <summary>
    /// Compares the full byte content with SequenceEqual, so a packet that differs in length or in
    /// any byte counts as new.
    /// </summary>
    bool Packet_exist(byte[] new_value)
    {
        mutex.WaitOne();
        try
        {
            for (int i = 0; i < Count; i++)
            {
                byte[] values = m_items[i].Values;
                if (values.SequenceEqual(new_value))
                {
                    // The early return releases first, so each WaitOne in this method is matched
                    // by exactly one ReleaseMutex.
                    mutex.ReleaseMutex();
                    return true;
                }
            }
        }
        catch (Exception ex)
        {
            Manager.Catch_exception(ex, "Packet_exist");
        }
        mutex.ReleaseMutex();
        return false;  
    }

    /// <summary>
    /// True only when index is in range and the item's End_time is strictly earlier than the
    /// current local time; an out-of-range index gives false.
    /// </summary>
    public bool Item_is_timeout(int index)
    {
        bool res = false;
        if (Count > index  && index >= 0)
        {
            OutgoingPacketsQueueItem val = m_items[index]; 
            if (val.End_time < DateTime.Now)
            {
                res = true;

            }
        }
        return res;
    }
    


    /// <summary>
    /// Keeps the bytes, the clamped priority, the communication object and the end time of one
    /// queued packet.
    /// </summary>
    public class OutgoingPacketsQueueItem
    {
        const int PRIORITY_VALUE_MAX = 10;
        const int PRIORITY_VALUE_MIN = 0;
        public byte[] Values;
        public int Priority;
        public object Communication;
       

        public DateTime End_time = new DateTime();
        public OutgoingPacketsQueueItem(byte[] new_value, ref object new_communication, int new_priority, DateTime new_end_time)
        {
            Values = new_value;
            Priority = new_priority;
            Communication = new_communication;
            End_time = new_end_time;
            // Clamps the priority into 0..10; for example, 15 becomes 10 and -3 becomes 0, so
            // Index_get_by_priority only ever compares values in that range.
            if (Priority > PRIORITY_VALUE_MAX)
                Priority = PRIORITY_VALUE_MAX;
            if (Priority < PRIORITY_VALUE_MIN)
                Priority = PRIORITY_VALUE_MIN;
        }

    }
}


#endregion

    }

}
