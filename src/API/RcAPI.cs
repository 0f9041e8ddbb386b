/*
 * Sets up a single shared RcAPI that builds name-to-number lookup tables for the rest of the
 * program and supplies fixed text tables for display and logs. Construction runs the base RobotAPI
 * constructor with the connection type, then replaces the global telemetry, EEPROM string, analog
 * and EEPROM parameter tables and fills each one from its enum. It also adds one response record
 * per message id to Response_info. Callers normally reach the object through Instance, which
 * builds it at most once under a lock. The private constants hold ascending telemetry positions
 * and sizes, and the overridden properties hand out fixed string arrays for table columns, zone
 * area ranges and language names.
 */
using Server.Global_Variables;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


namespace Server.API
{
    public partial class RcAPI : RobotAPI
    {

        /// <summary>
        /// The base constructor runs first with the same connection type, so everything below runs
        /// after RobotAPI's own setup. When reached through Instance, the whole body runs while
        /// lockObj is held, so other callers of Instance wait until the tables are filled.
        /// </summary>
        public RcAPI(GlobalVariables.ConnectionType connection_type) : base(connection_type)
        {
            
            // Each construction replaces the global tables with fresh empty ones, so anything
            // still holding the old tables stops seeing updates.
            GlobalVariables.Telemetry_data_dictionary = new Dictionary<string, int>();
            GlobalVariables.Eeprom_string_dictionary = new Dictionary<string, int>();
            GlobalVariables.Analog_data_dictionary = new Dictionary<string,int>();
            GlobalVariables.Eeprom_param_values = new List<GlobalVariables.APIEepromParameterType>();

            // Blocks the constructing thread for 10 milliseconds before any table is filled. Under
            // Instance this pause happens inside the lock.
            Thread.Sleep(10);
            // Creates one entry per id from 0 up to and including the largest ApiMessageId
            // value, so an entry's position in Response_info equals its api_message_id. If the
            // largest value were 40, entries 0 to 40 would exist.
            for (int i = 0; i <= Enum.GetValues(typeof(ApiMessageId)).Cast<int>().Max(); i++)
            {
                // Apart from api_message_id, each record keeps whatever values ResponseInfoType
                // gives a new instance.
                GlobalVariables.ResponseInfoType res = new GlobalVariables.ResponseInfoType();
                res.api_message_id = i;
                Response_info.Add(res);
            }

            // Enum.GetValues returns members in ascending order of their values. Each entry maps a
            // member's name to its integer value, so a member named X with value 5 becomes the key
            // "X" with value 5. If two names in an enum share one value, that value comes back
            // twice with the same ToString text, and Dictionary.Add throws ArgumentException.
            foreach (TelemetryData myVal in Enum.GetValues(typeof(TelemetryData)))
            {
                GlobalVariables.Telemetry_data_dictionary.Add(myVal.ToString(),(int)myVal);
            }

            // Built the same way as the telemetry table: the member name is the key and its
            // integer value is stored with it.
            foreach (EepromStringId myVal in Enum.GetValues(typeof(EepromStringId)))
            {
                GlobalVariables.Eeprom_string_dictionary.Add(myVal.ToString(), (int)myVal);
            }

            // The A2dType names map to their integer values in the same way.
            foreach (A2dType myVal in Enum.GetValues(typeof(A2dType)))
            {
                GlobalVariables.Analog_data_dictionary.Add(myVal.ToString(), (int)myVal);
            }

            // This is a list rather than a dictionary, so duplicate names are not rejected here.
            // Entries appear in ascending order of EepromParameterId value, and each carries the
            // name and the number.
            foreach (EepromParameterId myVal in Enum.GetValues(typeof(EepromParameterId)))
            {
                GlobalVariables.Eeprom_param_values.Add(new GlobalVariables.APIEepromParameterType(myVal.ToString(), (int)myVal));
            }
            // The shared instance is published once its tables are filled.
            instance = this;
        }
        // API message ids
        // ****************************************************************************************

        private const int API_MSG_TYPE_RC_TELEMETRY_FRONT_WHEEL_DROPOFF_STATE						        = 4;
        private const int API_MSG_TYPE_RC_TELEMETRY_FRONT_WHEEL_DROPOFF_READING					            = 5;
        private const int API_MSG_TYPE_RC_TELEMETRY_REMOTE_CONTROL_BUTTONS						            = 6;

        private const int API_MSG_TYPE_RC_TELEMETRY_ROBOT_BUTTONS							                = 10;
        private const int API_MSG_TYPE_RC_TELEMETRY_SOFTWARE_VERSION						                = 11;
        private const int API_MSG_TYPE_RC_TELEMETRY_SOFTWARE_VERSION_RELEASE_ID					            = 12;

