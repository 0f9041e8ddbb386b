// Stand-in for the company SQL Server: the TDS 7.4 side of one client connection (PRELOGIN
// without encryption, LOGIN7, SQL batch, sp_executesql RPC, attention), as System.Data.SqlClient
// speaks it. Column types: int → INTN(4), bigint → INTN(8), bit → BITN, everything else
// NVARCHAR(4000). Any SQL error is sent as an ERROR token, and the session goes on.
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// Serves one accepted client connection. Run reads whole TDS messages through Read_message and
/// picks a handler by packet type. Each reply goes out through Send, which cuts it into 4096-byte
/// REPLY packets that carry this session's spid. Login keeps the requested catalog in a field that
/// every later batch and sp_executesql call passes to Catalogs.Run. Results turns the returned
/// result sets into COLMETADATA, ROW and DONE tokens with TdsWriter, and TdsReader decodes the RPC
/// parameters. An IO or socket failure or a refused login ends the loop, and the client is closed
/// in finally.
/// </summary>
public sealed class TdsSession
{
    private const byte PACKET_SQL_BATCH = 0x01, PACKET_RPC = 0x03, PACKET_REPLY = 0x04, PACKET_ATTENTION = 0x06,
        PACKET_LOGIN7 = 0x10, PACKET_PRELOGIN = 0x12;
    private const int PACKET_SIZE = 4096;
    private const ushort DONE_FINAL = 0x00, DONE_MORE = 0x01, DONE_ERROR = 0x02, DONE_COUNT = 0x10, DONE_ATTENTION = 0x20;
    private static readonly byte[] COLLATION = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General_CI_AS
    private static int next_spid = 51;

    private readonly TcpClient client;
    private readonly NetworkStream stream;
    private readonly Catalogs catalogs;
    private readonly ushort spid = (ushort)Interlocked.Increment(ref next_spid);
    private string catalog;

    public TdsSession(TcpClient client, Catalogs catalogs)
    {
        this.client = client;
        this.catalogs = catalogs;
        stream = client.GetStream();
    }

    public void Run()
    {
        try
        {
            while (Read_message(out byte type, out byte[] payload))
            {
                switch (type)
                {
                    case PACKET_PRELOGIN: Send(Prelogin_reply()); break;
                    case PACKET_LOGIN7: if (!Login(payload)) return; break;
                    case PACKET_SQL_BATCH: Send(Sql_batch(payload)); break;
                    case PACKET_RPC: Send(Rpc(payload)); break;
                    case PACKET_ATTENTION: Send(new TdsWriter().Done(0xFD, DONE_ATTENTION, 0, 0).ToArray()); break;
                    default: Send(Error_reply("Unsupported TDS packet type 0x" + type.ToString("X2"), 0xFD)); break;
                }
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        finally { client.Close(); }
    }

    /// <summary>Reads one message (all packets up to the end-of-message status bit); false when the client closed.</summary>
    private bool Read_message(out byte type, out byte[] payload)
    {
        type = 0;
        payload = null;
        MemoryStream message = new MemoryStream();
        byte[] header = new byte[8];
        do
        {
            if (!Read_exact(header))
                return false;
            type = header[0];
            int length = (header[2] << 8) | header[3];
            byte[] body = new byte[Math.Max(0, length - 8)];
            if (!Read_exact(body))
                return false;
            message.Write(body);
        } while ((header[1] & 0x01) == 0); // status 0x08 (reset connection) is ignored
        payload = message.ToArray();
        return true;
    }

    private bool Read_exact(byte[] buffer)
    {
        int done = 0;
        while (done < buffer.Length)
        {
            int n = stream.Read(buffer, done, buffer.Length - done);
            if (n == 0)
                return false;
            done += n;
        }
        return true;
    }

    /// <summary>Sends a reply split into packets of at most PACKET_SIZE bytes.</summary>
    private void Send(byte[] payload)
    {
        int offset = 0;
        byte packet_id = 1;
        do
        {
            int chunk = Math.Min(PACKET_SIZE - 8, payload.Length - offset);
            bool last = offset + chunk >= payload.Length;
            int length = chunk + 8;
            byte[] packet = new byte[length];
            packet[0] = PACKET_REPLY;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)(length >> 8);
            packet[3] = (byte)length;
            packet[4] = (byte)(spid >> 8);
            packet[5] = (byte)spid;
            packet[6] = packet_id++;
            Array.Copy(payload, offset, packet, 8, chunk);
            stream.Write(packet);
            offset += chunk;
        } while (offset < payload.Length);
        stream.Flush();
    }

    private static byte[] Prelogin_reply()
    {
        // Options: VERSION (6 bytes), ENCRYPTION = 2 (not supported), INSTOPT = 0, THREADID (4), MARS = 0.
        byte[][] data = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[4], new byte[] { 0x00 } };
        TdsWriter w = new TdsWriter();
        int offset = data.Length * 5 + 1;
        for (int option = 0; option < data.Length; option++)
        {
            w.U8((byte)option).U16_be((ushort)offset).U16_be((ushort)data[option].Length);
            offset += data[option].Length;
        }
        w.U8(0xFF);
        foreach (byte[] d in data)
            w.Bytes(d);
        return w.ToArray();
    }

