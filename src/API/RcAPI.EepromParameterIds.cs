/*
 * Defines EepromParameterId, a public enum nested in the partial RcAPI class, which gives each
 * named parameter a fixed integer identifier. Every member has an explicit value, so the numbers
 * do not depend on the order of declaration. The values run from 0 to 530 without gaps, skip 531
 * to 533, and continue from 534 to 559. Related members sit in runs of consecutive values, such as
 * the zones MAIN, A and B, subzones 1 to 4, or slots 1 to 10. Within a run, a member can be
 * reached by adding an offset to the run's first value. The type has no state and no methods.
 */
namespace Server.API
{
    public partial class RcAPI : RobotAPI
    {

            /// <summary>
            /// No underlying type is given, so the enum is backed by int, and values above 255 need
            /// more than one byte. Casting any int to this type compiles and succeeds even when no
            /// member has that value. Code that turns a raw number into a member should check it
            /// with Enum.IsDefined before relying on a name.
            /// </summary>
            public enum EepromParameterId
        {

            /// <summary>
            /// Zero is the default value of any enum, so an uninitialized field or
            /// default(EepromParameterId) equals this member rather than a named parameter further
            /// down.
            /// </summary>
            API_EEPROM_PARAM_ID_DUMMY = 0,
            /// <summary>
            /// The calibration members for the other cell counts are far away at 324 to 330, so
            /// these members do not form one run. Counts 1 to 7 map to 323 plus the count, for
            /// example 1_TO_5 is 323 + 5 = 328. Count 8 is this member at 1.
            /// </summary>
            API_EEPROM_PARAM_ID_BATTERY_CELLS_1_TO_8_VOLT_CALIBRATION = 1,
            API_EEPROM_PARAM_ID_FIRST_OPERATION_DATE = 2,
            API_EEPROM_PARAM_ID_ROBOT_TOTAL_WORK_TIME = 3,
            API_EEPROM_PARAM_ID_REAL_TIME_CLOCK = 4,

            /// <summary>
            /// Zone members follow the order MAIN, A, B with consecutive values, so the offsets
            /// from MAIN are 0, 1 and 2 (5, 6, 7). The feet variants at 11 to 13 keep the same
            /// order and sit six above their metre counterparts, for example zone B is 7 in metres
            /// and 13 in feet.
            /// </summary>
            API_EEPROM_PARAM_ID_EDGE_DISTANCE_METER_ZONE_MAIN = 5,
            API_EEPROM_PARAM_ID_EDGE_DISTANCE_METER_ZONE_A = 6,
            API_EEPROM_PARAM_ID_EDGE_DISTANCE_METER_ZONE_B = 7,


            /// <summary>
            /// Values 8 to 10 lie between the metre and feet edge-distance runs, which is why the
            /// feet run starts at 11 rather than 8.
            /// </summary>
            API_EEPROM_PARAM_ID_DATE = 8,
            API_EEPROM_PARAM_ID_DRIVE_CONFIGURATION = 9,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_LENGTH_MAX = 10,
            API_EEPROM_PARAM_ID_EDGE_DISTANCE_FEET_ZONE_MAIN = 11,
            API_EEPROM_PARAM_ID_EDGE_DISTANCE_FEET_ZONE_A = 12,
            API_EEPROM_PARAM_ID_EDGE_DISTANCE_FEET_ZONE_B = 13,

            /// <summary>
            /// Subzone members run 1 to 4 consecutively, so metre subzone n is 13 + n, for example
            /// subzone 3 is 16. The feet run repeats the pattern four higher, at 17 + n, so feet
            /// subzone 3 is 20.
            /// </summary>
            API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_1 = 14,
            API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_2 = 15,
            API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_3 = 16,
            API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_METER_ZONE_MAIN_SUBZONE_4 = 17,
            API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_FEET_ZONE_MAIN_SUBZONE_1 = 18,
            API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_FEET_ZONE_MAIN_SUBZONE_2 = 19,
            API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_FEET_ZONE_MAIN_SUBZONE_3 = 20,
            API_EEPROM_PARAM_ID_ENTRY_POINT_DISTANCE_FEET_ZONE_MAIN_SUBZONE_4 = 21,

            /// <summary>
            /// Slot n of this ten-slot run is 21 + n, for example slot 10 is 31. The other fields
            /// for the same slot are in separate runs: day count from 44, time from 97, number from
            /// 107, count from 238, type from 248 and zone from 258. Moving between fields for one
            /// slot therefore needs a different base for each run, not one fixed stride.
            /// </summary>
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DATE_1 = 22,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DATE_2 = 23,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DATE_3 = 24,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DATE_4 = 25,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DATE_5 = 26,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DATE_6 = 27,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DATE_7 = 28,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DATE_8 = 29,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DATE_9 = 30,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DATE_10 = 31,

            /// <summary>
            /// Slot n here is 31 + n. The matching battery day-count, minutes, volt, time and
            /// capacity runs start at 54, 117, 127, 137 and 150. The three cycle-interval members
            /// at 147 to 149 sit between the time run (ending at 146) and the capacity run, so
            /// capacity starts 13 above time, not 10.
            /// </summary>
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DATE_1 = 32,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DATE_2 = 33,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DATE_3 = 34,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DATE_4 = 35,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DATE_5 = 36,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DATE_6 = 37,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DATE_7 = 38,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DATE_8 = 39,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DATE_9 = 40,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DATE_10 = 41,

            /// <summary>
            /// Values 42 and 43 sit between the battery date run and the stop-event day-count run,
            /// which pushes that run's start to 44.
            /// </summary>
            API_EEPROM_PARAM_ID_DEBUG_MISC_BITMAP = 42,
            API_EEPROM_PARAM_ID_DAY_COUNT = 43,

            /// <summary>
            /// Slot n is 43 + n. The run sits exactly 22 above the stop-event date run, for example
            /// DATE_5 = 26 and DAY_COUNT_5 = 48.
            /// </summary>
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DAY_COUNT_1 = 44,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DAY_COUNT_2 = 45,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DAY_COUNT_3 = 46,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DAY_COUNT_4 = 47,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DAY_COUNT_5 = 48,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DAY_COUNT_6 = 49,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DAY_COUNT_7 = 50,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DAY_COUNT_8 = 51,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DAY_COUNT_9 = 52,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_DAY_COUNT_10 = 53,

            /// <summary>
            /// Slot n is 53 + n. This run is also 22 above its date run (32 to 41), the same offset
            /// as the stop-event date and day-count pair.
            /// </summary>
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DAY_COUNT_1 = 54,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DAY_COUNT_2 = 55,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DAY_COUNT_3 = 56,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DAY_COUNT_4 = 57,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DAY_COUNT_5 = 58,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DAY_COUNT_6 = 59,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DAY_COUNT_7 = 60,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DAY_COUNT_8 = 61,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DAY_COUNT_9 = 62,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_DAY_COUNT_10 = 63,

            API_EEPROM_PARAM_ID_MOW_OFF_CURRENT = 64,

            /// <summary>
            /// Left and right drive members are adjacent, left first, so right is left + 1 (65 and
            /// 66).
            /// </summary>
            API_EEPROM_PARAM_ID_DRIVE_LEFT_OFF_CURRENT = 65,
            API_EEPROM_PARAM_ID_DRIVE_RIGHT_OFF_CURRENT = 66,