        private const int API_MSG_TYPE_RC_TELEMETRY_HARDWARE_VERSION_ID						            = 14;
        private const int API_MSG_TYPE_RC_TELEMETRY_DRIVE_LEFT_PWM							                = 15;
        private const int API_MSG_TYPE_RC_TELEMETRY_DRIVE_RIGHT_PWM						                    = 16;
        private const int API_MSG_TYPE_RC_TELEMETRY_DRIVE_LEFT_CURRENT				                    		= 17;
        private const int API_MSG_TYPE_RC_TELEMETRY_DRIVE_RIGHT_CURRENT				                        = 19;
        private const int API_MSG_TYPE_RC_TELEMETRY_DRIVE_LEFT_SPEED					                        = 21;
        private const int API_MSG_TYPE_RC_TELEMETRY_DRIVE_RIGHT_SPEED				                    		= 22;
        private const int API_MSG_TYPE_RC_TELEMETRY_DRIVE_OVERCURRENT				                    	= 23;
        private const int API_MSG_TYPE_RC_TELEMETRY_MOW_PWM							                        = 24;
        private const int API_MSG_TYPE_RC_TELEMETRY_MOW_SPEED						                        = 25;
        private const int API_MSG_TYPE_RC_TELEMETRY_MOW_CURRENT						                        = 27;
        private const int API_MSG_TYPE_RC_TELEMETRY_MOW_TEMPERATURE					                        = 29;
        private const int API_MSG_TYPE_RC_TELEMETRY_MOW_OVERCURRENT					                        = 30;
        private const int API_MSG_TYPE_RC_TELEMETRY_ACCELEROMETER_X					                        = 31;
        private const int API_MSG_TYPE_RC_TELEMETRY_ACCELEROMETER_Y					                        = 33;
        private const int API_MSG_TYPE_RC_TELEMETRY_ACCELEROMETER_Z					                        = 35;


        /// <summary>
        /// The wire constants run consecutively from 37 to 42, then step by 2 to the in-out counts
        /// at 42 and 44.
        /// </summary>
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_STATE						                        = 37;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_AMPLITUDE				                        = 38;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_AMPLITUDE			                            = 39;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_GAIN					                            = 40;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_SIGNAL_DETECT				                        = 41;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_IN_OUT_COUNT			                        = 42;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_IN_OUT_COUNT			                        = 44;
        private const int API_MSG_TYPE_RC_TELEMETRY_DRIVE_ODO_ROBOT_HEADING_DIRECTION		                = 46;
        private const int API_MSG_TYPE_RC_TELEMETRY_DRIVE_ODO_ACCUMULATE_DISTANCE		                    = 48;
        private const int API_MSG_TYPE_RC_TELEMETRY_DRIVE_ODO_LEFT_TICKS				                        = 52;
        private const int API_MSG_TYPE_RC_TELEMETRY_DRIVE_ODO_RIGHT_TICKS				                    = 56;
        private const int API_MSG_TYPE_RC_TELEMETRY_HUMIDITY_READING					                        = 60;
        private const int API_MSG_TYPE_RC_TELEMETRY_FRONT_WHEEL_ODO_TICKS				                    = 61;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CAPACITY_MAX				                        = 65;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_VOLT					                        = 66;
        /// <summary>
        /// The eight cell voltages are 2 apart, from 68 to 82. The absolute cell voltages further
        /// down follow the same spacing, from 146 to 160.
        /// </summary>
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_1_VOLT				                        = 68;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_2_VOLT				                        = 70;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_3_VOLT				                        = 72;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_4_VOLT				                        = 74;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_5_VOLT				                        = 76;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_6_VOLT				                        = 78;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_7_VOLT				                        = 80;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_8_VOLT				                        = 82;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_TEMPERATURE				                        = 84;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CAPACITY				                        = 85;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CURRENT					                        = 87;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_STATE					                        = 91;
        private const int API_MSG_TYPE_RC_TELEMETRY_CHARGE_VOLT						                        = 92;
        private const int API_MSG_TYPE_RC_TELEMETRY_CHARGE_CURRENT					                        = 94;
        private const int API_MSG_TYPE_RC_TELEMETRY_CHARGE_PWM						                        = 96;
        private const int API_MSG_TYPE_RC_TELEMETRY_CHARGE_STAGE						                    = 97;
        private const int API_MSG_TYPE_RC_TELEMETRY_CHARGE_SOURCE					                        = 98;
        private const int API_MSG_TYPE_RC_TELEMETRY_TILT_STATE						                        = 99;
        private const int API_MSG_TYPE_RC_TELEMETRY_TILT_ANGLE_VERTICAL				                        = 100;
        private const int API_MSG_TYPE_RC_TELEMETRY_TILT_ANGLE_HORIZONTAL			                        = 102;
        private const int API_MSG_TYPE_RC_TELEMETRY_SLOPE_STATE						                        = 104;
        private const int API_MSG_TYPE_RC_TELEMETRY_SYSTEM_SWITCH_STATE				                        = 105;
        private const int API_MSG_TYPE_RC_TELEMETRY_MAINBOARD_TEMPERATURE				                    = 106;
        private const int API_MSG_TYPE_RC_TELEMETRY_BUMPER_STATE						                    = 107;
        private const int API_MSG_TYPE_RC_TELEMETRY_MOTORS_DIRECTION					                    = 108;
        private const int API_MSG_TYPE_RC_TELEMETRY_SYSTEM_SWITCH_VOLTAGE				                    = 109;
        private const int API_MSG_TYPE_RC_TELEMETRY_SYSTEM_TIME						                        = 111;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_RELATIVE_AMPLITUDE			                    = 112;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_RELATIVE_AMPLITUDE		                    = 113;

