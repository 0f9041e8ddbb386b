// Stand-in for the robot main board (a device), used by tests and tries.
// The numbers that differ between the two board families (RS and RC). They are copied from the
// back end's enums: message ids (RcAPI.CommandEnumsLawnOptionsAndLogs.cs / RsAPI.LogsAndCommandEnums.cs),
// miscellaneous sub-types (RcAPI.Enums.cs / RsAPI.Enums.cs), EEPROM ids (RcAPI.EepromParameterIds.cs /
// RsAPI.EepromParameterIds.cs), telemetry offsets (RcAPI.cs / RsAPI.cs) and A2D channels
// (RcAPI.CommandEnumsLawnOptionsAndLogs.cs / RsAPI.LogsAndCommandEnums.cs).

namespace RobotStandIn;

sealed record Family(
    string Name,
    byte FamilyByte,            // configuration reply [4]: 1 = RS, 2 = RC
    byte ConfigurationId,       // configuration reply [5]
    ushort ReleaseId,           // configuration reply u16@6 and telemetry
    byte MainboardVersion,      // configuration reply [8]
    byte TestId,                // telemetry software test id
    int TelemetryLength,        // total frame length of the telemetry reply
    int TelemetryReleaseOffset, // u16 release id in telemetry
    int TelemetryTestIdOffset,  // u8 test id in telemetry
    int TelemetryModelOffset,   // u8 model id in telemetry
    int A2dChannels,
    int LastParameterId,        // EEPROM ids 0..LastParameterId
    byte BulkGetId,             // eeprom_params_get
    ushort MiscIdNumber,        // eeprom_param_id_number
    ushort MiscKeepAlive,       // communication_keep_alive
    ushort MiscBtSerial,        // bluetooth_mainboard_serial_number
    ushort MiscBtName,          // bluetooth_device_name
    ushort MiscZones,           // zones_information
    ushort MiscWireHistory)     // coprocessor_get_wire_history_frequencies_table
{
    public static readonly Family RS = new("RS", 1, 1, 0x0105, 5, 2,
        179, 15, 136, 14, 30, 549, 25, 3, 28, 15, 16, 18, 50);

    public static readonly Family RC = new("RC", 2, 1, 0x0102, 7, 3,
        164, 12, 121, 11, 27, 559, 29, 7, 29, 12, 13, 3, 51);

    public const int LastStringId = 27;
    public const int DebugBitmapId = 42;

    // Message ids shared by both families.
    public const byte A2d = 1, Telemetry = 2, Bit = 3, Acknowledge = 4, Dummy = 5,
        ParamGet = 6, ParamSet = 7, FactoryDefault = 8, StringGet = 9, ParamGetDefault = 12,
        Reset = 14, Configuration = 15, Miscellaneous = 22, StringSet = 23,
        DefaultParamsGet = 30, ParamsGet1 = 32;

    // Message type bytes.
    public const byte TypeGet = 1, TypeBluetoothGet = 4, TypeDebugString = 9, TypeDebugData = 10;

    public static Family? Parse(string name) => name.ToUpperInvariant() switch
    {
        "RS" => RS,
        "RC" => RC,
        _ => null
    };
}
