// Stand-in for the robot main board (a device), used by tests and tries.
// Usage:
//   Robot --family RS|RC --port <pty path> [--log <file>]     the board end of a serial line
//   Robot --family RS|RC --http <ip:port> [--log <file>]      the remote-access relay (HTTP)
// --log appends every frame the board receives as one line of uppercase hex bytes separated by
// spaces (also frames with a bad checksum, which get no reply).

using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace RobotStandIn;

static class Program
{
    static int Main(string[] args)
    {
        var options = new Dictionary<string, string>();
        for (int i = 0; i + 1 < args.Length; i += 2)
            options[args[i]] = args[i + 1];
        var family = options.TryGetValue("--family", out var name) ? Family.Parse(name) : null;
        options.TryGetValue("--port", out var port);
        options.TryGetValue("--http", out var http);
        options.TryGetValue("--log", out var log);
        if (family == null || (port == null) == (http == null) || args.Length % 2 != 0)
        {
            Console.Error.WriteLine("usage: Robot --family RS|RC (--port <path> | --http <ip:port>) [--log <file>]");
            return 2;
        }
        // A pty hang-up must not end the board.
        using var hangup = PosixSignalRegistration.Create(PosixSignal.SIGHUP, context => context.Cancel = true);
        var board = new Board(family, log);
        if (port != null)
            RunSerial(board, port);
        else
            new Relay(board).Run(http!);
        return 0;
    }

    /// <summary>Reads frames from the pty and writes replies to it; reopens it after any error.</summary>
    static void RunSerial(Board board, string path)
    {
        var outgoing = new BlockingCollection<byte[]>(64);
        board.Output = frame => outgoing.TryAdd(frame); // dropped when nobody reads the line
        new Thread(() => WriteLoop(path, outgoing)) { IsBackground = true, Name = "writer" }.Start();
        var framer = new Framer();
        var buffer = new byte[512];
        string lastError = "";
        while (true)
        {
            try
            {
                using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 0);
                lastError = "";
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    foreach (var frame in framer.Push(buffer.AsSpan(0, count)))
                        board.Handle(frame);
            }
            catch (Exception e) when (e.Message != lastError)
            {
                lastError = e.Message;
                Console.Error.WriteLine($"read {path}: {e.Message}");
            }
            catch (Exception)
            {
            }
            Thread.Sleep(200);
        }
    }

    static void WriteLoop(string path, BlockingCollection<byte[]> outgoing)
    {
        FileStream? stream = null;
        foreach (var frame in outgoing.GetConsumingEnumerable())
        {
            // A stream left from before a hang-up fails once; then the line is opened anew.
            for (int attempt = 0; attempt < 2; attempt++)
            {
                try
                {
                    stream ??= new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 0);
                    stream.Write(frame, 0, frame.Length);
                    stream.Flush();
                    break;
                }
                catch (Exception e)
                {
                    if (attempt > 0)
                        Console.Error.WriteLine($"write {path}: {e.Message}");
                    stream?.Dispose();
                    stream = null;
                }
            }
        }
    }
}