            API_EEPROM_PARAM_ID_SYSTEM_FAILURE_ID = 67,
            API_EEPROM_PARAM_ID_USER_MSG_ID = 68,

            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_OFFSET = 69,

            /// <summary>
            /// The three axes are consecutive in X, Y, Z order, so axis k (0 for X) is 70 + k. The
            /// related temperature calibration member is not in this run; it is at 161.
            /// </summary>
            API_EEPROM_PARAM_ID_ACCELEROMETER_CALIBRATION_X = 70,
            API_EEPROM_PARAM_ID_ACCELEROMETER_CALIBRATION_Y = 71,
            API_EEPROM_PARAM_ID_ACCELEROMETER_CALIBRATION_Z = 72,

            API_EEPROM_PARAM_ID_MOW_RPM_NORMAL = 73,
            API_EEPROM_PARAM_ID_MOW_RPM_ECONOMIC = 74,

            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_AMPLITUDE_MAX = 75,

            /// <summary>
            /// Left-side zone maxima are 76 to 78. The right-side counterparts are at 331 to 333,
            /// exactly 255 higher, and the per-zone calibration members are at 441 to 443.
            /// </summary>
            API_EEPROM_PARAM_ID_WIRE_LEFT_LINEAR_AMPLITUDE_MAX_ZONE_MAIN = 76,
            API_EEPROM_PARAM_ID_WIRE_LEFT_LINEAR_AMPLITUDE_MAX_ZONE_A = 77,
            API_EEPROM_PARAM_ID_WIRE_LEFT_LINEAR_AMPLITUDE_MAX_ZONE_B = 78,

            /// <summary>
            /// These four are ordered by direction before period: both FROM members come first,
            /// then both TO members. FROM for period n is 78 + n and TO is 80 + n, for example
            /// period 2 TO is 82. The matching enable flags are 311 and 312.
            /// </summary>
            API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_FROM = 79,
            API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_FROM = 80,
            API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_1_TO = 81,
            API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_HOUR_2_TO = 82,

            API_EEPROM_PARAM_ID_ANTI_THEFT_PASSWORD = 83,

            /// <summary>
            /// The three zone members come first (84 to 86), then subzones 1 to 4 at 86 + n, so
            /// subzone 4 is 90.
            /// </summary>
            API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN = 84,
            API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_A = 85,
            API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_B = 86,

            API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN_SUBZONE_1 = 87,
            API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN_SUBZONE_2 = 88,
            API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN_SUBZONE_3 = 89,
            API_EEPROM_PARAM_ID_PROGRAM_MOW_TIME_ZONE_MAIN_SUBZONE_4 = 90,

            /// <summary>
            /// Cycle-time zone members are 91 to 93. The interval members for the same zones are at
            /// 147 to 149 and the cycle-count members are at 516 to 518, always in MAIN, A, B
            /// order.
            /// </summary>
            API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_ZONE_MAIN = 91,
            API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_ZONE_A = 92,
            API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_ZONE_B = 93,

            /// <summary>
            /// Capacity members for the three zones are 94 to 96. The volt members for the same
            /// zones are 320 higher, at 414 to 416.
            /// </summary>
            API_EEPROM_PARAM_ID_DS_SEARCH_BATTERY_CAPACITY_ZONE_MAIN = 94,
            API_EEPROM_PARAM_ID_DS_SEARCH_BATTERY_CAPACITY_ZONE_A = 95,
            API_EEPROM_PARAM_ID_DS_SEARCH_BATTERY_CAPACITY_ZONE_B = 96,

            /// <summary>
            /// Slot n is 96 + n, so slot 1 is 97 and slot 10 is 106. The number run starts directly
            /// after it.
            /// </summary>
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TIME_1 = 97,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TIME_2 = 98,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TIME_3 = 99,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TIME_4 = 100,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TIME_5 = 101,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TIME_6 = 102,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TIME_7 = 103,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TIME_8 = 104,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TIME_9 = 105,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TIME_10 = 106,

            /// <summary>
            /// Slot n is 106 + n. This run directly follows the time run, so time and number for
            /// the same slot differ by exactly 10.
            /// </summary>
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_NUMBER_1 = 107,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_NUMBER_2 = 108,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_NUMBER_3 = 109,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_NUMBER_4 = 110,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_NUMBER_5 = 111,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_NUMBER_6 = 112,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_NUMBER_7 = 113,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_NUMBER_8 = 114,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_NUMBER_9 = 115,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_NUMBER_10 = 116,

            /// <summary>
            /// The minutes, volt and time runs are adjacent, ten apart. For battery slot n they are
            /// 116 + n, 126 + n and 136 + n, so slot 4 gives 120, 130 and 140.
            /// </summary>
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_MINUTES_1 = 117,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_MINUTES_2 = 118,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_MINUTES_3 = 119,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_MINUTES_4 = 120,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_MINUTES_5 = 121,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_MINUTES_6 = 122,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_MINUTES_7 = 123,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_MINUTES_8 = 124,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_MINUTES_9 = 125,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_MINUTES_10 = 126,

            /// <summary>
            /// Slot n is 126 + n, so slot 10 is 136, one below the first time member.
            /// </summary>
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_VOLT_1 = 127,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_VOLT_2 = 128,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_VOLT_3 = 129,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_VOLT_4 = 130,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_VOLT_5 = 131,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_VOLT_6 = 132,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_VOLT_7 = 133,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_VOLT_8 = 134,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_VOLT_9 = 135,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_VOLT_10 = 136,

            /// <summary>
            /// Slot n is 136 + n, ending at 146 for slot 10, right before the three interval
            /// members.
            /// </summary>
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_TIME_1 = 137,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_TIME_2 = 138,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_TIME_3 = 139,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_TIME_4 = 140,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_TIME_5 = 141,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_TIME_6 = 142,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_TIME_7 = 143,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_TIME_8 = 144,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_TIME_9 = 145,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_TIME_10 = 146,

            /// <summary>
            /// These three zone members fill 147 to 149, between the battery time and capacity
            /// runs.
            /// </summary>
            API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_MAIN = 147,
            API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_A = 148,
            API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_TIME_INTERVAL_ZONE_B = 149,

            /// <summary>
            /// Slot n is 149 + n, so slot 1 is 150 and slot 10 is 159.
            /// </summary>
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_CAPACITY_1 = 150,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_CAPACITY_2 = 151,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_CAPACITY_3 = 152,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_CAPACITY_4 = 153,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_CAPACITY_5 = 154,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_CAPACITY_6 = 155,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_CAPACITY_7 = 156,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_CAPACITY_8 = 157,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_CAPACITY_9 = 158,
            API_EEPROM_PARAM_ID_BATTERY_RUN_TIME_CAPACITY_10 = 159,

            API_EEPROM_PARAM_ID_BATTERY_BALANCER_CHARGE_CURRENT = 160,

            API_EEPROM_PARAM_ID_ACCELEROMETER_CALIBRATION_TEMPERATURE = 161,

            API_EEPROM_PARAM_ID_PROGRAM_DS_DEPART_TEMPERATURE_MIN = 162,

            API_EEPROM_PARAM_ID_BUMPER_FRONT_DETECT_DRIVE_MOTOR_CURRENT = 163,

