/*
 * Gives int codes to the named identifiers of a robot API, as enums nested in the partial RcAPI
 * class. It holds no fields, methods or state, so there is no call order to keep. The tables cover
 * EEPROM string slots, external data kinds, a weekday bit mask, lawn option columns, marker slots,
 * fixed menu place ids, debug categories, battery and Bluetooth sub-options, and a long
 * Miscellaneous type list with its per-topic parameter ids. Most members take their value from
 * their position, so the order of declaration is itself part of each code. Every enum is
 * int-based, so casting a member to int yields its code, and casting any int back yields an enum
 * value even when no member has that number.
 */
namespace Server.API
{
    public partial class RcAPI:RobotAPI
    {
        /// <summary>
        /// Only the first member is given a value and every later one is the previous plus one.
        /// Inserting, removing or reordering a line therefore shifts the code of each member below
        /// it.
        /// </summary>
        public enum EepromStringId : int
        {
            /// <summary>
            /// Counting starts at 0, so the last member, GSM_SIM_CARD_ID, comes out as 27 and the
            /// enum has 28 members.
            /// </summary>
            API_EEPROM_STRING_ID_MAINBOARD_VERSION_NAME = 0,
            API_EEPROM_STRING_ID_ROBOT_SERIAL_NUMBER,
            API_EEPROM_STRING_ID_MAINBOARD_SERIAL_NUMBER,
            API_EEPROM_STRING_ID_GSM_EMAIL_SERVER_ADDRESS,
            API_EEPROM_STRING_ID_GSM_EMAIL_USER_ADDRESS,
            API_EEPROM_STRING_ID_GSM_EMAIL_USER_NAME,
            API_EEPROM_STRING_ID_GSM_EMAIL_USER_PASSWORD,
            API_EEPROM_STRING_ID_GSM_EMAIL_CLIENT_ADDRESS,
            API_EEPROM_STRING_ID_GSM_GPRS_APN,
            API_EEPROM_STRING_ID_GSM_GPRS_LOGIN_USER,
            API_EEPROM_STRING_ID_GSM_GPRS_LOGIN_PASSWORD,
            /// <summary>
            /// This member counts like any other and holds 11. Removing it would move every
            /// following id down by one, including the marker MAC slots.
            /// </summary>
            API_EEPROM_STRING_ID_DUMMY,
            /// <summary>
            /// The thirteen marker MAC address slots run from 12 here to 24 for MISC_10, in the
            /// same order as MarkerId. Each slot therefore equals its MarkerId value plus 12; for
            /// example misc_3 (5) pairs with slot 17.
            /// </summary>
            API_EEPROM_STRING_ID_MARKER_DS_ZONE_MAIN_MAC_ADDRESS,
            API_EEPROM_STRING_ID_MARKER_DS_ZONE_A_MAC_ADDRESS,
            API_EEPROM_STRING_ID_MARKER_DS_ZONE_B_MAC_ADDRESS,
            API_EEPROM_STRING_ID_MARKER_MISC_1_MAC_ADDRESS,
            API_EEPROM_STRING_ID_MARKER_MISC_2_MAC_ADDRESS,
            API_EEPROM_STRING_ID_MARKER_MISC_3_MAC_ADDRESS,
            API_EEPROM_STRING_ID_MARKER_MISC_4_MAC_ADDRESS,
            API_EEPROM_STRING_ID_MARKER_MISC_5_MAC_ADDRESS,
            API_EEPROM_STRING_ID_MARKER_MISC_6_MAC_ADDRESS,
            API_EEPROM_STRING_ID_MARKER_MISC_7_MAC_ADDRESS,
            API_EEPROM_STRING_ID_MARKER_MISC_8_MAC_ADDRESS,
            API_EEPROM_STRING_ID_MARKER_MISC_9_MAC_ADDRESS,
            API_EEPROM_STRING_ID_MARKER_MISC_10_MAC_ADDRESS,
            /// <summary>
            /// After the marker block the numbering continues at 25 for the HTTP server address, 26
            /// for the email port number and 27 for the SIM card id.
            /// </summary>
            API_EEPROM_STRING_ID_GSM_HTTP_SERVER_ADDRESS,
            API_EEPROM_STRING_ID_GSM_EMAIL_PORT_NUMBER,
            API_EEPROM_STRING_ID_GSM_SIM_CARD_ID

        };
        /// <summary>
        /// Implicit values give none 0, current_date_and_time 1 and multimeter_current 2, so
        /// default(ExternalDataType) is none.
        /// </summary>
        public enum ExternalDataType : int
        {
            none = 0,
            current_date_and_time,
            multimeter_current
        };
        /// <summary>
        /// Each day is a distinct single bit, so days combine with bitwise OR and are tested with
        /// AND. Saturday plus Sunday is 64 | 1 = 65, and all seven days give 127. The enum has no
        /// Flags attribute, so ToString on a combined value prints the number rather than the day
        /// names.
        /// </summary>
        public enum InactiveDaysBitmap : int
        {
            /// <summary>
            /// Sunday takes the lowest bit, so the weekday order here starts on Sunday, not Monday.
            /// </summary>
            SUNDAY = 1,                 //( 1<<0 )
            MONDAY = 2,                 //( 1<<1 )
            TUESDAY = 4,                //( 1<<2 ) 
            WEDNESDAY = 8,              //( 1<<3 )
            THURSDAY = 16,              //( 1<<4 )
            FRIDAY = 32,                //( 1<<5 )
            SATURDAY = 64,              //( 1<<6 )
        };
        /// <summary>
        /// Members are numbered from 0, giving column indexes 0 to 15 for sixteen columns;
        /// zone_name is 0, mowing_hours is 5 and edge_enable is 15. A column added in the middle
        /// renumbers every column after it.
        /// </summary>
        public enum LawnOptionsColumns : int
        {
            zone_name = 0,
            /// <summary>
            /// active_inactive is column 1 and area is column 2.
            /// </summary>
            active_inactive,
            area,
            edge_terminate,
            distance,
            mowing_hours,
            mowing_frequency,
            charge_station,
            edge_near_wire,
            near_wire_follow_dist_max,
            near_wire_follow_dist_min,
            passage_length,
            enter_marker,
            exit_marker,
            islands,
            edge_enable
        };
        /// <summary>
        /// Explicit values 0 through 12 give thirteen markers. The three DS zone markers come
        /// first, then misc_1 to misc_10 at 3 to 12, so misc_n equals n + 2.
        /// </summary>
        public enum MarkerId : int
        {
            /// <summary>
            /// Zone main, a and b keep the values 0, 1 and 2. The weekly program ids further down
            /// list their per-zone entries in the same main, a, b order.
            /// </summary>
            DS_zone_main = 0,				
            DS_zone_a = 1,					
            DS_zone_b = 2,					
            misc_1 = 3,						
            misc_2 = 4,						
            misc_3 = 5,						
            misc_4 = 6,						
            misc_5 = 7,						
            misc_6 = 8,						
            misc_7 = 9,						
            misc_8 = 10,					
            misc_9 = 11,					
            misc_10 = 12,					
        };
        /// <summary>
        /// Every member carries an explicit value, so lines here can be reordered without changing
        /// any code. The values fall in bands: 1 to 19 for user settings, 100 to 109 for
        /// information, 120 to 132 for special displays, 200 to 286 for service settings, 400 to
        /// 414 for built-in tests and 500 to 505 for calibrations. No two members share a value, so
        /// each number maps back to exactly one name.
        /// </summary>
        public enum MenuPlaceId : int
        {
            /// <summary>
            /// Several user-band names reappear in the service band with another number, such as
            /// GSM_ON_OFF at 17 and 244, or OPERATION_EDGE_ON_OFF at 9 and 212. Choosing an entry
            /// by its meaning alone can therefore give the wrong code.
            /// </summary>
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_INTERVAL_ON_OFF                             = 1,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_ISLANDS_ON_OFF                              = 2,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_NEAR_WIRE_FOLLOW_ON_OFF                     = 3,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_NEAR_WIRE_FOLLOW_DISTANCE_MAX               = 4,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_NEAR_WIRE_FOLLOW_DISTANCE_MIN               = 5,
            /// <summary>
            /// This test id sits at 6 in the user band, while the service band has
            /// EDGE_FOLLOW_NEAR_WIRE_TEST at 408; the two are separate values.
            /// </summary>
            MENU_PLACE_FIXED_ID_SERVICE_USER_BIT_TEST_ID_EDGE_FOLLOW_NEAR_WIRE_TEST              = 6,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_RAIN_SENSOR_ON_OFF                          = 7,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_RAIN_SENSOR_SENSITIVITY                     = 8,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_OPERATION_EDGE_ON_OFF                       = 9,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_CHILD_LOCK_ON_OFF                           = 10,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_ANTI_THEFT_ON_OFF                           = 11,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_ANTI_THEFT_PASSWORD                         = 12,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_DS_ON_OFF                                   = 13,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_ZONE_ADD_ZONE                               = 14,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_ZONE_REMOVE_ZONE                            = 15,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_SOUND_ON_OFF                                = 16,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_GSM_ON_OFF                                  = 17,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_GSM_STATISTICS_ON_OFF                       = 18,
            MENU_PLACE_FIXED_ID_SERVICE_USER_SETTING_REMOTE_CONTROL_LEARN                        = 19,
            /// <summary>
            /// The information band starts at 100, so 20 to 99 have no member.
            /// </summary>
            MENU_PLACE_FIXED_ID_SERVICE_INFORMATION_TEMPERATURE_MOW_MOTOR                        = 100,
            MENU_PLACE_FIXED_ID_SERVICE_INFORMATION_TEMPERATURE_MAINBOARD                        = 101,
            MENU_PLACE_FIXED_ID_SERVICE_INFORMATION_TEMPERATURE_BATTERY                          = 102,
            MENU_PLACE_FIXED_ID_SERVICE_INFORMATION_TEMPERATURE_AMBIENCE                         = 103,
            MENU_PLACE_FIXED_ID_SERVICE_INFORMATION_EVENTS_HISTORY                               = 104,
            MENU_PLACE_FIXED_ID_SERVICE_INFORMATION_BATTERY_VOLTAGE                              = 105,
            MENU_PLACE_FIXED_ID_SERVICE_INFORMATION_BATTERY_RUN_TIME                             = 106,
            MENU_PLACE_FIXED_ID_SERVICE_INFORMATION_CONFIGURATION_SOFTWARE                       = 107,
            MENU_PLACE_FIXED_ID_SERVICE_INFORMATION_CONFIGURATION_MAINBOARD                      = 108,
            MENU_PLACE_FIXED_ID_SERVICE_INFORMATION_CONFIGURATION_STATION                        = 109,
            /// <summary>
            /// The special display entries take thirteen consecutive values, 120 to 132, and 110 to
            /// 119 have no member.
            /// </summary>
            MENU_PLACE_FIXED_ID_SERVICE_SPECIAL_DISPLAY_TYPE_SENSOR_WIRE                         = 120,
            MENU_PLACE_FIXED_ID_SERVICE_SPECIAL_DISPLAY_TYPE_SENSOR_HUMIDITY                     = 121,
            MENU_PLACE_FIXED_ID_SERVICE_SPECIAL_DISPLAY_TYPE_SENSOR_TILT                         = 122,
            MENU_PLACE_FIXED_ID_SERVICE_SPECIAL_DISPLAY_TYPE_SENSOR_FRONT_WHEEL                  = 123,
            MENU_PLACE_FIXED_ID_SERVICE_SPECIAL_DISPLAY_TYPE_SENSOR_BUMPER                       = 124,
            MENU_PLACE_FIXED_ID_SERVICE_SPECIAL_DISPLAY_TYPE_CHARGE                              = 125,
            MENU_PLACE_FIXED_ID_SERVICE_SPECIAL_DISPLAY_TYPE_BEHAVIOR                            = 126,
            MENU_PLACE_FIXED_ID_SERVICE_SPECIAL_DISPLAY_TYPE_DRIVE                               = 127,
            MENU_PLACE_FIXED_ID_SERVICE_SPECIAL_DISPLAY_TYPE_MOW                                 = 128,
            MENU_PLACE_FIXED_ID_SERVICE_SPECIAL_DISPLAY_TYPE_TEMPERATURE                         = 129,
            MENU_PLACE_FIXED_ID_SERVICE_SPECIAL_DISPLAY_TYPE_BATTERY                             = 130,
            MENU_PLACE_FIXED_ID_SERVICE_SPECIAL_DISPLAY_TYPE_MARKER                              = 131,
            MENU_PLACE_FIXED_ID_SERVICE_SPECIAL_DISPLAY_TYPE_DEBUG                               = 132,
            /// <summary>
            /// The service settings band opens at 200, and 133 to 199 have no member.
            /// </summary>
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_RESET_EVENTS_HISTORY                             = 200,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BASE_STATION_DETECT_DISTANCE                     = 201,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BASE_STATION_TELEMETRY_ON_OFF                    = 202,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BASE_STATION_SEARCH_CAPACITY                     = 203,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_NARROW_PASSAGE_ON_OFF                  = 204,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_NARROW_PASSAGE_WIDTH                   = 205,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_NARROW_PASSAGE_LENGTH                  = 206,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_BACK_FROM_WIRE_ON_OFF                  = 207,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_BACK_FROM_WIRE_DISTANCE                = 208,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_SCAN_IN_MOTION_TURN_ON_OFF             = 209,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_NEAR_WIRE_FOLLOW_DISTANCE              = 210,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_WIRE_FOLLOW_DISTANCE                   = 211,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_EDGE_ON_OFF                            = 212,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_EDGE_RESCUE_ON_OFF                     = 213,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_TILT_COMPENSATION_INTENSITY            = 214,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_STOP_TIME                              = 215,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_STATISTIC_ON_OFF                       = 216,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MOW_MOTOR_ECO_MODE_ON_OFF                        = 217,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MOW_MOTOR_ECO_MODE_SPEED_ON_SPEED                = 218,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MOW_MOTOR_ECO_MODE_SPEED_OFF_SPEED               = 219,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MOW_MOTOR_ECO_MODE_SENSITIVITY                   = 220,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MOW_MOTOR_OVERCURRENT_SENSITIVITY                = 221,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MOW_MOTOR_OVERCURRENT_TIME                       = 222,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MOW_MOTOR_STOP_TIME                              = 223,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MOW_MOTOR_ON_OFF                                 = 224,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MOW_MOTOR_DIRECTION                              = 225,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_DRIVE_MOTOR_OVERCURRENT_SENSITIVITY              = 226,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_DRIVE_MOTOR_OVERCURRENT_TIME                     = 227,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_POWER_SUPPLY_TYPE                                 = 228,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_POWER_SUPPLY_SOURCE                              = 229,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BATTERY_TYPE                                     = 230,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BATTERY_CHARGE_CURRENT                           = 231,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BATTERY_CAPACITY                                 = 232,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_FACTORY_DEFAULT_MAIN_BOARD                       = 233,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_FACTORY_DEFAULT_SOFTWARE                         = 234,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_FACTORY_DEFAULT_RESET                            = 235,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_SOFTWARE_VERSION_DEMO_ON_OFF                     = 236,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_FRONT_WHEEL_SLIPPAGE_SENSOR_ON_OFF               = 237,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_FRONT_WHEEL_SLIPPAGE_SENSOR_SENSITIVITY_1        = 238,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BUMPER_SENSITIVITY                               = 239,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BUMPER_TIME                                      = 240,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_TILT_TEMPERATURE_COMPENSATION_INTENSITY          = 241,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_PROGRAM_ON_OFF                                   = 242,
            MENU_PLACE_FIXED_ID_SERVICE_CALIBRATION_DRIVE                                        = 243,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_GSM_ON_OFF                                       = 244,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_GSM_EMAIL_ON_OFF                                 = 245,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_GSM_ACTIVATE                                     = 246,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_FRONT_WHEEL_SLIPPAGE_SENSOR_SENSITIVITY_2        = 247,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BLUETOOTH_COMMUNICATION_ENABLE                   = 248,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_CONNECTOR_COMMUNICATION_ENABLE                   = 249,
            /// <summary>
            /// No member is declared with 250 or 251. Casting either number still gives a
            /// MenuPlaceId value, just one without a name.
            /// </summary>
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BLUETOOTH_SERVICE_MODE_ENABLE                    = 252,
            MENU_PLACE_FIXED_ID_SERVICE_CALIBRATION_MOW                                          = 253,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MARKER_REMOVE                                    = 254,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MARKER_DS_LEARN                                  = 255,
            /// <summary>
            /// From here on the values no longer fit in a single byte; 256 is the first of them.
            /// </summary>
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MARKER_ON_OFF                                    = 256,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_TEMPERATURE_ON_OFF                     = 257,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BUMPER_DRIVE_CURRENT_CHANGE_SENSITIVITY          = 258,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BUMPER_DRIVE_CURRENT_CHANGE_TIME                 = 259,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BLUETOOTH_ROBOT_SERIAL_NUMBER                    = 260,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BLUETOOTH_ROBOT_DEVICE_NAME                      = 261,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MARKER_BATTERY_LOW_VOLTAGE                       = 262,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BASE_STATION_SEARCH_VOLT                         = 263,
            MENU_PLACE_FIXED_ID_SERVICE_SETTINGS_BLUETOOTH_ON_OFF                                = 264,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MOW_MOTOR_THERMISTOR_ON_OFF                      = 265,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_IN_MOTION_SCAN_ON_OFF                  = 266,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_IN_MOTION_SCAN_DISTANCE_THRESHOLD_DISTANC = 267,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_IN_MOTION_SCAN_DISTANCE_TANGENCE_DISTANCE = 268,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_IN_MOTION_SCAN_SIGNAL_MAX              = 269,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MOW_MOTOR_ECO_MODE_EDGE_ON_OFF                   = 270,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_DRIVE_CONFIGURATION_AUTOMATIC_DETECT_ON_OFF      = 271,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BATTERY_CAPACITY_CHARGE_FORCE_BATTERY_CAPACITY   = 272,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BATTERY_HIGH_CURRENT                             = 273,
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_BATTERY_LOW_CURRENT                              = 274,
			/// <summary>
			/// The members from 275 onward are separated by blank lines but keep consecutive
			/// explicit values up to 286.
			/// </summary>
			MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_WIRE_FOLLOW_SPEED                      = 275,
			
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_DRIVE_MOTOR_OVERHEAT_ON_OFF                      = 276,
			
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_DRIVE_TILT_RIGHT_COMPENSATION_INTENSITY = 277,
			
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_WIRE_AMPLITUDE_INVALID_MIN                       = 278,
			
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_MOVEMENT_SPEED_SLOW_NEAR_WIRE_ON_OFF             = 279,
			
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_NEAR_WIRE_ACQUISITION_ON_OFF           = 280,
			
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_TEMPERATURE                            = 281,
			
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_WIRE_FOLLOW_NEAR_WIRE_SPEED            = 282,
			
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_WIRE_FOLLOW_WIRE_AFTER_LEFT_TURN_TIME  = 283,
			
