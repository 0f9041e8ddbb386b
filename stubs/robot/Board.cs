// Stand-in for the robot main board (a device), used by tests and tries.
// The board logic: it takes whole frames from the PC and answers them from its own state.
//
// Frame: [0] 0xAA, [1] total length LL (with checksum), [2] type, [3] message id, [4][5] packet
// ids, payload 6..LL-2, [LL-1] = sum of bytes 0..LL-2 mod 256. Multi-byte fields are most
// significant byte first. A reply copies the request's type byte and, except for the
// configuration and telemetry replies, its packet ids [4][5]. A frame with a bad checksum gets
// no reply. Replies go out ReplyDelayMs after the request arrived.
//
// Initial state (deterministic):
// - Configuration: RS family 1, configuration id 1, release id 0x0105 (261), main board version 5;
//   RC family 2, configuration id 1, release id 0x0102 (258), main board version 7.
// - Telemetry (RS LL 179, RC LL 164): the byte at offset k holds k, except the release id
//   (RS u16@15, RC u16@12, same as the configuration reply), the test id (RS u8@136 = 2,
//   RC u8@121 = 3) and the model id (RS u8@14, RC u8@11) = 1.
// - A2D: RS 30 / RC 27 channels, channel i = 100 + i.
// - EEPROM parameters: ids 0..549 (RS) / 0..559 (RC); value and default of id n = n mod 7
//   (so the debug bitmap, id 42, starts at 0). Sets change the value, never the default.
// - Strings 0..27: 0 main board version name "MB-RS-05" / "MB-RC-07", 1 robot serial number
//   "RS0001234" / "RC0005678", 2 main board serial number "MB0004321" / "MB0008765",
//   any other id n "RS-S<nn>" / "RC-S<nn>" (e.g. "RS-S03").
// - BIT: errors = the first input word of the request (else 0), no warnings.
// - Debug: while parameter 42 is non-zero, one type-9 frame a second with the text
//   "100 1 1 <seq> <bitmap> 20 30 40" (seq counts from 1), then a type-10 frame with the
//   16-bit values 100 1 1 20 30 40.

using System.Text;

namespace RobotStandIn;

sealed class Board
{
    public const int ReplyDelayMs = 10;

    readonly Family family;
    readonly int[] values;
    readonly string[] strings = new string[Family.LastStringId + 1];
    readonly object sync = new();
    readonly StreamWriter? log;
    bool lastSentWasBle;
    int debugSequence;

    public Action<byte[]> Output { get; set; } = _ => { };