            /// <summary>
            /// This member (164) and the maximum-capacity member at 195 are not adjacent, so one
            /// cannot be derived from the other by a fixed offset.
            /// </summary>
            API_EEPROM_PARAM_ID_BATTERY_CAPACITY = 164,

            API_EEPROM_PARAM_ID_LANGUAGE = 165,

            API_EEPROM_PARAM_ID_SOFTWARE_VERSION = 166,

            /// <summary>
            /// The ON_OFF members numbered 1 to 11 are scattered: 167, 168, 209, 217, 234, 274,
            /// 317, 453, 455, 508 and 534. No formula maps the number in the name to the value, so
            /// any mapping between them has to list each pair.
            /// </summary>
            API_EEPROM_PARAM_ID_ON_OFF_1 = 167,
            API_EEPROM_PARAM_ID_ON_OFF_2 = 168,

            API_EEPROM_PARAM_ID_MAX_WIRE_SIGNAL_LEFT = 169,
            API_EEPROM_PARAM_ID_MAX_WIRE_SIGNAL_RIGHT = 170,

            /// <summary>
            /// Unlike the other numbered runs, gain indices start at 0. Left gain g is 171 + g and
            /// right gain g is 179 + g, so left and right for the same gain differ by 8, for
            /// example GAIN_5_RIGHT is 179 + 5 = 184.
            /// </summary>
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_0_LEFT = 171,
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_1_LEFT = 172,
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_2_LEFT = 173,
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_3_LEFT = 174,
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_4_LEFT = 175,
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_5_LEFT = 176,
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_6_LEFT = 177,
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_7_LEFT = 178,

            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_0_RIGHT = 179,
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_1_RIGHT = 180,
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_2_RIGHT = 181,
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_3_RIGHT = 182,
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_4_RIGHT = 183,
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_5_RIGHT = 184,
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_6_RIGHT = 185,
            API_EEPROM_PARAM_ID_NO_WIRE_SIGNAL_GAIN_7_RIGHT = 186,

            /// <summary>
            /// The idle and lift members are adjacent, idle first (187, 188).
            /// </summary>
            API_EEPROM_PARAM_ID_FRONT_WHEEL_DROPOFF_IDLE = 187,
            API_EEPROM_PARAM_ID_FRONT_WHEEL_DROPOFF_LIFT = 188,

            API_EEPROM_PARAM_ID_HUMIDITY_SENSOR_SENSITIVITY = 189,
            API_EEPROM_PARAM_ID_ZONE_ACTIVE = 190,

            API_EEPROM_PARAM_ID_CHARGE_SOURCE = 191,

            /// <summary>
            /// The charger-type zones follow the usual MAIN, A, B order at 192 to 194.
            /// </summary>
            API_EEPROM_PARAM_ID_CHARGER_TYPE_ZONE_MAIN = 192,
            API_EEPROM_PARAM_ID_CHARGER_TYPE_ZONE_A = 193,
            API_EEPROM_PARAM_ID_CHARGER_TYPE_ZONE_B = 194,

            API_EEPROM_PARAM_ID_BATTERY_CAPACITY_MAX = 195,

            API_EEPROM_PARAM_ID_SCAN_NARROW_PASSAGE_LENGTH = 196,
            API_EEPROM_PARAM_ID_SCAN_NARROW_PASSAGE_WIDTH = 197,

            API_EEPROM_PARAM_ID_SCAN_FOLLOW_WIRE_DISTANCE_LIMIT = 198,

            /// <summary>
            /// The three zone members (199 to 201) come first, then subzones 1 to 4 at 201 + n.
            /// </summary>
            API_EEPROM_PARAM_ID_AREA_ZONE_MAIN = 199,
            API_EEPROM_PARAM_ID_AREA_ZONE_A = 200,
            API_EEPROM_PARAM_ID_AREA_ZONE_B = 201,

            API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_1 = 202,
            API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_2 = 203,
            API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_3 = 204,
            API_EEPROM_PARAM_ID_AREA_ZONE_MAIN_SUBZONE_4 = 205,

            /// <summary>
            /// Current comes before time here (206, 207), and the mow pair at 210 and 211 keeps the
            /// same order.
            /// </summary>
            API_EEPROM_PARAM_ID_DRIVE_OVERCURRENT_CURRENT = 206,
            API_EEPROM_PARAM_ID_DRIVE_OVERCURRENT_TIME = 207,

            API_EEPROM_PARAM_ID_FRONT_WHEEL_SLIPPAGE_DETECT_DISTANCE = 208,

            API_EEPROM_PARAM_ID_ON_OFF_3 = 209,

            API_EEPROM_PARAM_ID_MOW_OVERCURRENT_CURRENT = 210,
            API_EEPROM_PARAM_ID_MOW_OVERCURRENT_TIME = 211,

            /// <summary>
            /// The version members for the zones are 212 to 214. The connector members for the same
            /// zones are 70 higher, at 282 to 284.
            /// </summary>
            API_EEPROM_PARAM_ID_PERIMETER_BOARD_VERSION_ZONE_MAIN = 212,
            API_EEPROM_PARAM_ID_PERIMETER_BOARD_VERSION_ZONE_A = 213,
            API_EEPROM_PARAM_ID_PERIMETER_BOARD_VERSION_ZONE_B = 214,

            /// <summary>
            /// The date and time format members are 215 and 216. The temperature, distance and area
            /// format members are separate, at 223 to 225.
            /// </summary>
            API_EEPROM_PARAM_ID_DATE_FORMAT = 215,
            API_EEPROM_PARAM_ID_TIME_FORMAT = 216,

            API_EEPROM_PARAM_ID_ON_OFF_4 = 217,

            API_EEPROM_PARAM_ID_ONE_TIME_SETUP_STAGE = 218,

            API_EEPROM_PARAM_ID_SCAN_BACK_FROM_WIRE_DISTANCE = 219,

            /// <summary>
            /// The edge terminate-type zones are 220 to 222 in MAIN, A, B order.
            /// </summary>
            API_EEPROM_PARAM_ID_EDGE_TERMINATE_TYPE_ZONE_MAIN = 220,
            API_EEPROM_PARAM_ID_EDGE_TERMINATE_TYPE_ZONE_A = 221,
            API_EEPROM_PARAM_ID_EDGE_TERMINATE_TYPE_ZONE_B = 222,

            API_EEPROM_PARAM_ID_TEMPERATURE_FORMAT = 223,
            API_EEPROM_PARAM_ID_DISTANCE_FORMAT = 224,
            API_EEPROM_PARAM_ID_AREA_FORMAT = 225,

            /// <summary>
            /// This run of seven covers zones MAIN, A, B and then subzones 1 to 4, so position k
            /// from 0 to 6 is 226 + k, for example subzone 2 is 226 + 4 = 230.
            /// </summary>
            API_EEPROM_PARAM_ID_PROGRAM_INTENSITY_ZONE_MAIN = 226,
            API_EEPROM_PARAM_ID_PROGRAM_INTENSITY_ZONE_A = 227,
            API_EEPROM_PARAM_ID_PROGRAM_INTENSITY_ZONE_B = 228,

            API_EEPROM_PARAM_ID_PROGRAM_INTENSITY_ZONE_MAIN_SUBZONE_1 = 229,
            API_EEPROM_PARAM_ID_PROGRAM_INTENSITY_ZONE_MAIN_SUBZONE_2 = 230,
            API_EEPROM_PARAM_ID_PROGRAM_INTENSITY_ZONE_MAIN_SUBZONE_3 = 231,
            API_EEPROM_PARAM_ID_PROGRAM_INTENSITY_ZONE_MAIN_SUBZONE_4 = 232,