            MENU_PLACE_FIXED_ID_SERVICE_SETTINGS_WIRE_ACQUISITION_CLIFF_FALL_PROTECT_ON_OFF      = 284,
			
            MENU_PLACE_FIXED_ID_SERVICE_SETTING_OPERATION_IN_MOTION_SCAN_PERFORMANCE             = 285,
			
            MENU_PLACE_FIXED_ID_SERVICE_SETTINGS_TESTS_SAFETY_STANDARD_ON_OFF                    = 286,
            
            /// <summary>
            /// The built-in test band starts at 400 and runs without gaps to 414.
            /// </summary>
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_WIRE_ON_TEST                                 = 400,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_FRONT_WHEEL_TEST                             = 401,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_TILT_TEST                                    = 402,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_HUMIDITY_TEST                                = 403,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_BLUETOOTH_TEST                               = 404,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_DRIVE_TEST                                   = 405,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_MOW_TEST                                     = 406,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_EDGE_TERMINATE_TEST                          = 407,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_EDGE_FOLLOW_NEAR_WIRE_TEST                   = 408,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_BUTTON_TEST                                  = 409,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_BATTERY_TEST                                 = 410,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_UI_TEST                                      = 411,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_GSM_EMAIL_TEST                               = 412,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_GSM_HTTP_TEST                                = 413,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_CHARGING_CURRENT                             = 414,
            /// <summary>
            /// Calibration entries take 500 to 505, with TEST_SPARE_1 holding 503 between them.
            /// </summary>
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_WIRE_CALIBRATION                             = 500,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_TILT_CALIBRATION                             = 501,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_FRONT_WHEEL_CALIBRATION                      = 502,
            MENU_PLACE_FIXED_ID_SERVICE_TEST_SPARE_1                                             = 503,
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_WIRE_MAXIMAL_SIGNAL_CALIBRATION              = 504,
            /// <summary>
            /// At 505, this is the largest value in the enum.
            /// </summary>
            MENU_PLACE_FIXED_ID_SERVICE_BIT_TEST_ID_BATTERY_CALIBRATION_CALIBRATION              = 505,
        };
        /// <summary>
        /// Only two members exist: 0xFE (254) and 0xFF (255), the two highest values a byte can
        /// hold. Any other int cast to this type has no name.
        /// </summary>
        public enum MenuPlaceIdType : int
        {
            fixed_id = 0xFE,
            id = 0xFF
        };
        /// <summary>
        /// Counting starts at 1, so wire is 1 and follow_wire comes out as 16. No member has 0,
        /// which means default(MiscDebugType) is an unnamed 0.
        /// </summary>
        public enum MiscDebugType : int
        {
            wire = 1,
            battery_and_charge,
            program,
            drive,
            mow,
            bumper,
            front_wheel,
            tilt,
            humidity,
            bluetooth,
			/// <summary>
			/// Counting on from bluetooth at 10, robot_behavior is 11, a2d 12, robot_navigation 13,
			/// marker 14 and gsm 15.
			/// </summary>
			robot_behavior,
            a2d,
			robot_navigation,
			marker,
			gsm,
            follow_wire,
        };
        /// <summary>
        /// The filtered readings take 1 and 2 and the raw readings 3 and 4, so each raw code is its
        /// filtered counterpart plus 2. Low comes before high in both pairs.
        /// </summary>
        public enum MiscellaneousBatteryCurrent : int
        {
            battery_low_current_filtered = 1,
            battery_high_current_filtered,
            battery_low_current,
            battery_high_current
        };
        /// <summary>
        /// Low current calibration is 1 and high is 2, the same low-before-high order as the
        /// filtered pair above.
        /// </summary>
        public enum MiscellaneousBatteryCurrentCalibration : int
        {
            battery_low_current_calibration = 1,
            battery_high_current_calibration
        };
        /// <summary>
        /// Like several of the Miscellaneous sub-enums, this one has a single member with the value
        /// 1, so 0 is an unnamed default.
        /// </summary>
        public enum MiscellaneousBluetoothDeviceName : int
        {
            device_name_set = 1
        };
        public enum MiscellaneousBluetoothFinalTest : int
        {
            final_test = 1,
        };
        /// <summary>
        /// Unlike the other Miscellaneous sub-enums, this single member is 0, so it is also the
        /// default value of the type.
        /// </summary>
        public enum MiscellaneousBluetoothRobotMacAddress : int
        {
            mac_address = 0
        };
        public enum MiscellaneousBluetoothRobotMainboardNumber : int
        {
            robot_mainboard_number_set = 1
        };
        /// <summary>
        /// Both values are written out: marker_detect is 1 and marker_mac_address is 2.
        /// </summary>
        public enum MiscellaneousBluetoothTest : int
        {
            marker_detect = 1,
            marker_mac_address = 2
        };
        /// <summary>
        /// Implicit numbering from 1 gives gear_ratio 1, motor_rpm_max 2, wheel_type 3 and
        /// wheel_radius 4.
        /// </summary>
        public enum MiscellaneousDriveConfigurationParameters : int
        {
            gear_ratio = 1,
            motor_rpm_max,
            wheel_type,
            wheel_radius
        };
        public enum MiscellaneousDsNearbyParameters : int
        {
            ds_ir_detect = 1,
        };
        /// <summary>
        /// eeprom_param_number is 1 and eeprom_string_number is 2. These codes are separate from
        /// the EepromStringId slot numbers, which start at 0.
        /// </summary>
        public enum MiscellaneousEepromParameterId : int
        {
            eeprom_param_number = 1,
            eeprom_string_number
        };
        public enum MiscellaneousEepromParamsCheckDefault : int
        {
            result = 1
        };
        public enum MiscellaneousInactiveTimeSet : int
        {
            incative_time_legal = 1
        };
        public enum MiscellaneousMainboardCurrentConsumption : int
        {
            mainboard_current_consumption = 1
        };
        /// <summary>
        /// Counting from 1, mac_address is 1 and the six settings that follow take 2 to 7, ending
        /// with function_subzone_passage_exit_sensitivity at 7.
        /// </summary>
        public enum MiscellaneousMarkerInformationParameters : int
        {
            mac_address = 1,
            function_1_enable,
            function_2_enable,
            function_3_enable,
            function_ds_signal_sensitivity,
            function_subzone_passage_enter_sensitivity,
            function_subzone_passage_exit_sensitivity
        };
        public enum MiscellaneousMenuPlaceIdGet : int
        {
            menu_place_id = 1
        };
        /// <summary>
        /// The values are motor_type 1, motor_rpm_max 2 and odometer_pole_number 3. motor_rpm_max
        /// also exists in the drive configuration enum with the value 2, but there it is a member
        /// of a different type.
        /// </summary>
        public enum MiscellaneousMowConfigurationParameters : int
        {
            motor_type = 1,
            motor_rpm_max,
            odometer_pole_number
        };
        /// <summary>
        /// Values run from 1 to 13; for example, system_mode is 9, battery_capacity_percent is 11
        /// and automatic_operation_time is 13.
        /// </summary>
        public enum MiscellaneousRobotStateParameters : int
        {
            charge_source = 1,
            automatic_operation_during_edge,
            automatic_operation_during_scan,
            automatic_operation_during_ds_search,
            mow_motor_active,
            program_enable,
            anti_theft_enable,
            anti_theft_active,
            system_mode,
            one_time_setup_stage,
            battery_capacity_percent,
            program_next_depart_time,
            automatic_operation_time
        };
        /// <summary>
        /// crc_result is 1 and partition_index is 2.
        /// </summary>
        public enum MiscellaneousRomMemoryPartitionCrc : int
        {
            crc_result = 1,
            partition_index
        };
        /// <summary>
        /// Only the first member has an explicit value, 0x01, so every other code is its position
        /// counted from 1, ending at 55 for system_economic_mode. Adding a member anywhere but the
        /// end renumbers all the members below it.
        /// </summary>
        public enum MiscellaneousType : int
        {
            ds_nearby = 0x01,
            vb_on_off,
            zones_information,
            robot_state,
            anti_theft_lock_deactivate,
            marker_information,
            eeprom_param_id_number,
            weekly_program,
            user_message_clear,
            mainboard_current_consumption,
            battery_current_calibration,
            bluetooth_mainboard_serial_number,
            bluetooth_device_name,
            mow_configuration,
            drive_configuration,
            anti_theft_password_reset,
            bluetooth_operation_mode_set,
            bluetooth_test,
            /// <summary>
            /// remove_zone comes out as 19, and ui_state_set follows at 20.
            /// </summary>
            remove_zone,
            ui_state_set,
            uart_1_rx_source_connector,
            system_kill_on_off,
            bluetooth_final_test,
            battery_current,
            menu_main_menu_display,
            /// <summary>
            /// spare holds 26 and keeps the numbers after it in place; deleting it would move every
            /// later code down by one.
            /// </summary>
            spare,
            bluetooth_robot_device_info,
            bluetooth_robot_mac_address,
            communication_keep_alive,
            eeprom_params_check_default,
            /// <summary>
            /// charge_disable is 31, set_battery_capacity 32 and rom_memory_partition_crc 33.
            /// </summary>
            charge_disable, 
            set_battery_capacity, 
            rom_memory_partition_crc, 
            /// <summary>
            /// menu_place_id_get comes out as 34, inactive_time_set as 35 and
            /// inactive_time_set_default as 36.
            /// </summary>
            menu_place_id_get, 
            inactive_time_set, 
            inactive_time_set_default,
            charge_test,
            /// <summary>
            /// This member's code is 38, with gsm_on_off next at 39 and misc_information at 40.
            /// </summary>
            bumper_fake_event,			// for testing purpose - send new bumper event as if artificially
			gsm_on_off,
            misc_information,
            /// <summary>
            /// The coprocessor commands form one run of twelve consecutive codes, from 41 for
            /// coprocessor_set_baud_rate to 52 for coprocessor_get_short_wire_data.
            /// </summary>
            coprocessor_set_baud_rate,
            coprocessor_set_settings,
            coprocessor_get_settings,
            coprocessor_get_version,
            coprocessor_set_debug_mode,
            coprocessor_set_wire_signal_type,
            coprocessor_set_periodic_data_message,
            coprocessor_get_debug_1,
            coprocessor_get_all_wire_data,
            coprocessor_get_status,
            coprocessor_get_wire_history_frequencies_table,
            coprocessor_get_short_wire_data,
            /// <summary>
            /// set_wire_signal_type_control is 53 and get_last_operation_data is 54.
            /// </summary>
            set_wire_signal_type_control,
            get_last_operation_data,
            /// <summary>
            /// This is the last member, at 55. New codes appended after it leave every existing
            /// value unchanged.
            /// </summary>
            system_economic_mode
        };
        /// <summary>
        /// Numbering starts at 1 and ends at 20 for program_inactive_legal.
        /// </summary>
        public enum MiscellaneousWeeklyProgramParameterId : int
        {
            program_enable = 1,
            program_disable_reason, 
            program_inactive_day, 
            /// <summary>
            /// There are two inactive hour slots: their enable flags are 4 and 5, and their from/to
            /// bounds are 6 and 7 for slot 1 and 8 and 9 for slot 2.
            /// </summary>
            program_inactive_hours_slot_1_enable, 
            program_inactive_hours_slot_2_enable, 
            program_inactive_hours_slot_1_from, 
            program_inactive_hours_slot_1_to, 
            program_inactive_hours_slot_2_from, 
            program_inactive_hours_slot_2_to, 
            /// <summary>
            /// The per-zone entries follow the main, a, b order, with mow cycle time at 10 to 12
            /// and zone intensity at 13 to 15. Within each group the id is the group's first id
            /// plus the zone's MarkerId value; for example, zone_a intensity is 13 + 1 = 14.
            /// </summary>
            program_mow_cycle_time_zone_main,
            program_mow_cycle_time_zone_a,
            program_mow_cycle_time_zone_b,
            program_zone_intensity_zone_main,
            program_zone_intensity_zone_a,
            program_zone_intensity_zone_b,
            /// <summary>
            /// The four main-zone subzone intensities take 16 to 19.
            /// </summary>
            program_zone_intensity_zone_main_subzone_1,
            program_zone_intensity_zone_main_subzone_2,
            program_zone_intensity_zone_main_subzone_3,
            program_zone_intensity_zone_main_subzone_4,
            program_inactive_legal
        };
    }
}