        private const int API_MSG_TYPE_RC_TELEMETRY_MOW_ODOMETER_TICKS					                    = 114;

        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CURRENT_CHARGE			                        = 118;
        private const int API_MSG_TYPE_RC_TELEMETRY_CHARGE_BATTERY_CELL_VOLT_BALANCE		                    = 120;
        private const int API_MSG_TYPE_RC_TELEMETRY_SOFTWARE_VERSION_TEST_ID			                    = 121;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_LINEAR_AMPLITUDE		                        = 122;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_LINEAR_AMPLITUDE		                        = 126;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_FREQUENCY_MAGNITUDE		                    = 130;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_FREQUENCY_MAGNITUDE		                    = 132;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_DOUBLE_FREQUENCY_MAGNITUDE	                    = 134;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_DOUBLE_FREQUENCY_MAGNITUDE	                = 136;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_PHASE_SHIFT				                    = 138;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_PHASE_SHIFT			                        = 140;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_LEFT_SENSOR_GAIN				                    = 142;
        private const int API_MSG_TYPE_RC_TELEMETRY_WIRE_RIGHT_SENSOR_GAIN				                    = 144;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_1_ABSOLUTE_VOLT		                        = 146;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_2_ABSOLUTE_VOLT		                        = 148;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_3_ABSOLUTE_VOLT		                        = 150;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_4_ABSOLUTE_VOLT		                        = 152;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_5_ABSOLUTE_VOLT		                        = 154;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_6_ABSOLUTE_VOLT		                        = 156;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_7_ABSOLUTE_VOLT		                        = 158;
        private const int API_MSG_TYPE_RC_TELEMETRY_BATTERY_CELL_8_ABSOLUTE_VOLT		                        = 160;


        private const int API_MSG_TYPE_RC_TELEMETRY_DATA_SIZE                                                 = 162; // size of monitor data excluding header messages
        /// <summary>
        /// MSG_SIZE is 2 more than DATA_SIZE, and DATA_SIZE is 2 more than the last position, 160.
        /// </summary>
        private const int API_MSG_TYPE_RC_TELEMETRY_MSG_SIZE                                                  = 164;









        /// <summary>
        /// Marked volatile so the unlocked null check in Instance reads the latest reference
        /// written by another thread. The constructor also assigns this field, so a direct call to
        /// new RcAPI replaces whatever instance was shared before.
        /// </summary>
        private static volatile RcAPI instance;
        /// <summary>
        /// Private and static, so the only locking on it is the lock in Instance.
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// Double-checked locking. The outer check skips the lock once an instance exists. The
        /// inner check stops a second thread that was waiting on the lock from building another
        /// object. Only the first successful call uses connection_type, and later calls return the
        /// existing object whatever connection type they pass.
        /// </summary>
        public static RcAPI Instance(GlobalVariables.ConnectionType connection_type)
        {
            if (instance == null)
            {
                lock (lockObj)
                {
                    if (instance == null)
                        instance = new RcAPI(connection_type);
                }
            }

            return (RcAPI)instance;
        }