            API_EEPROM_PARAM_ID_PROGRAM_INACTIVE_DAY = 233,
            API_EEPROM_PARAM_ID_ON_OFF_5 = 234,

            API_EEPROM_PARAM_ID_ANTI_THEFT_PASSWORD_COUNT = 235,

            API_EEPROM_PARAM_ID_BLUETOOTH_SIGNAL_DETECT_DISTANCE = 236,

            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_TIME_SAFETY_SENSOR = 237,

            /// <summary>
            /// The count, type and zone runs for stop-event slots are adjacent, ten apart. For slot
            /// n they are 237 + n, 247 + n and 257 + n, so slot 3 gives 240, 250 and 260.
            /// </summary>
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_COUNT_1 = 238,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_COUNT_2 = 239,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_COUNT_3 = 240,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_COUNT_4 = 241,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_COUNT_5 = 242,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_COUNT_6 = 243,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_COUNT_7 = 244,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_COUNT_8 = 245,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_COUNT_9 = 246,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_COUNT_10 = 247,

            /// <summary>
            /// TYPE_8 is 255, the largest value that fits in a byte. From TYPE_9 at 256 on, every
            /// member needs at least two bytes, and an unchecked cast of 256 to byte yields 0,
            /// which is the DUMMY value.
            /// </summary>
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TYPE_1 = 248,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TYPE_2 = 249,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TYPE_3 = 250,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TYPE_4 = 251,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TYPE_5 = 252,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TYPE_6 = 253,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TYPE_7 = 254,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TYPE_8 = 255,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TYPE_9 = 256,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_TYPE_10 = 257,

            /// <summary>
            /// Slot n is 257 + n, so slot 10 is 267.
            /// </summary>
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_ZONE_1 = 258,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_ZONE_2 = 259,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_ZONE_3 = 260,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_ZONE_4 = 261,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_ZONE_5 = 262,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_ZONE_6 = 263,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_ZONE_7 = 264,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_ZONE_8 = 265,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_ZONE_9 = 266,
            API_EEPROM_PARAM_ID_SYSTEM_OPERATION_STOP_EVENT_ZONE_10 = 267,

            API_EEPROM_PARAM_ID_MOW_MOTOR_STOP_TIME_SAFETY_SENSOR = 268,

            API_EEPROM_PARAM_ID_FINAL_TEST_MAINBOARD_TEST_PERFORM = 269,

            API_EEPROM_PARAM_ID_MOW_POWER_SAVE_CURRENT = 270,

            API_EEPROM_PARAM_ID_GSM_MSG_ROBOT_OPERATION_DATA_MODE = 271,

            /// <summary>
            /// Only the MAIN zone of this maximum track-number setting sits here at 272. Zones A
            /// and B are at 408 and 409, and subzones 1 to 4 are at 410 to 413. The matching
            /// minimum members instead form a single run from 484 to 490.
            /// </summary>
            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_ZONE_MAIN = 272,

            API_EEPROM_PARAM_ID_DRIVE_TILT_LEFT_COMPENSATION_INTENSITY = 273,
            API_EEPROM_PARAM_ID_ON_OFF_6 = 274,

            API_EEPROM_PARAM_ID_MOW_MOTOR_DIRECTION = 275,

            API_EEPROM_PARAM_ID_ACCELEROMETER_TEMPERATURE_COMPENSATION_INTENSITY = 276,

            API_EEPROM_PARAM_ID_MENU_AUTHORIZATION_LEVEL_PASSWORD_COUNT = 277,

            API_EEPROM_PARAM_ID_BUMPER_DETECT_TIME = 278,

            /// <summary>
            /// Members with the ENABLE_ prefix do not form one block. They are mixed with other
            /// names such as the connector and detect members, and more of them appear much later
            /// (402, 417, 444 and onward), so the prefix says nothing about a value range.
            /// </summary>
            API_EEPROM_PARAM_ID_ENABLE_ANTI_THEFT = 279,
            API_EEPROM_PARAM_ID_ENABLE_HUMIDITY_SENSOR = 280,
            API_EEPROM_PARAM_ID_ENABLE_EDGE_RESCUE_STUCK_ON_WIRE = 281,
            API_EEPROM_PARAM_ID_PERIMETER_BOARD_CONNECTOR_OK_ZONE_MAIN = 282,
            API_EEPROM_PARAM_ID_PERIMETER_BOARD_CONNECTOR_OK_ZONE_A = 283,
            API_EEPROM_PARAM_ID_PERIMETER_BOARD_CONNECTOR_OK_ZONE_B = 284,
            API_EEPROM_PARAM_ID_ENABLE_CHARGE_PROTOCOL = 285,
            API_EEPROM_PARAM_ID_ENABLE_DS_DEPART_TEMPERATURE_MIN = 286,
            API_EEPROM_PARAM_ID_ENABLE_GSM = 287,
            API_EEPROM_PARAM_ID_ENABLE_SCAN_NARROW_PASSAGE = 288,
            API_EEPROM_PARAM_ID_ENABLE_FRONT_WHEEL_ODOMETER = 289,

            API_EEPROM_PARAM_ID_ENABLE_PROGRAM = 290,
            /// <summary>
            /// These three zone flags are 291 to 293. The external variants for the same zones are
            /// at 456 to 458, and the external distance members are at 459 to 461.
            /// </summary>
            API_EEPROM_PARAM_ID_ENABLE_DS_ZONE_MAIN = 291,
            API_EEPROM_PARAM_ID_ENABLE_DS_ZONE_A = 292,
            API_EEPROM_PARAM_ID_ENABLE_DS_ZONE_B = 293,

            API_EEPROM_PARAM_ID_ANTI_THEFT_DETECT = 294,

            /// <summary>
            /// This run of seven covers zones MAIN, A, B and then subzones 1 to 4, so position k
            /// from 0 to 6 is 295 + k, for example subzone 4 is 301.
            /// </summary>
            API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN = 295,
            API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_A = 296,
            API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_B = 297,

            API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN_SUBZONE_1 = 298,
            API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN_SUBZONE_2 = 299,
            API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN_SUBZONE_3 = 300,
            API_EEPROM_PARAM_ID_ENABLE_PERIMETER_ISLAND_ZONE_MAIN_SUBZONE_4 = 301,

            API_EEPROM_PARAM_ID_ENABLE_DEBUG_ROBOT_OPERATION = 302,
            API_EEPROM_PARAM_ID_MOW_CONFIGURATION = 303,
            API_EEPROM_PARAM_ID_ENABLE_SCAN_BACK_FROM_WIRE = 304,
            /// <summary>
            /// The zone members are 305 to 307. The subzone members for the same setting are far
            /// away, at 449 to 452.
            /// </summary>
            API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN = 305,
            API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_A = 306,
            API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_B = 307,
            API_EEPROM_PARAM_ID_ENABLE_DEMO = 308,
            API_EEPROM_PARAM_ID_ENABLE_AUDIO = 309,
            API_EEPROM_PARAM_ID_ENABLE_MOW = 310,

            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_1 = 311,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_INACTIVE_HOUR_2 = 312,