    /// <summary>Takes the catalog from LOGIN7 (offset and length at 68/70) and acknowledges the login.</summary>
    private bool Login(byte[] body)
    {
        // The login name and password are never read or checked, unlike SQL Server, which
        // authenticates the login before accepting it.
        int offset = BitConverter.ToUInt16(body, 68), length = BitConverter.ToUInt16(body, 70);
        catalog = Encoding.Unicode.GetString(body, offset, length * 2);
        if (catalog.Length > 0 && !catalogs.Has(catalog))
        {
            Send(new TdsWriter().Error(4060, "Cannot open database \"" + catalog + "\" requested by the login. The login failed.", 11)
                .Done(0xFD, DONE_ERROR, 0, 0).ToArray());
            return false;
        }
        TdsWriter w = new TdsWriter();
        // The packet size is always reported as 4096, whatever size LOGIN7 asked for, whereas SQL
        // Server takes the size the client requests.
        w.Env_change(1, catalog, "master").Env_change(4, PACKET_SIZE.ToString(), PACKET_SIZE.ToString());
        w.U8(0xE3).U16((ushort)(3 + COLLATION.Length)).U8(7).U8((byte)COLLATION.Length).Bytes(COLLATION).U8(0); // default collation, needed for string parameters
        byte[] program = Encoding.Unicode.GetBytes("SQL stand-in");
        w.U8(0xAD).U16((ushort)(1 + 4 + 1 + program.Length + 4)).U8(1).Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 })
            .U8((byte)(program.Length / 2)).Bytes(program).Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
        Send(w.Done(0xFD, DONE_FINAL, 0, 0).ToArray());
        return true;
    }

    private byte[] Sql_batch(byte[] payload)
    {
        int headers = BitConverter.ToInt32(payload, 0);
        string sql = Encoding.Unicode.GetString(payload, headers, payload.Length - headers);
        try
        {
            return Results(catalogs.Run(catalog, sql), 0xFD, false).ToArray();
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("SQL error: " + ex.Message + " in: " + sql);
            return Error_reply(ex.Message, 0xFD);
        }
    }

    /// <summary>sp_executesql (by id 10 or by name): statement, declarations, then the named values.</summary>
    private byte[] Rpc(byte[] payload)
    {
        try
        {
            TdsReader r = new TdsReader(payload, BitConverter.ToInt32(payload, 0));
            ushort name_length = r.U16();
            string procedure = name_length == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Text(name_length);
            // Any other procedure is refused with an error reply, whereas SQL Server would run it.
            if (!procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Only sp_executesql is supported, not " + procedure);
            r.U16(); // option flags
            List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
            while (!r.End)
            {
                string name = r.Text(r.U8());
                r.U8(); // status flags
                values.Add(new KeyValuePair<string, object>(name, r.Typed_value()));
            }
            string sql = (string)values[0].Value;
            TdsWriter w = Results(catalogs.Run(catalog, sql, values.Skip(2)), 0xFF, true);
            return w.U8(0x79).U32(0).Done(0xFE, DONE_FINAL, 0, 0).ToArray();
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine("RPC error: " + ex.Message);
            return Error_reply(ex.Message, 0xFE);
        }
    }

    /// <summary>COLMETADATA, ROWs and a DONE per result set; the more-bit on all but a batch's last DONE.</summary>
    private static TdsWriter Results(List<ResultSet> results, byte done_token, bool more_after_last)
    {
        TdsWriter w = new TdsWriter();
        for (int n = 0; n < results.Count; n++)
        {
            ResultSet result = results[n];
            ushort status = (ushort)(DONE_COUNT | (more_after_last || n + 1 < results.Count ? DONE_MORE : 0));
            if (result.Names.Count == 0)
            {
                w.Done(done_token, status, 0xC5, (ulong)Math.Max(0, result.Records_affected));
                continue;
            }
            char[] kinds = result.Declared_types.Select(Kind).ToArray();
            w.U8(0x81).U16((ushort)result.Names.Count);
            for (int i = 0; i < kinds.Length; i++)
            {
                w.U32(0).U16(0x0001);
                switch (kinds[i])
                {
                    case 'i': w.U8(0x26).U8(4); break;
                    case 'l': w.U8(0x26).U8(8); break;
                    case 'b': w.U8(0x68).U8(1); break;
                    default: w.U8(0xE7).U16(8000).Bytes(COLLATION); break;
                }
                w.B_varchar(result.Names[i]);
            }
            foreach (object[] row in result.Rows)
            {
                w.U8(0xD1);
                for (int i = 0; i < kinds.Length; i++)
                    w.Value(kinds[i], row[i]);
            }
            w.Done(done_token, status, 0xC1, (ulong)result.Rows.Count);
        }
        return results.Count == 0 && !more_after_last ? w.Done(done_token, DONE_FINAL, 0, 0) : w;
    }

    /// <summary>i = int, l = bigint, b = bit, s = text, from the declared type.</summary>
    private static char Kind(string declared)
    {
        if (declared.StartsWith("bit")) return 'b';
        if (declared.StartsWith("bigint")) return 'l';
        if (declared.Contains("int")) return 'i';
        return 's';
    }

    private static byte[] Error_reply(string message, byte done_token)
    {
        // Every error carries number 50000, state 1 and severity 16 whatever went wrong, unlike
        // SQL Server, which sends each error's own number, state and severity.
        return new TdsWriter().Error(50000, message, 16).Done(done_token, DONE_ERROR, 0, 0).ToArray();
    }
}