    public Board(Family family, string? logPath)
    {
        this.family = family;
        values = new int[family.LastParameterId + 1];
        for (int id = 0; id < values.Length; id++)
            values[id] = DefaultValue(id);
        bool rs = family == Family.RS;
        for (int id = 0; id < strings.Length; id++)
            strings[id] = $"{family.Name}-S{id:D2}";
        strings[0] = rs ? "MB-RS-05" : "MB-RC-07";
        strings[1] = rs ? "RS0001234" : "RC0005678";
        strings[2] = rs ? "MB0004321" : "MB0008765";
        if (logPath != null)
            log = new StreamWriter(new FileStream(logPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true };
        new Thread(DebugLoop) { IsBackground = true, Name = "debug" }.Start();
    }

    static int DefaultValue(int id) => id % 7;

    public static byte Checksum(byte[] frame, int length)
    {
        int sum = 0;
        for (int i = 0; i < length - 1; i++)
            sum += frame[i];
        return (byte)sum;
    }

    public static string Hex(byte[] bytes, string separator) =>
        string.Join(separator, bytes.Select(b => b.ToString("X2")));

    /// <summary>Handles one whole frame (from the start byte to the checksum).</summary>
    public void Handle(byte[] frame)
    {
        try
        {
            lock (sync)
                log?.WriteLine(Hex(frame, " "));
            if (frame.Length < 7 || frame[^1] != Checksum(frame, frame.Length))
                return;
            Thread.Sleep(ReplyDelayMs);
            lock (sync)
                Answer(frame);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine($"board: {e.Message}");
        }
    }

    void Answer(byte[] f)
    {
        byte type = f[2], id = f[3];
        if (id == family.BulkGetId || id == Family.DefaultParamsGet || id == Family.ParamsGet1)
        {
            BulkReply(f, id == Family.DefaultParamsGet);
            return;
        }
        switch (id)
        {
            case Family.Configuration:
                Send(type, id, family.FamilyByte, family.ConfigurationId,
                    (byte)(family.ReleaseId >> 8), (byte)family.ReleaseId, family.MainboardVersion);
                break;
            case Family.Telemetry:
                Send(type, id, Telemetry());
                break;
            case Family.A2d:
                var a2d = new List<byte> { (byte)family.A2dChannels };
                for (int i = 0; i < family.A2dChannels; i++)
                    a2d.AddRange(U16(100 + i));
                Reply(f, a2d);
                break;
            case Family.Bit:
                BitReply(f);
                break;
            case Family.ParamGet:
            case Family.ParamGetDefault:
                int pid = Word(f, 6);
                int value = pid < values.Length ? (id == Family.ParamGet ? values[pid] : DefaultValue(pid)) : 0;
                Reply(f, U32(value));
                break;
            case Family.ParamSet:
                int sid = Word(f, 6);
                if (sid < values.Length && f.Length >= 14)
                    values[sid] = (f[9] << 24) | (f[10] << 16) | (f[11] << 8) | f[12];
                Acknowledge(f);
                break;
            case Family.StringGet:
                int gid = Word(f, 6);
                string text = gid < strings.Length ? strings[gid] : "";
                Reply(f, Encoding.ASCII.GetBytes(text));
                break;
            case Family.StringSet:
                int tid = Word(f, 6);
                int count = f.Length > 9 ? Math.Min((int)f[9], f.Length - 11) : 0;
                if (tid < strings.Length && count >= 0)
                    strings[tid] = Encoding.ASCII.GetString(f, 10, count);
                Acknowledge(f);
                break;
            case Family.Miscellaneous:
                MiscReply(f);
                break;
            case Family.Dummy:
            case Family.Reset:
            case Family.FactoryDefault:
                // The request does not say whether the PC waits, so these are always acknowledged.
                Acknowledge(f);
                break;
            // Everything else (motors, fake button, date/time, final test, special information,
            // keep-alive, ...) gets no reply.
        }
    }

    byte[] Telemetry()
    {
        var t = new byte[family.TelemetryLength - 5];
        for (int k = 4; k < family.TelemetryLength - 1; k++)
            t[k - 4] = (byte)k;
        t[family.TelemetryReleaseOffset - 4] = (byte)(family.ReleaseId >> 8);
        t[family.TelemetryReleaseOffset - 3] = (byte)family.ReleaseId;
        t[family.TelemetryTestIdOffset - 4] = family.TestId;
        t[family.TelemetryModelOffset - 4] = 1;
        return t;
    }

    void BulkReply(byte[] f, bool defaults)
    {
        int first = Word(f, 6), last = Math.Min(Word(f, 8), values.Length - 1);
        last = Math.Min(last, first + 61); // at most 62 values fit in one frame
        var data = new List<byte>();
        for (int id = first; id <= last; id++)
            data.AddRange(U32(defaults ? DefaultValue(id) : values[id]));
        Reply(f, data);
    }

    // Request payload: [6] bit type, [7] test id, then optionally [8] n and n input words.
    // Reply: u16@6 test id, u16@8 P = 5, then words slot 2 = 0, slots 3-4 = errors (high, low),
    // slots 5-6 = warnings = 0. A zero error word means pass.
    void BitReply(byte[] f)
    {
        int errors = f.Length >= 12 && f[8] > 0 ? Word(f, 9) : 0;
        var data = new List<byte>();
        data.AddRange(U16(f.Length > 8 ? f[7] : 0));
        foreach (int word in new[] { 5, 0, 0, errors, 0, 0 })
            data.AddRange(U16(word));
        Reply(f, data);
    }

    void MiscReply(byte[] f)
    {
        int sub = Word(f, 6);
        if (sub == family.MiscKeepAlive)
            return;
        var data = new List<byte>(U16(sub));
        if (sub == family.MiscIdNumber)
        {
            data.AddRange(U16(family.LastParameterId));
            data.AddRange(U16(Family.LastStringId));
        }
        else
        {
            int size = sub == family.MiscZones ? 68 : sub == family.MiscWireHistory ? 40 : 24;
            data.AddRange(new byte[size]);
        }
        bool bluetooth = sub == family.MiscBtSerial || sub == family.MiscBtName;
        // One BLUETOOTH_GET frame for a Bluetooth request, then GET again for the next one.
        byte type = bluetooth && !lastSentWasBle ? Family.TypeBluetoothGet : f[2];
        Send(type, f[3], new[] { f[4], f[5] }.Concat(data).ToArray());
        // The request does not say whether the PC waits for an acknowledge, so one follows.
        if (!bluetooth)
            Acknowledge(f);
    }

    void Acknowledge(byte[] f) => Send(f[2], Family.Acknowledge, f[4], f[5]);

    void Reply(byte[] f, IEnumerable<byte> payload) => Send(f[2], f[3], new[] { f[4], f[5] }.Concat(payload).ToArray());

    void Send(byte type, byte id, params byte[] rest)
    {
        var frame = new byte[rest.Length + 5];
        frame[0] = 0xAA;
        frame[1] = (byte)frame.Length;
        frame[2] = type;
        frame[3] = id;
        rest.CopyTo(frame, 4);
        frame[^1] = Checksum(frame, frame.Length);
        lastSentWasBle = type == Family.TypeBluetoothGet;
        Output(frame);
    }

    void DebugLoop()
    {
        while (true)
        {
            Thread.Sleep(1000);
            lock (sync)
            {
                int bitmap = values[Family.DebugBitmapId];
                if (bitmap == 0)
                    continue;
                string text = $"100 1 1 {++debugSequence} {bitmap} 20 30 40";
                var frame = new List<byte> { 0xAA, 0, Family.TypeDebugString };
                frame.AddRange(Encoding.ASCII.GetBytes(text));
                frame.Add(0);
                var bytes = frame.ToArray();
                bytes[1] = (byte)bytes.Length;
                bytes[^1] = Checksum(bytes, bytes.Length);
                Output(bytes);
                // The same row as data (type 10, 16-bit values), which the PC matches against
                // its debug parameter table; the byte before the checksum is not data.
                var data = new List<byte> { 0xAA, 0, Family.TypeDebugData, 1 };
                foreach (int word in new[] { 100, 1, 1, 20, 30, 40 })
                    data.AddRange(U16(word));
                data.AddRange(new byte[] { 0, 0 });
                bytes = data.ToArray();
                bytes[1] = (byte)bytes.Length;
                bytes[^1] = Checksum(bytes, bytes.Length);
                Output(bytes);
            }
        }
    }

    static int Word(byte[] f, int offset) => offset + 1 < f.Length - 1 ? (f[offset] << 8) | f[offset + 1] : 0;

    static byte[] U16(int v) => new[] { (byte)(v >> 8), (byte)v };

    static byte[] U32(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
}

/// <summary>Cuts a byte stream into frames: hunts the start byte, then takes [1] bytes.</summary>
sealed class Framer
{
    readonly List<byte> buffer = new();

    public List<byte[]> Push(ReadOnlySpan<byte> data)
    {
        var frames = new List<byte[]>();
        foreach (byte b in data)
        {
            if (buffer.Count == 0 && b != 0xAA)
                continue;
            buffer.Add(b);
            if (buffer.Count == 2 && b < 7)
                buffer.Clear(); // no request is shorter than 7 bytes
            else if (buffer.Count >= 2 && buffer.Count == buffer[1])
            {
                frames.Add(buffer.ToArray());
                buffer.Clear();
            }
        }
        return frames;
    }
}