            API_EEPROM_PARAM_ID_ENABLE_MOW_POWER_SAVE = 313,

            /// <summary>
            /// The program-edge zone flags are 314 to 316. The plain edge zone flags are at 478 to
            /// 480.
            /// </summary>
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_EDGE_ZONE_MAIN = 314,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_EDGE_ZONE_A = 315,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_EDGE_ZONE_B = 316,

            API_EEPROM_PARAM_ID_ON_OFF_7 = 317,

            API_EEPROM_PARAM_ID_ENABLE_SCAN_IN_MOTION_TURN = 318,

            API_EEPROM_PARAM_ID_ENABLE_GSM_ANTI_THEFT_MESSAGE = 319,
            API_EEPROM_PARAM_ID_ENABLE_GSM_ROBOT_OPERATION_STOP_MESSAGE = 320,
            API_EEPROM_PARAM_ID_ENABLE_GSM_SERVICE_EMAIL = 321,

            API_EEPROM_PARAM_ID_FRONT_WHEEL_ODOMETER_IDLE = 322,
            API_EEPROM_PARAM_ID_FRONT_WHEEL_ODOMETER_DETECT = 323,

            /// <summary>
            /// This is the single-cell calibration member. Counts 2 to 7 follow directly at 325 to
            /// 330, while the count-8 member is at 1.
            /// </summary>
            API_EEPROM_PARAM_ID_BATTERY_CELLS_1_VOLT_CALIBRATION = 324,

            API_EEPROM_PARAM_ID_BATTERY_CELLS_1_TO_2_VOLT_CALIBRATION = 325,
            API_EEPROM_PARAM_ID_BATTERY_CELLS_1_TO_3_VOLT_CALIBRATION = 326,
            API_EEPROM_PARAM_ID_BATTERY_CELLS_1_TO_4_VOLT_CALIBRATION = 327,
            API_EEPROM_PARAM_ID_BATTERY_CELLS_1_TO_5_VOLT_CALIBRATION = 328,
            API_EEPROM_PARAM_ID_BATTERY_CELLS_1_TO_6_VOLT_CALIBRATION = 329,
            API_EEPROM_PARAM_ID_BATTERY_CELLS_1_TO_7_VOLT_CALIBRATION = 330,

            API_EEPROM_PARAM_ID_WIRE_RIGHT_LINEAR_AMPLITUDE_MAX_ZONE_MAIN = 331,
            API_EEPROM_PARAM_ID_WIRE_RIGHT_LINEAR_AMPLITUDE_MAX_ZONE_A = 332,
            API_EEPROM_PARAM_ID_WIRE_RIGHT_LINEAR_AMPLITUDE_MAX_ZONE_B = 333,

            /// <summary>
            /// Zone functions are 334 to 336 in MAIN, A, B order. The misc markers 1 to 10 follow
            /// at 336 + n, so misc 10 is 346.
            /// </summary>
            API_EEPROM_PARAM_ID_MARKER_DS_ZONE_MAIN_FUNCTION = 334,
            API_EEPROM_PARAM_ID_MARKER_DS_ZONE_A_FUNCTION = 335,
            API_EEPROM_PARAM_ID_MARKER_DS_ZONE_B_FUNCTION = 336,

            API_EEPROM_PARAM_ID_MARKER_MISC_1_FUNCTION = 337,
            API_EEPROM_PARAM_ID_MARKER_MISC_2_FUNCTION = 338,
            API_EEPROM_PARAM_ID_MARKER_MISC_3_FUNCTION = 339,
            API_EEPROM_PARAM_ID_MARKER_MISC_4_FUNCTION = 340,
            API_EEPROM_PARAM_ID_MARKER_MISC_5_FUNCTION = 341,
            API_EEPROM_PARAM_ID_MARKER_MISC_6_FUNCTION = 342,
            API_EEPROM_PARAM_ID_MARKER_MISC_7_FUNCTION = 343,
            API_EEPROM_PARAM_ID_MARKER_MISC_8_FUNCTION = 344,
            API_EEPROM_PARAM_ID_MARKER_MISC_9_FUNCTION = 345,
            API_EEPROM_PARAM_ID_MARKER_MISC_10_FUNCTION = 346,

            /// <summary>
            /// Each zone has a pair of intensity members, function 1 then function 2. With zone
            /// index z (0 MAIN, 1 A, 2 B) and function f (1 or 2), the value is 347 + 2z + (f - 1),
            /// for example zone A function 2 is 347 + 2 + 1 = 350.
            /// </summary>
            API_EEPROM_PARAM_ID_MARKER_DS_ZONE_MAIN_FUNCTION_1_INTENSITY = 347,
            API_EEPROM_PARAM_ID_MARKER_DS_ZONE_MAIN_FUNCTION_2_INTENSITY = 348,
            API_EEPROM_PARAM_ID_MARKER_DS_ZONE_A_FUNCTION_1_INTENSITY = 349,
            API_EEPROM_PARAM_ID_MARKER_DS_ZONE_A_FUNCTION_2_INTENSITY = 350,
            API_EEPROM_PARAM_ID_MARKER_DS_ZONE_B_FUNCTION_1_INTENSITY = 351,
            API_EEPROM_PARAM_ID_MARKER_DS_ZONE_B_FUNCTION_2_INTENSITY = 352,

            /// <summary>
            /// The same pairing applies to the misc markers: misc m with function f is 353 + 2(m -
            /// 1) + (f - 1). For example, misc 7 function 2 is 353 + 12 + 1 = 366.
            /// </summary>
            API_EEPROM_PARAM_ID_MARKER_MISC_1_FUNCTION_1_INTENSITY = 353,
            API_EEPROM_PARAM_ID_MARKER_MISC_1_FUNCTION_2_INTENSITY = 354,
            API_EEPROM_PARAM_ID_MARKER_MISC_2_FUNCTION_1_INTENSITY = 355,
            API_EEPROM_PARAM_ID_MARKER_MISC_2_FUNCTION_2_INTENSITY = 356,
            API_EEPROM_PARAM_ID_MARKER_MISC_3_FUNCTION_1_INTENSITY = 357,
            API_EEPROM_PARAM_ID_MARKER_MISC_3_FUNCTION_2_INTENSITY = 358,
            API_EEPROM_PARAM_ID_MARKER_MISC_4_FUNCTION_1_INTENSITY = 359,
            API_EEPROM_PARAM_ID_MARKER_MISC_4_FUNCTION_2_INTENSITY = 360,
            API_EEPROM_PARAM_ID_MARKER_MISC_5_FUNCTION_1_INTENSITY = 361,
            API_EEPROM_PARAM_ID_MARKER_MISC_5_FUNCTION_2_INTENSITY = 362,
            API_EEPROM_PARAM_ID_MARKER_MISC_6_FUNCTION_1_INTENSITY = 363,
            API_EEPROM_PARAM_ID_MARKER_MISC_6_FUNCTION_2_INTENSITY = 364,
            API_EEPROM_PARAM_ID_MARKER_MISC_7_FUNCTION_1_INTENSITY = 365,
            API_EEPROM_PARAM_ID_MARKER_MISC_7_FUNCTION_2_INTENSITY = 366,
            API_EEPROM_PARAM_ID_MARKER_MISC_8_FUNCTION_1_INTENSITY = 367,
            API_EEPROM_PARAM_ID_MARKER_MISC_8_FUNCTION_2_INTENSITY = 368,
            API_EEPROM_PARAM_ID_MARKER_MISC_9_FUNCTION_1_INTENSITY = 369,
            API_EEPROM_PARAM_ID_MARKER_MISC_9_FUNCTION_2_INTENSITY = 370,
            API_EEPROM_PARAM_ID_MARKER_MISC_10_FUNCTION_1_INTENSITY = 371,
            API_EEPROM_PARAM_ID_MARKER_MISC_10_FUNCTION_2_INTENSITY = 372,