/// <summary>Little-endian TDS token writer.</summary>
public sealed class TdsWriter
{
    private readonly MemoryStream ms = new MemoryStream();

    public TdsWriter U8(byte v) { ms.WriteByte(v); return this; }
    public TdsWriter U16(ushort v) { return Bytes(BitConverter.GetBytes(v)); }
    public TdsWriter U16_be(ushort v) { return U8((byte)(v >> 8)).U8((byte)v); }
    public TdsWriter U32(uint v) { return Bytes(BitConverter.GetBytes(v)); }
    public TdsWriter Bytes(byte[] b) { ms.Write(b); return this; }
    public TdsWriter B_varchar(string s) { return U8((byte)s.Length).Bytes(Encoding.Unicode.GetBytes(s)); }
    public byte[] ToArray() => ms.ToArray();

    public TdsWriter Env_change(byte type, string new_value, string old_value)
    {
        return U8(0xE3).U16((ushort)(3 + 2 * (new_value.Length + old_value.Length))).U8(type).B_varchar(new_value).B_varchar(old_value);
    }

    public TdsWriter Done(byte token, ushort status, ushort command, ulong rows)
    {
        return U8(token).U16(status).U16(command).Bytes(BitConverter.GetBytes(rows));
    }

    public TdsWriter Error(int number, string message, byte severity)
    {
        if (message.Length > 4000) message = message.Substring(0, 4000);
        string server = "SQL stand-in";
        int length = 4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4;
        U8(0xAA).U16((ushort)length).U32((uint)number).U8(1).U8(severity);
        U16((ushort)message.Length).Bytes(Encoding.Unicode.GetBytes(message));
        return B_varchar(server).U8(0).U32(1);
    }

