// Stand-in for the robot main board (a device), used by tests and tries.
// Here it plays the remote-access relay server: a tiny HTTP server (GET only, one request per
// connection) under .../RemoteRobotConnection.asmx/. Every answer is an XML <RemoteClient> with
// status, id, message and error_message:
//   CreateRemoteSession?sn=..&sessionid=..     status 2 (open), id = the session (a known
//                                              non-zero sessionid is kept, else a new one)
//   RemoteClientPushData?sessionid=..&message=<hex frame bytes>   status 1; frames go to the board
//   RemoteClientPullData?sessionid=..&message=  status 1, message = the board's replies since the
//                                              last pull, as uppercase hex without separators
//   DropRemoteSession?sessionid=..              status 1
// An unknown session id gets status -1. Other query parameters (such as a CRC) are ignored.
// Unsolicited board frames (debug strings) go to every open session.

using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;

namespace RobotStandIn;

sealed class Relay
{
    const int MaxPendingChars = 65536;

    sealed class Session
    {
        public readonly StringBuilder Pending = new();
    }

    readonly Board board;
    readonly Dictionary<int, Session> sessions = new();
    int nextId = 1;

    public Relay(Board board)
    {
        this.board = board;
        board.Output = Broadcast;
    }

    public void Run(string endpoint)
    {
        int colon = endpoint.LastIndexOf(':');
        var listener = new TcpListener(IPAddress.Parse(endpoint[..colon]), int.Parse(endpoint[(colon + 1)..]));
        listener.Start();
        while (true)
        {
            var client = listener.AcceptTcpClient();
            ThreadPool.QueueUserWorkItem(_ => Serve(client));
        }
    }

    void Broadcast(byte[] frame)
    {
        string hex = Board.Hex(frame, "");
        lock (sessions)
            foreach (var session in sessions.Values)
                if (session.Pending.Length + hex.Length <= MaxPendingChars)
                    session.Pending.Append(hex);
    }

    void Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                client.ReceiveTimeout = 5000;
                var stream = client.GetStream();
                string? target = ReadRequestTarget(stream);
                if (target == null)
                    return;
                int question = target.IndexOf('?');
                string path = question < 0 ? target : target[..question];
                var query = ParseQuery(question < 0 ? "" : target[(question + 1)..]);
                string command = path[(path.LastIndexOf('/') + 1)..];
                string? body = Answer(command, query);
                byte[] content = Encoding.UTF8.GetBytes(body ?? "not found");
                string head = body == null ? "HTTP/1.1 404 Not Found\r\nContent-Type: text/plain" : "HTTP/1.1 200 OK\r\nContent-Type: text/xml; charset=utf-8";
                byte[] header = Encoding.ASCII.GetBytes($"{head}\r\nContent-Length: {content.Length}\r\nConnection: close\r\n\r\n");
                stream.Write(header);
                stream.Write(content);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"http: {e.Message}");
            }
        }
    }

    /// <summary>Reads the request head and returns the target of "GET target HTTP/1.1".</summary>
    static string? ReadRequestTarget(NetworkStream stream)
    {
        var head = new List<byte>();
        int b;
        while (head.Count < 65536 && (b = stream.ReadByte()) >= 0)
        {
            head.Add((byte)b);
            int n = head.Count;
            if (n >= 4 && head[n - 4] == '\r' && head[n - 3] == '\n' && head[n - 2] == '\r' && head[n - 1] == '\n')
                break;
        }
        string line = Encoding.ASCII.GetString(head.ToArray()).Split("\r\n")[0];
        string[] parts = line.Split(' ');
        return parts.Length >= 2 ? parts[1] : null;
    }

    static Dictionary<string, string> ParseQuery(string query)
    {
        var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (string pair in query.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int equals = pair.IndexOf('=');
            string key = equals < 0 ? pair : pair[..equals];
            string value = equals < 0 ? "" : pair[(equals + 1)..];
            result[Uri.UnescapeDataString(key.Replace('+', ' '))] = Uri.UnescapeDataString(value.Replace('+', ' '));
        }
        return result;
    }

    string? Answer(string command, Dictionary<string, string> query)
    {
        query.TryGetValue("sessionid", out var idText);
        int.TryParse(idText, out int id);
        Session? session;
        lock (sessions)
            sessions.TryGetValue(id, out session);
        switch (command.ToLowerInvariant())
        {
            case "createremotesession":
                lock (sessions)
                {
                    if (session == null || id == 0)
                    {
                        id = nextId++;
                        sessions[id] = new Session();
                    }
                }
                return Xml(2, id, "");
            case "remoteclientpushdata":
                if (session == null)
                    return NotFound();
                // Each push carries whole frames.
                query.TryGetValue("message", out var message);
                foreach (var frame in new Framer().Push(ParseHex(message ?? "")))
                    board.Handle(frame);
                return Xml(1, id, "");
            case "remoteclientpulldata":
                if (session == null)
                    return NotFound();
                string pending;
                lock (sessions)
                {
                    pending = session.Pending.ToString();
                    session.Pending.Clear();
                }
                return Xml(1, id, pending);
            case "dropremotesession":
                if (session == null)
                    return NotFound();
                lock (sessions)
                    sessions.Remove(id);
                return Xml(1, id, "");
            default:
                return null;
        }
    }

    /// <summary>Hex pairs up to the first character that is not a hex digit.</summary>
    static byte[] ParseHex(string text)
    {
        var bytes = new List<byte>();
        for (int i = 0; i + 1 < text.Length && Uri.IsHexDigit(text[i]) && Uri.IsHexDigit(text[i + 1]); i += 2)
            bytes.Add(Convert.ToByte(text.Substring(i, 2), 16));
        return bytes.ToArray();
    }

    static string NotFound() => Xml(-1, 0, "", "Session not found");

    static string Xml(int status, int id, string message, string error = "") =>
        "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
        $"<RemoteClient><status>{status}</status><id>{id}</id><message>{SecurityElement.Escape(message)}</message>" +
        $"<error_message>{SecurityElement.Escape(error)}</error_message></RemoteClient>";
}