            /// <summary>
            /// Function 3 intensity members come after all the function 1 and 2 pairs. Zones are at
            /// 373 to 375, and misc m is at 375 + m, so misc 10 is 385.
            /// </summary>
            API_EEPROM_PARAM_ID_MARKER_ZONE_MAIN_FUNCTION_3_INTENSITY = 373,
            API_EEPROM_PARAM_ID_MARKER_ZONE_A_FUNCTION_3_INTENSITY = 374,
            API_EEPROM_PARAM_ID_MARKER_ZONE_B_FUNCTION_3_INTENSITY = 375,

            API_EEPROM_PARAM_ID_MARKER_MISC_1_FUNCTION_3_INTENSITY = 376,
            API_EEPROM_PARAM_ID_MARKER_MISC_2_FUNCTION_3_INTENSITY = 377,
            API_EEPROM_PARAM_ID_MARKER_MISC_3_FUNCTION_3_INTENSITY = 378,
            API_EEPROM_PARAM_ID_MARKER_MISC_4_FUNCTION_3_INTENSITY = 379,
            API_EEPROM_PARAM_ID_MARKER_MISC_5_FUNCTION_3_INTENSITY = 380,
            API_EEPROM_PARAM_ID_MARKER_MISC_6_FUNCTION_3_INTENSITY = 381,
            API_EEPROM_PARAM_ID_MARKER_MISC_7_FUNCTION_3_INTENSITY = 382,
            API_EEPROM_PARAM_ID_MARKER_MISC_8_FUNCTION_3_INTENSITY = 383,
            API_EEPROM_PARAM_ID_MARKER_MISC_9_FUNCTION_3_INTENSITY = 384,
            API_EEPROM_PARAM_ID_MARKER_MISC_10_FUNCTION_3_INTENSITY = 385,

            /// <summary>
            /// The four subzone-passage fields (ignore, length, enter id, exit id) are four runs of
            /// four. Field index i from 0 to 3 and subzone s give 386 + 4i + (s - 1), for example
            /// exit id for subzone 2 is 386 + 12 + 1 = 399. The related passage length maximum is
            /// at 10.
            /// </summary>
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_IGNORE_ZONE_MAIN_SUBZONE_1 = 386,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_IGNORE_ZONE_MAIN_SUBZONE_2 = 387,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_IGNORE_ZONE_MAIN_SUBZONE_3 = 388,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_IGNORE_ZONE_MAIN_SUBZONE_4 = 389,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_LENGTH_ZONE_MAIN_SUBZONE_1 = 390,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_LENGTH_ZONE_MAIN_SUBZONE_2 = 391,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_LENGTH_ZONE_MAIN_SUBZONE_3 = 392,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_LENGTH_ZONE_MAIN_SUBZONE_4 = 393,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_ID_ZONE_MAIN_SUBZONE_1 = 394,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_ID_ZONE_MAIN_SUBZONE_2 = 395,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_ID_ZONE_MAIN_SUBZONE_3 = 396,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_ENTER_MARKER_ID_ZONE_MAIN_SUBZONE_4 = 397,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_EXIT_MARKER_ID_ZONE_MAIN_SUBZONE_1 = 398,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_EXIT_MARKER_ID_ZONE_MAIN_SUBZONE_2 = 399,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_EXIT_MARKER_ID_ZONE_MAIN_SUBZONE_3 = 400,
            API_EEPROM_PARAM_ID_SUBZONE_PASSAGE_EXIT_MARKER_ID_ZONE_MAIN_SUBZONE_4 = 401,
            API_EEPROM_PARAM_ID_ENABLE_MARKER = 402,

            API_EEPROM_PARAM_ID_BUMPER_DETECT_DRIVE_MOTOR_CURRENT_CHANGE_CURRENT = 403,
            API_EEPROM_PARAM_ID_BUMPER_DETECT_DRIVE_MOTOR_CURRENT_CHANGE_TIME = 404,

            /// <summary>
            /// The two bitmap members are 405 and 406, with the low-battery volt member at 407
            /// directly after them.
            /// </summary>
            API_EEPROM_PARAM_ID_MARKER_PROBLEM_BITMAP = 405,

            API_EEPROM_PARAM_ID_MARKER_BATTERY_LOW_BITMAP = 406,
            API_EEPROM_PARAM_ID_MARKER_BATTERY_LOW_VOLT = 407,

            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_ZONE_A = 408,
            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_ZONE_B = 409,

            /// <summary>
            /// These subzone names omit ZONE_MAIN, unlike most subzone members in this enum, but
            /// the values still continue the run right after zones A and B.
            /// </summary>
            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_SUBZONE_1 = 410,
            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_SUBZONE_2 = 411,
            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_SUBZONE_3 = 412,
            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MAX_SUBZONE_4 = 413,

            API_EEPROM_PARAM_ID_DS_SEARCH_BATTERY_VOLT_ZONE_MAIN = 414,
            API_EEPROM_PARAM_ID_DS_SEARCH_BATTERY_VOLT_ZONE_A = 415,
            API_EEPROM_PARAM_ID_DS_SEARCH_BATTERY_VOLT_ZONE_B = 416,

            API_EEPROM_PARAM_ID_ENABLE_MOW_MOTOR_THERMISTOR = 417,

            /// <summary>
            /// The minimum and maximum members are adjacent, minimum first (418, 419).
            /// </summary>
            API_EEPROM_PARAM_ID_EDGE_QUARTER_COUNT_MIN = 418,
            API_EEPROM_PARAM_ID_EDGE_QUARTER_COUNT_MAX = 419,

            /// <summary>
            /// The scan-in-motion enable, linear amplitude and tangent distance settings are three
            /// adjacent runs of seven (420, 427 and 434 onward). Each run goes MAIN, A, B, then
            /// subzones 1 to 4, so tangent distance subzone 3 is 434 + 5 = 439. The performance run
            /// of the same shape starts at 496.
            /// </summary>
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_ENABLE_ZONE_MAIN = 420,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_ENABLE_ZONE_A = 421,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_ENABLE_ZONE_B = 422,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_ENABLE_ZONE_MAIN_SUBZONE_1 = 423,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_ENABLE_ZONE_MAIN_SUBZONE_2 = 424,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_ENABLE_ZONE_MAIN_SUBZONE_3 = 425,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_ENABLE_ZONE_MAIN_SUBZONE_4 = 426,

            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_SCAN_LINEAR_AMPLITUDE_ZONE_MAIN = 427,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_SCAN_LINEAR_AMPLITUDE_ZONE_A = 428,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_SCAN_LINEAR_AMPLITUDE_ZONE_B = 429,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_SCAN_LINEAR_AMPLITUDE_ZONE_MAIN_SUBZONE_1 = 430,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_SCAN_LINEAR_AMPLITUDE_ZONE_MAIN_SUBZONE_2 = 431,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_SCAN_LINEAR_AMPLITUDE_ZONE_MAIN_SUBZONE_3 = 432,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_SCAN_LINEAR_AMPLITUDE_ZONE_MAIN_SUBZONE_4 = 433,

            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_SCAN_TANGENT_DISTANCE_ZONE_MAIN = 434,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_SCAN_TANGENT_DISTANCE_ZONE_A = 435,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_SCAN_TANGENT_DISTANCE_ZONE_B = 436,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_SCAN_TANGENT_DISTANCE_ZONE_MAIN_SUBZONE_1 = 437,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_SCAN_TANGENT_DISTANCE_ZONE_MAIN_SUBZONE_2 = 438,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_SCAN_TANGENT_DISTANCE_ZONE_MAIN_SUBZONE_3 = 439,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_SCAN_TANGENT_DISTANCE_ZONE_MAIN_SUBZONE_4 = 440,

