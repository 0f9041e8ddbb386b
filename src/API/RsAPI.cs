/*
 * Builds one shared RsAPI object, which fills the global lookup tables in GlobalVariables from the
 * enums and exposes fixed string tables such as column headers, area range labels and language
 * names. Instance creates the object at most once under a lock and passes the connection type to
 * the RobotAPI base constructor. The constructor first replaces the shared dictionaries and list
 * with new empty ones, then adds one Response_info entry per message id. It then copies each enum
 * member's name and number into those tables and sets the instance field last. Code that reads
 * these global tables while a construction is running sees them partly filled.
 */
using Server.Global_Variables;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server.API
{
    public partial class RsAPI : RobotAPI
    {
        /// <summary>
        /// Double-checked locking: the unlocked test skips taking lockObj once instance is set, and
        /// the second test inside the lock stops two threads that both saw null from each building
        /// an object. The connection_type argument matters only on the call that creates the
        /// object; a later call with another type still returns the object built with the first.
        /// </summary>
        public static RsAPI Instance(GlobalVariables.ConnectionType connection_type)
        {
            if (instance == null)//第一重判断
            {
                lock (lockObj)
                {
                    if (instance == null)//第二重判断
                    {
                        // The constructor also assigns instance as its last step, so this
                        // assignment stores the same object a second time.
                        instance = new RsAPI(connection_type);
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// Marked volatile so that a thread on the unlocked path in Instance reads the reference
        /// another thread published, rather than a cached null.
        /// </summary>
        private static volatile RsAPI instance = null;

        /// <summary>
        /// Six labels in fixed order, so positions 0 to 5 have text; position 3, for example, gives
        /// "Operation Halt".
        /// </summary>
        private string[] operation_stop_reason_type_name =
        {
            "None",
            "No Start",
            "Operation Stop",
            "Operation Halt",
            "Go To DS",
            "Charge Problem"
        };

        /// <summary>
        /// Returns the array itself, not a copy, so a caller that writes into it changes the labels
        /// seen by every later reader; the same holds for each array getter below.
        /// </summary>
        public string[] Operation_stop_reason_type_name
        {
            get { return operation_stop_reason_type_name; }
        }

        /// <summary>
        /// Message type numbers for telemetry fields, rising from 4 to 179 with gaps of one, two or
        /// four between neighbours; the last two are named as sizes rather than fields.
        /// </summary>
        private const int API_MSG_TYPE_RS_TELEMETRY_BUMPER_STATE = 4;
        private const int API_MSG_TYPE_RS_TELEMETRY_BUMPER_LEFT_READING = 5;
        private const int API_MSG_TYPE_RS_TELEMETRY_BUMPER_RIGHT_READING = 6;
        private const int API_MSG_TYPE_RS_TELEMETRY_FRONT_WHEEL_DROPOFF_STATE = 7;
        private const int API_MSG_TYPE_RS_TELEMETRY_FRONT_WHEEL_DROPOFF_READING = 8;
        private const int API_MSG_TYPE_RS_TELEMETRY_REMOTE_CONTROL_BUTTONS = 9;
        private const int API_MSG_TYPE_RS_TELEMETRY_ROBOT_BUTTONS = 13;
        private const int API_MSG_TYPE_RS_TELEMETRY_SOFTWARE_VERSION = 14;
        private const int API_MSG_TYPE_RS_TELEMETRY_SOFTWARE_VERSION_RELEASE_ID = 15;
        private const int API_MSG_TYPE_RS_TELEMETRY_HARDWARE_VERSION_ID = 17;
        private const int API_MSG_TYPE_RS_TELEMETRY_DRIVE_LEFT_PWM = 18;
        private const int API_MSG_TYPE_RS_TELEMETRY_DRIVE_RIGHT_PWM = 19;
        private const int API_MSG_TYPE_RS_TELEMETRY_DRIVE_LEFT_CURRENT = 20;
        private const int API_MSG_TYPE_RS_TELEMETRY_DRIVE_RIGHT_CURRENT = 22;
        private const int API_MSG_TYPE_RS_TELEMETRY_DRIVE_LEFT_SPEED = 24;
        private const int API_MSG_TYPE_RS_TELEMETRY_DRIVE_RIGHT_SPEED = 25;
        private const int API_MSG_TYPE_RS_TELEMETRY_DRIVE_OVERCURRENT = 26;
        private const int API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_PWM = 27;
        private const int API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_PWM = 28;
        private const int API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_SPEED = 29;
        private const int API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_SPEED = 31;
        private const int API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_CURRENT = 33;
        private const int API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_CURRENT = 35;
        private const int API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_TEMPERATURE = 37;
        private const int API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_TEMPERATURE = 38;
        private const int API_MSG_TYPE_RS_TELEMETRY_MOW_OVERCURRENT = 39;
        private const int API_MSG_TYPE_RS_TELEMETRY_ACCELEROMETER_X = 40;
        private const int API_MSG_TYPE_RS_TELEMETRY_ACCELEROMETER_Y = 42;
        private const int API_MSG_TYPE_RS_TELEMETRY_ACCELEROMETER_Z = 44;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_STATE = 46;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_AMPLITUDE = 47;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_AMPLITUDE = 48;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_GAIN = 49;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_SIGNAL_DETECT = 50;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_IN_OUT_COUNT = 51;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_IN_OUT_COUNT = 53;
        private const int API_MSG_TYPE_RS_TELEMETRY_DRIVE_ODO_ROBOT_HEADING_DIRECTION = 55;
        private const int API_MSG_TYPE_RS_TELEMETRY_DRIVE_ODO_ACCUMULATE_DISTANCE = 57;
        private const int API_MSG_TYPE_RS_TELEMETRY_DRIVE_ODO_LEFT_TICKS = 61;
        private const int API_MSG_TYPE_RS_TELEMETRY_DRIVE_ODO_RIGHT_TICKS = 65;
        private const int API_MSG_TYPE_RS_TELEMETRY_HUMIDITY_READING = 69;
        private const int API_MSG_TYPE_RS_TELEMETRY_FRONT_WHEEL_ODO_TICKS = 70;
        private const int API_MSG_TYPE_RS_TELEMETRY_HANDLE_STATE = 74;
        private const int API_MSG_TYPE_RS_TELEMETRY_HANDLE_READING = 75;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CAPACITY_MAX = 76;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_VOLT = 77;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_1_VOLT = 79;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_2_VOLT = 81;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_3_VOLT = 83;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_4_VOLT = 85;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_5_VOLT = 87;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_6_VOLT = 89;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_7_VOLT = 91;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_8_VOLT = 93;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_TEMPERATURE = 95;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CAPACITY = 96;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CURRENT = 98;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_STATE = 102;
        private const int API_MSG_TYPE_RS_TELEMETRY_CHARGE_VOLT = 103;
        private const int API_MSG_TYPE_RS_TELEMETRY_CHARGE_CURRENT = 105;
        private const int API_MSG_TYPE_RS_TELEMETRY_CHARGE_PWM = 107;
        private const int API_MSG_TYPE_RS_TELEMETRY_CHARGE_STAGE = 108;
        private const int API_MSG_TYPE_RS_TELEMETRY_CHARGE_SOURCE = 109;
        private const int API_MSG_TYPE_RS_TELEMETRY_TILT_STATE = 110;
        private const int API_MSG_TYPE_RS_TELEMETRY_TILT_ANGLE_VERTICAL = 111;
        private const int API_MSG_TYPE_RS_TELEMETRY_TILT_ANGLE_HORIZONTAL = 113;
        private const int API_MSG_TYPE_RS_TELEMETRY_SLOPE_STATE = 115;
        private const int API_MSG_TYPE_RS_TELEMETRY_SYSTEM_SWITCH_STATE = 116;
        private const int API_MSG_TYPE_RS_TELEMETRY_MAINBOARD_TEMPERATURE = 117;
        private const int API_MSG_TYPE_RS_TELEMETRY_IR_SENSORS = 118;
        private const int API_MSG_TYPE_RS_TELEMETRY_MOTORS_DIRECTION = 119;
        private const int API_MSG_TYPE_RS_TELEMETRY_SYSTEM_SWITCH_VOLTAGE = 120;
        private const int API_MSG_TYPE_RS_TELEMETRY_SYSTEM_TIME = 122;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_RELATIVE_AMPLITUDE = 123;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_RELATIVE_AMPLITUDE = 124;
        private const int API_MSG_TYPE_RS_TELEMETRY_MOW_LEFT_ODOMETER_TICKS = 125;
        private const int API_MSG_TYPE_RS_TELEMETRY_MOW_RIGHT_ODOMETER_TICKS = 129;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CAPACITY_CHARGE = 133;
        private const int API_MSG_TYPE_RS_TELEMETRY_CHARGE_BATTERY_CELL_VOLT_BALANCE = 135;
        private const int API_MSG_TYPE_RS_TELEMETRY_SOFTWARE_VERSION_TEST_ID = 136;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_LINEAR_AMPLITUDE = 137;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_LINEAR_AMPLITUDE = 141;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_FREQUENCY_MAGNITUDE = 145;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_FREQUENCY_MAGNITUDE = 147;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_DOUBLE_FREQUENCY_MAGNITUDE = 149;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_DOUBLE_FREQUENCY_MAGNITUDE = 151;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_PHASE_SHIFT = 153;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_PHASE_SHIFT = 155;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_LEFT_SENSOR_GAIN = 157;
        private const int API_MSG_TYPE_RS_TELEMETRY_WIRE_RIGHT_SENSOR_GAIN = 159;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_1_ABSOLUTE_VOLT = 161;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_2_ABSOLUTE_VOLT = 163;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_3_ABSOLUTE_VOLT = 165;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_4_ABSOLUTE_VOLT = 167;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_5_ABSOLUTE_VOLT = 169;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_6_ABSOLUTE_VOLT = 171;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_7_ABSOLUTE_VOLT = 173;
        private const int API_MSG_TYPE_RS_TELEMETRY_BATTERY_CELL_8_ABSOLUTE_VOLT = 175;
        private const int API_MSG_TYPE_RS_TELEMETRY_DATA_SIZE = 177;
        private const int API_MSG_TYPE_RS_TELEMETRY_MSG_SIZE = 179;

        /// <summary>
        /// Fourteen column headers for the lawn zone table. The escaped backslash in "Active\\
        /// Inactive" leaves a single backslash in the header text.
        /// </summary>
        private string[] lawn_options_table_columns =
        {
            "Zone Name",
            "Active\\ Inactive",
            "Area",
            "Edge Terminate",
            "Distance",
            "Mowing Houres",
            "Mowing Frequency",
            "Charge Station",
            "Edge Near Wire",
            "Edge Near Wire Distance",
            "Passage Length",
            "Enter Marker",
            "Exit Marker",
            "Islands" 
        };

        /// <summary>
        /// Overrides the RobotAPI member, so code that holds the object as a RobotAPI still gets
        /// these zone column names.
        /// </summary>
        public override string[] Lawn_options_table_columns
        {
            get { return lawn_options_table_columns; }
        }

        /// <summary>
        /// Seven column headers for the operation events log, which include the stop reason named
        /// by the labels above.
        /// </summary>
        private string[] operation_events_log_table_columns =
        {
            "Index",
            "Operation Date",
            "Operation Time",
            "Operation Stop Reason",
            "Operation Count",
            "Operation Type",
            "Operation Zone"
        };

        /// <summary>
        /// Overrides the RobotAPI member and hands out the seven-entry header array itself.
        /// </summary>
        public override string[] Operation_events_log_table_columns
        {
            get { return operation_events_log_table_columns; }
        }

        /// <summary>
        /// Six column headers for the battery run time log.
        /// </summary>
        private string[] battery_run_time_log_table_columns =
        {
            "Index",
            "Date",
            "Time",
            "Battery Voltage",
            "Battery Capacity",
            "Operation Time"
        };

        /// <summary>
        /// Overrides the RobotAPI member and hands out the six-entry header array itself.
        /// </summary>
        public override string[] Battery_run_time_log_table_columns
        {
            get { return battery_run_time_log_table_columns; }
        }

        /// <summary>
        /// Thirty-eight entries: "None" at position 0, then 37 range labels whose band width grows
        /// from 50 up to 500, to 100 up to 1400, then to 200 up to 5000. Position 11, for example,
        /// is "500-600".
        /// </summary>
        private string[] zone_area_name_in_meters =
        {
            "None",
            "0-50",
            "50-100",
            "100-150",
            "150-200",
            "200-250",
            "250-300",
            "300-350",
            "350-400",
            "400-450",
            "450-500",
            "500-600",
            "600-700",
            "700-800",
            "800-900",
            "900-1000",
            "1000-1100",
            "1100-1200",
            "1200-1300",
            "1300-1400",
            "1400-1600",
            "1600-1800",
            "1800-2000",
            "2000-2200",
            "2200-2400",
            "2400-2600",
            "2600-2800",
            "2800-3000",
            "3000-3200",
            "3200-3400",
            "3400-3600",
            "3600-3800",
            "3800-4000",
            "4000-4200",
            "4200-4400",
            "4400-4600",
            "4600-4800",
            "4800-5000"
        };

        /// <summary>
        /// Overrides the RobotAPI member; the array has the same 38 positions as the feet table.
        /// </summary>
        public override string[] Zone_area_name_in_meters
        {
            get { return zone_area_name_in_meters; }
        }

        /// <summary>
        /// Also 38 entries, so each position lines up with the meters table; position 11 here is
        /// "5500-6500", matching "500-600" there. The bands are fixed text and are not computed
        /// from the meter values.
        /// </summary>
        private string[] zone_area_name_in_feet =
        {
            "None",
            "0-500",
            "500-1000",
            "1000-1500",
            "1500-2100",
            "2100-2700",
            "2700-3200",
            "3200-3700",
            "3700-4300",
            "4300-4800",
            "4800-5500",
            "5500-6500",
            "6500-7500",
            "7500-8500",
            "8500-9500",
            "9500-10500",
            "10500-12000",
            "12000-13000",
            "13000-14000",
            "14000-15000",
            "15000-18000",
            "18000-20000",
            "20000-22000",
            "22000-24000",
            "24000-26000",
            "26000-28000",
            "28000-30000",
            "30000-32000",
            "32000-34000",
            "34000-36000",
            "36000-38000",
            "38000-40000",
            "40000-42000",
            "42000-44000",
            "44000-46000",
            "46000-48000",
            "48000-50000",
            "50000-52000"
        };

        /// <summary>
        /// Overrides the RobotAPI member; pick this array or the meters one by unit and use the
        /// same position in either.
        /// </summary>
        public override string[] Zone_area_name_in_feet
        {
            get { return zone_area_name_in_feet; }
        }

        /// <summary>
        /// Fourteen language names in alphabetical order, with English split into "English-EU" and
        /// "English-US".
        /// </summary>
        private string[] language_name =
        {
            "Czech",
            "Danish",
            "Dutch",
            "English-EU",
            "English-US",
            "Finnish",
            "French",
            "German",
            "Italian",
            "Norwegian",
            "Polish",
            "Russian",
            "Spanish",
            "Swedish"
        };

        /// <summary>
        /// Overrides the RobotAPI member and hands out the fourteen-entry array itself.
        /// </summary>
        public override string[] Language_name
        {
            get { return language_name; }
        }

        /// <summary>
        /// Public, so it can run outside Instance; the base constructor receives connection_type
        /// before any of the tables below are built.
        /// </summary>
        public RsAPI(GlobalVariables.ConnectionType connection_type) : base(connection_type)
        {
            // Each construction swaps in new empty tables and drops whatever an earlier
            // construction stored. This must come before the loops, because Dictionary.Add throws
            // on a key that is already present.
            GlobalVariables.Telemetry_data_dictionary = new Dictionary<string, int>();
            GlobalVariables.Eeprom_string_dictionary = new Dictionary<string, int>();
            GlobalVariables.Analog_data_dictionary = new Dictionary<string, int>();
            GlobalVariables.Eeprom_param_values = new List<GlobalVariables.APIEepromParameterType>();

            System.Threading.Thread.Sleep(10);
            // Adds entries for ids 0 up to and including the largest ApiMessageId value, so
            // the list position matches api_message_id only if Response_info starts empty. The Max
            // is recomputed on every pass.
            for (int i = 0; i <= Enum.GetValues(typeof(ApiMessageId)).Cast<int>().Max(); i++)
            {
                // A new entry with only api_message_id set, so its other fields keep their default
                // values.
                GlobalVariables.ResponseInfoType rinfo = new GlobalVariables.ResponseInfoType();
                // The id is the loop counter, so ids with no matching ApiMessageId member get
                // entries too; if the largest member were 40, this loop would add 41 entries, ids
                // 0 to 40.
                rinfo.api_message_id = i;
                this.Response_info.Add(rinfo);
            }

            foreach (TelemetryData td in Enum.GetValues(typeof(TelemetryData)))
            {
                // Each key is a member name and each value its number. Enum.GetValues lists
                // aliased members separately but ToString gives both the same name, so a member
                // sharing its number with another would make Add throw.
                GlobalVariables.Telemetry_data_dictionary.Add(td.ToString(), (int)td);
            }

            foreach (EepromStringId es in Enum.GetValues(typeof(EepromStringId)))
            {
                // Same name-to-number mapping for EepromStringId, with the same rule on shared
                // numbers.
                GlobalVariables.Eeprom_string_dictionary.Add(es.ToString(), (int)es);
            }

            foreach (A2dType ad in Enum.GetValues(typeof(A2dType)))
            {
                // Same name-to-number mapping for A2dType, with the same rule on shared numbers.
                GlobalVariables.Analog_data_dictionary.Add(ad.ToString(), (int)ad);
            }

            foreach (EepromParameterId ep in Enum.GetValues(typeof(EepromParameterId)))
            {
                // This goes into a list rather than a dictionary, so entries keep the order
                // Enum.GetValues returns, sorted by value, and a repeated name is stored again
                // instead of throwing.
                GlobalVariables.Eeprom_param_values.Add(new GlobalVariables.APIEepromParameterType(ep.ToString(), (int)ep));
            }

            // Any direct construction replaces the shared instance, not only the one made through
            // Instance. It is published once its tables are filled.
            instance = this;
        }

    }
}