    /// <summary>One ROW value: INTN/BITN with a 1-byte length (0 = NULL), NVARCHAR with a 2-byte one (0xFFFF = NULL).</summary>
    public TdsWriter Value(char kind, object value)
    {
        bool is_null = value == null || value is DBNull;
        switch (kind)
        {
            case 'i': return is_null ? U8(0) : U8(4).U32((uint)Convert.ToInt32(value));
            case 'l': return is_null ? U8(0) : U8(8).Bytes(BitConverter.GetBytes(Convert.ToInt64(value)));
            case 'b': return is_null ? U8(0) : U8(1).U8((byte)(Convert.ToInt64(value) != 0 ? 1 : 0));
        }
        if (is_null)
            return U16(0xFFFF);
        string text = value is byte[] bytes ? Convert.ToHexString(bytes) : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        // Text past 4000 characters is cut off without an error, whereas SQL Server returns the
        // whole value under its declared column type.
        if (text.Length > 4000) text = text.Substring(0, 4000);
        return U16((ushort)(text.Length * 2)).Bytes(Encoding.Unicode.GetBytes(text));
    }
}

/// <summary>Reads the RPC parameter values SqlClient sends (int, bit, float, character and binary types).</summary>
public sealed class TdsReader
{
    private readonly byte[] data;
    private int position;

    public TdsReader(byte[] data, int position) { this.data = data; this.position = position; }

    public bool End => position >= data.Length;
    public byte U8() => data[position++];
    public ushort U16() { position += 2; return BitConverter.ToUInt16(data, position - 2); }
    public string Text(int chars) { position += chars * 2; return Encoding.Unicode.GetString(data, position - chars * 2, chars * 2); }
    private byte[] Take(int n) { position += n; return data[(position - n)..position]; }

    public object Typed_value()
    {
        byte type = U8();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: // INTN, BITN, FLTN
                {
                    U8(); // max length
                    byte length = U8();
                    if (length == 0) return null;
                    byte[] b = Take(length);
                    if (type == 0x68) return b[0] != 0;
                    if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
                    return length switch { 1 => b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // NVARCHAR, NCHAR, VARCHAR, CHAR, VARBINARY, BINARY
                {
                    ushort max = U16();
                    if (type != 0xA5 && type != 0xAD) Take(5); // collation
                    byte[] b = max == 0xFFFF ? Plp() : Short_value();
                    if (b == null) return null;
                    if (type == 0xA5 || type == 0xAD) return b;
                    return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                }
            default:
                throw new NotSupportedException("Unsupported parameter type 0x" + type.ToString("X2"));
        }
    }

    private byte[] Short_value()
    {
        ushort length = U16();
        return length == 0xFFFF ? null : Take(length);
    }

    /// <summary>Partially length-prefixed value: 8-byte total (all ones = NULL), then chunks up to a 0 length.</summary>
    private byte[] Plp()
    {
        if (BitConverter.ToUInt64(Take(8)) == ulong.MaxValue) return null;
        MemoryStream ms = new MemoryStream();
        for (int chunk = BitConverter.ToInt32(Take(4)); chunk > 0; chunk = BitConverter.ToInt32(Take(4)))
            ms.Write(Take(chunk));
        return ms.ToArray();
    }
}