            API_EEPROM_PARAM_ID_WIRE_LINEAR_AMPLITUDE_MAX_ZONE_MAIN_CALIBRATION = 441,
            API_EEPROM_PARAM_ID_WIRE_LINEAR_AMPLITUDE_MAX_ZONE_A_CALIBRATION = 442,
            API_EEPROM_PARAM_ID_WIRE_LINEAR_AMPLITUDE_MAX_ZONE_B_CALIBRATION = 443,

            API_EEPROM_PARAM_ID_ENABLE_MOW_POWER_SAVE_EDGE = 444,

            /// <summary>
            /// The high and low current calibration members are adjacent (445, 446). The multimeter
            /// current member for the same calibration is at 466.
            /// </summary>
            API_EEPROM_PARAM_ID_BATTERY_HIGH_CURRENT_CALIBRATION = 445,
            API_EEPROM_PARAM_ID_BATTERY_LOW_CURRENT_CALIBRATION = 446,

            API_EEPROM_PARAM_ID_ENABLE_DRIVE_CONFIGURATION_AUTOMATIC_DETECT = 447,

            API_EEPROM_PARAM_ID_BATTERY_CHARGE_FORCE_CHARGE_START_BATTERY_CAPACITY = 448,

            API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN_SUBZONE_1 = 449,
            API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN_SUBZONE_2 = 450,
            API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN_SUBZONE_3 = 451,
            API_EEPROM_PARAM_ID_ENABLE_EDGE_FOLLOW_NEAR_WIRE_ZONE_MAIN_SUBZONE_4 = 452,

            API_EEPROM_PARAM_ID_ON_OFF_8 = 453,
            API_EEPROM_PARAM_ID_ENABLE_CHILD_LOCK = 454,
            API_EEPROM_PARAM_ID_ON_OFF_9 = 455,

            /// <summary>
            /// The external zone flags are 456 to 458. The distance members for the same zones
            /// follow immediately at 459 to 461, three higher.
            /// </summary>
            API_EEPROM_PARAM_ID_ENABLE_EXTERNAL_DS_ZONE_MAIN = 456,
            API_EEPROM_PARAM_ID_ENABLE_EXTERNAL_DS_ZONE_A = 457,
            API_EEPROM_PARAM_ID_ENABLE_EXTERNAL_DS_ZONE_B = 458,

            API_EEPROM_PARAM_ID_EXTERNAL_DS_DISTANCE_ZONE_MAIN = 459,
            API_EEPROM_PARAM_ID_EXTERNAL_DS_DISTANCE_ZONE_A = 460,
            API_EEPROM_PARAM_ID_EXTERNAL_DS_DISTANCE_ZONE_B = 461,

            API_EEPROM_PARAM_ID_FINAL_TEST_MAINBOARD_IN_CIRCUIT_TEST_PERFORM = 462,

            API_EEPROM_PARAM_ID_PROGRAM_MOW_TURBO_ENABLE = 463,

            API_EEPROM_PARAM_ID_BATTERY_CYCLE_NUMBER = 464,

            API_EEPROM_PARAM_ID_BUMPER_SIDE_DETECT_DRIVE_MOTOR_CURRENT = 465,

            API_EEPROM_PARAM_ID_BATTERY_CURRENT_CALIBRATION_MULTIMETER_CURRENT = 466,

            API_EEPROM_PARAM_ID_FOLLOW_ON_WIRE_SPEED = 467,

            API_EEPROM_PARAM_ID_ENABLE_DRIVE_MOTOR_OVERHEAT = 468,

            API_EEPROM_PARAM_ID_DRIVE_TILT_RIGHT_COMPENSATION_INTENSITY = 469,

            /// <summary>
            /// This run of seven follows the same MAIN, A, B, subzone 1 to 4 layout, so position k
            /// is 470 + k.
            /// </summary>
            API_EEPROM_PARAM_ID_WIRE_AMPLITUDE_INVALID_MIN_ZONE_MAIN = 470,
            API_EEPROM_PARAM_ID_WIRE_AMPLITUDE_INVALID_MIN_ZONE_A = 471,
            API_EEPROM_PARAM_ID_WIRE_AMPLITUDE_INVALID_MIN_ZONE_B = 472,
            API_EEPROM_PARAM_ID_WIRE_AMPLITUDE_INVALID_MIN_SUBZONE_1 = 473,
            API_EEPROM_PARAM_ID_WIRE_AMPLITUDE_INVALID_MIN_SUBZONE_2 = 474,
            API_EEPROM_PARAM_ID_WIRE_AMPLITUDE_INVALID_MIN_SUBZONE_3 = 475,
            API_EEPROM_PARAM_ID_WIRE_AMPLITUDE_INVALID_MIN_SUBZONE_4 = 476,

            API_EEPROM_PARAM_ID_ENABLE_MOVEMENT_SPEED_SLOW_NEAR_WIRE = 477,

            API_EEPROM_PARAM_ID_ENABLE_EDGE_ZONE_MAIN = 478,
            API_EEPROM_PARAM_ID_ENABLE_EDGE_ZONE_A = 479,
            API_EEPROM_PARAM_ID_ENABLE_EDGE_ZONE_B = 480,

            API_EEPROM_PARAM_ID_ENABLE_NEAR_WIRE_ACQUISITION_ZONE_MAIN = 481,
            API_EEPROM_PARAM_ID_ENABLE_NEAR_WIRE_ACQUISITION_ZONE_A = 482,
            API_EEPROM_PARAM_ID_ENABLE_NEAR_WIRE_ACQUISITION_ZONE_B = 483,

            /// <summary>
            /// Unlike the maximum counterparts, all seven minimum members form one run, so position
            /// k from 0 to 6 is 484 + k.
            /// </summary>
            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MIN_ZONE_MAIN = 484,
            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MIN_ZONE_A = 485,
            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MIN_ZONE_B = 486,
            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MIN_SUBZONE_1 = 487,
            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MIN_SUBZONE_2 = 488,
            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MIN_SUBZONE_3 = 489,
            API_EEPROM_PARAM_ID_EDGE_FOLLOW_WIRE_NEAR_WIRE_TRACK_NUMBER_MIN_SUBZONE_4 = 490,

            API_EEPROM_PARAM_ID_FOLLOW_NEAR_WIRE_SPEED = 491,
            API_EEPROM_PARAM_ID_FOLLOW_WIRE_AFTER_LEFT_TURN_TIME = 492,