        /// <summary>
        /// Sixteen column headers for the lawn options table. In the verbatim-free string, the
        /// doubled backslash produces one literal backslash, so the header reads "Active\
        /// Inactive".
        /// </summary>
        private string[] lawn_options_table_columns = new string[]{
                                                                "Zone Name",
                                                                "Active\\ Inactive",
                                                                "Area",
                                                                "Edge Terminate",
                                                                "Distance",
                                                                "Mowing Houres",
                                                                "Mowing Frequency",
                                                                "Charge Station",
                                                                "Edge Near Wire",
                                                                "Near Wire Follow Distance Max",
                                                                "Near Wire Follow Distance Min",
                                                                "Passage Length",
                                                                "Enter Marker",
                                                                "Exit Marker",
                                                                "Islands",
                                                                "Edge Enable"
                                                                };

        /// <summary>
        /// Returns the same array object every time, not a copy, so a change to an element is seen
        /// by every later caller.
        /// </summary>
        public override string[] Lawn_options_table_columns
        {
            get { return lawn_options_table_columns; }
        }

        /// <summary>
        /// Thirty-eight labels, with "None" at index 0. The ranges widen as they go: steps of 50 up
        /// to 500, steps of 100 up to 1400, then steps of 200 up to 5000.
        /// </summary>
        private string[] zone_area_name_in_meters = new string[] { "None", "0-50", "50-100", "100-150", "150-200", "200-250", "250-300", "300-350", "350-400", "400-450", "450-500", "500-600", "600-700", "700-800", "800-900", "900-1000", "1000-1100", "1100-1200", "1200-1300", "1300-1400", "1400-1600", "1600-1800", "1800-2000", "2000-2200", "2200-2400", "2400-2600", "2600-2800", "2800-3000", "3000-3200", "3200-3400", "3400-3600", "3600-3800", "3800-4000", "4000-4200", "4200-4400", "4400-4600", "4600-4800", "4800-5000" };
        /// <summary>
        /// Hands out the shared array itself, the same way the other table properties do.
        /// </summary>
        public override string[] Zone_area_name_in_meters
        {
            get { return zone_area_name_in_meters; }
        }

        /// <summary>
        /// Also holds 38 labels with "None" at index 0, so an index picks the matching band in
        /// either unit. For example, index 11 is "500-600" here and "5500-6500" in the metre table.
        /// </summary>
        private string[] zone_area_name_in_feet = new string[] { "None", "0-500", "500-1000", "1000-1500", "1500-2100", "2100-2700", "2700-3200", "3200-3700", "3700-4300", "4300-4800", "4800-5500", "5500-6500", "6500-7500", "7500-8500", "8500-9500", "9500-10500", "10500-12000", "12000-13000", "13000-14000", "14000-15000", "15000-18000", "18000-20000", "20000-22000", "22000-24000", "24000-26000", "26000-28000", "28000-30000", "30000-32000", "32000-34000", "34000-36000", "36000-38000", "38000-40000", "40000-42000", "42000-44000", "44000-46000", "46000-48000", "48000-50000", "50000-52000" };
        /// <summary>
        /// Returns the shared feet array without copying it.
        /// </summary>
        public override string[] Zone_area_name_in_feet
        {
            get { return zone_area_name_in_feet; }
        }

        /// <summary>
        /// Two entries, so valid indexes are 0 for "US" and 1 for "EU".
        /// </summary>
        private string[] language_name = new string[] { "US", "EU" };
        public override string[] Language_name
        {
            get { return language_name; }
        }

        /// <summary>
        /// Eight headers for the operation events log, starting with "Index" and ending with
        /// "Operation Zone".
        /// </summary>
        private string[] operation_events_log_table_columns = new string[]{
                                                                "Index",
                                                                "Operation Date",
                                                                "Operation Day Count",
                                                                "Operation Time",
                                                                "Operation Stop Reason",
                                                                "Operation Count",
                                                                "Operation Type",     
                                                                "Operation Zone"     
                                                                };
        /// <summary>
        /// Gives out the shared header array, so anyone changing its elements changes the headers
        /// for all callers.
        /// </summary>
        public override string[] Operation_events_log_table_columns
        {
            get { return operation_events_log_table_columns; }
        }

        /// <summary>
        /// Seven headers for the battery run time log. Like the operation log, it opens with
        /// "Index" followed by the date, day count and time columns.
        /// </summary>
        private string[] battery_run_time_log_table_columns = new string[]{
                                                                "Index",
                                                                "Date",
                                                                "Day Count",
                                                                "Time",
                                                                "Battery Voltage",
                                                                "Battery Capacity",
                                                                "Operation Time"    
                                                                };
        /// <summary>
        /// Returns the shared seven-element array directly.
        /// </summary>
        public override string[] Battery_run_time_log_table_columns
        {
            get { return battery_run_time_log_table_columns; }
        }

    }


}