            API_EEPROM_PARAM_ID_ENABLE_TEST_ALT = 493,
            API_EEPROM_PARAM_ID_ENABLE_WIRE_ACQUISITION_CLIFF_FALL_PROTECT = 494,
            API_EEPROM_PARAM_ID_ENABLE_BLUETOOTH = 495,

            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_PERFORMANCE_ZONE_MAIN = 496,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_PERFORMANCE_ZONE_A = 497,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_PERFORMANCE_ZONE_B = 498,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_PERFORMANCE_ZONE_MAIN_SUBZONE_1 = 499,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_PERFORMANCE_ZONE_MAIN_SUBZONE_2 = 500,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_PERFORMANCE_ZONE_MAIN_SUBZONE_3 = 501,
            API_EEPROM_PARAM_ID_SCAN_IN_MOTION_PERFORMANCE_ZONE_MAIN_SUBZONE_4 = 502,

            API_EEPROM_PARAM_ID_ENABLE_TEST_SAFETY_STANDARD = 503,

            API_EEPROM_PARAM_ID_MOBILE_DEVICE_APP_IN_USE = 504,

            API_EEPROM_PARAM_ID_MOW_TIME_TOTAL = 505,
            API_EEPROM_PARAM_ID_ROBOT_OPERATION_CYCLE_ID = 506,

            API_EEPROM_PARAM_ID_MOW_OVERHEAT_TEMPERATURE = 507,

            API_EEPROM_PARAM_ID_ON_OFF_10 = 508,

            /// <summary>
            /// These zone and subzone flags (509 to 515) are a separate run from the single
            /// ENABLE_PROGRAM member at 290.
            /// </summary>
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN = 509,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_A = 510,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_B = 511,

            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_1 = 512,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_2 = 513,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_3 = 514,
            API_EEPROM_PARAM_ID_ENABLE_PROGRAM_ZONE_MAIN_SUBZONE_4 = 515,

            API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_COUNT_ZONE_MAIN = 516,
            API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_COUNT_ZONE_A = 517,
            API_EEPROM_PARAM_ID_PROGRAM_MOW_CYCLE_COUNT_ZONE_B = 518,

            API_EEPROM_PARAM_ID_ENABLE_SD_CARD = 519,
            API_EEPROM_PARAM_ID_ENABLE_SHELTER = 520,
            API_EEPROM_PARAM_ID_HUMIDITY_SHELTER_DETECT_TIME = 521,

            API_EEPROM_PARAM_ID_FOLLOW_WIRE_CONTROL_TYPE = 522,

            API_EEPROM_PARAM_ID_AUTOMATIC_OPERATION_FORWARD_MOVEMENT_SPEED = 523,

            /// <summary>
            /// Thresholds 1 to 5 are consecutive, so threshold n is 523 + n.
            /// </summary>
            API_EEPROM_PARAM_ID_ACCELEROMETER_THRESHOLD_1 = 524,
            API_EEPROM_PARAM_ID_ACCELEROMETER_THRESHOLD_2 = 525,
            API_EEPROM_PARAM_ID_ACCELEROMETER_THRESHOLD_3 = 526,
            API_EEPROM_PARAM_ID_ACCELEROMETER_THRESHOLD_4 = 527,
            API_EEPROM_PARAM_ID_ACCELEROMETER_THRESHOLD_5 = 528,

            API_EEPROM_PARAM_ID_ACCELEROMETER_SENSITIVITY = 529,

            /// <summary>
            /// At 530, this is the last value before the gap; no member uses 531, 532 or 533.
            /// </summary>
            API_EEPROM_PARAM_ID_ENABLE_ACCELEROMETER_INTERRUPT = 530,


            /// <summary>
            /// Casting 531 to 533 to this type gives values with no name: Enum.IsDefined returns
            /// false for them, and ToString returns just the digits.
            /// </summary>
            API_EEPROM_PARAM_ID_ON_OFF_11 = 534,
            API_EEPROM_PARAM_ID_ENABLE_MAX_CAPACITY_SETTINGS_ZONE_MAIN = 535,

            API_EEPROM_PARAM_ID_ENABLE_GSM_POWER_SUPPLY_CHARGE_MODE = 536,

            /// <summary>
            /// These eight rear-bumper members run consecutively from 537 to 544.
            /// </summary>
            API_EEPROM_PARAM_ID_BUMPER_REAR_DRIVE_MOTOR_CURRENT_TRESHOLD = 537,
            API_EEPROM_PARAM_ID_BUMPER_REAR_DRIVE_MOTOR_CURRENT_HIGH_TRESHOLD = 538,
            API_EEPROM_PARAM_ID_BUMPER_REAR_DRIVE_MOTOR_CURRENT_TRESHOLD_COUNT = 539,
            API_EEPROM_PARAM_ID_BUMPER_REAR_DRIVE_MOTOR_CURRENT_PITCH_FACTOR = 540,
            API_EEPROM_PARAM_ID_BUMPER_REAR_DRIVE_MOTOR_CURRENT_PITCH_MIN_ANGLE = 541,
            API_EEPROM_PARAM_ID_BUMPER_REAR_DRIVE_MOTOR_CURRENT_PITCH_MAX_CORRECTION = 542,
            API_EEPROM_PARAM_ID_BUMPER_REAR_DRIVE_MOTOR_CURRENT_ROLL_FACTOR = 543,
            API_EEPROM_PARAM_ID_BUMPER_REAR_DRIVE_MOTOR_CURRENT_ROLL_MIN_ANGLE = 544,

            API_EEPROM_PARAM_ID_ENABLE_GSM_ROBOT_OPERATION_START_MESSAGE = 545,

            API_EEPROM_PARAM_ID_WARMING_UP_GSM_ALERT_TIME = 546,

            /// <summary>
            /// Development slot n is 546 + n, so slot 1 is 547 and slot 10 is 556.
            /// </summary>
            API_EEPROM_PARAM_ID_DEVELOPMENT_1 = 547,
            API_EEPROM_PARAM_ID_DEVELOPMENT_2 = 548,
            API_EEPROM_PARAM_ID_DEVELOPMENT_3 = 549,
            API_EEPROM_PARAM_ID_DEVELOPMENT_4 = 550,
            API_EEPROM_PARAM_ID_DEVELOPMENT_5 = 551,
            API_EEPROM_PARAM_ID_DEVELOPMENT_6 = 552,
            API_EEPROM_PARAM_ID_DEVELOPMENT_7 = 553,
            API_EEPROM_PARAM_ID_DEVELOPMENT_8 = 554,
            API_EEPROM_PARAM_ID_DEVELOPMENT_9 = 555,
            API_EEPROM_PARAM_ID_DEVELOPMENT_10 = 556,

            API_EEPROM_PARAM_ID_BUMPER_REAR_ENABLE = 557,

            API_EEPROM_PARAM_ID_ENABLE_BUMPER_REAR_DS_EXIT = 558,

            /// <summary>
            /// This is the highest value, 559. A member added below without an initializer would
            /// get 560. C# also accepts an explicit value that repeats an existing one without any
            /// error, so new members need a number checked against every value above.
            /// </summary>
            API_EEPROM_PARAM_ID_ENABLE_ROBOT_BEHAVIOR_SAFE_MODE = 559,


        }
     

    }
}
