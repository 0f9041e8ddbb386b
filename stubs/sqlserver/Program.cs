// Stand-in for the company SQL Server that the back end reads its reference tables from
// (System.Data.SqlClient, TDS 7.4 on port 1010). Each catalog is an SQLite database in memory,
// built at start from the schema (db/<catalog>.sql) and the sample rows
// (stubs/sqlserver/<catalog>.sql). The TDS side is in Tds.cs.
// Usage: SqlServer --db <db folder> --rows <stubs/sqlserver folder> [--port 1010]
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public static class Program
{
    public static int Main(string[] args)
    {
        string db_dir = null, rows_dir = null;
        int port = 1010;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--db": db_dir = args[i + 1]; break;
                case "--rows": rows_dir = args[i + 1]; break;
                case "--port": port = int.Parse(args[i + 1]); break;
                default: Console.Error.WriteLine("unknown argument " + args[i]); return 2;
            }
        }
        if (db_dir == null || rows_dir == null)
        {
            Console.Error.WriteLine("usage: SqlServer --db <db folder> --rows <rows folder> [--port 1010]");
            return 2;
        }

        Catalogs catalogs = Catalogs.Load(db_dir, rows_dir);
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SQL stand-in on 127.0.0.1:" + port + ", catalogs: " + string.Join(", ", catalogs.Names));
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new TdsSession(client, catalogs).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>One column set and its rows, as read from SQLite.</summary>
public sealed class ResultSet
{
    public List<string> Names = new List<string>();
    public List<string> Declared_types = new List<string>();
    public List<object[]> Rows = new List<object[]>();
    public int Records_affected;
}

/// <summary>The catalogs, one in-memory SQLite database each; one query at a time per catalog.</summary>
public sealed class Catalogs
{
    private readonly Dictionary<string, SqliteConnection> databases = new Dictionary<string, SqliteConnection>(StringComparer.OrdinalIgnoreCase);

    public IEnumerable<string> Names => databases.Keys;

    public bool Has(string catalog) => catalog != null && databases.ContainsKey(catalog);

    public static Catalogs Load(string db_dir, string rows_dir)
    {
        Catalogs catalogs = new Catalogs();
        foreach (string schema in Directory.GetFiles(db_dir, "*.sql").OrderBy(f => f))
        {
            string name = Path.GetFileNameWithoutExtension(schema);
            SqliteConnection connection = new SqliteConnection("Data Source=:memory:");
            connection.Open();
            Execute_script(connection, File.ReadAllText(schema));
            string rows = Path.Combine(rows_dir, name + ".sql");
            if (File.Exists(rows))
                Execute_script(connection, File.ReadAllText(rows));
            catalogs.databases[name] = connection;
        }
        return catalogs;
    }

    private static void Execute_script(SqliteConnection connection, string text)
    {
        using SqliteCommand command = connection.CreateCommand();
        command.CommandText = text;
        command.ExecuteNonQuery();
    }

    /// <summary>Runs T-SQL text (translated to SQLite) with named parameters; throws on any SQL error.</summary>
    public List<ResultSet> Run(string catalog, string sql, IEnumerable<KeyValuePair<string, object>> parameters = null)
    {
        if (!Has(catalog))
            throw new InvalidOperationException("No catalog is selected or catalog '" + catalog + "' does not exist.");
        SqliteConnection connection = databases[catalog];
        lock (connection)
        {
            using SqliteCommand command = connection.CreateCommand();
            command.CommandText = Translate(sql);
            foreach (KeyValuePair<string, object> parameter in parameters ?? Enumerable.Empty<KeyValuePair<string, object>>())
                command.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
            List<ResultSet> results = new List<ResultSet>();
            using SqliteDataReader reader = command.ExecuteReader();
            do
            {
                ResultSet result = new ResultSet();
                bool has_row = reader.Read();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    result.Names.Add(reader.GetName(i));
                    // The declared type ("int", "bit", "nvarchar"); for an expression column the
                    // storage class of the first value.
                    result.Declared_types.Add(Type_name(reader, i));
                }
                for (; has_row; has_row = reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    result.Rows.Add(row);
                }
                result.Records_affected = reader.RecordsAffected;
                results.Add(result);
            } while (reader.NextResult());
            return results;
        }
    }

    private static string Type_name(SqliteDataReader reader, int ordinal)
    {
        try { return reader.GetDataTypeName(ordinal).ToLowerInvariant(); }
        catch (InvalidOperationException) { return string.Empty; }
    }

    /// <summary>
    /// The minimal T-SQL to SQLite translation: drops catalog and dbo prefixes
    /// ([SW_X].[dbo].[T], SW_X.dbo.T, [dbo].T → T), turns a leading SELECT TOP n … into … LIMIT n
    /// and N'text' literals into 'text'.
    /// </summary>
    public string Translate(string sql)
    {
        string text = Regex.Replace(sql, @"(\[dbo\]|\bdbo)\s*\.\s*", "", RegexOptions.IgnoreCase);
        foreach (string name in databases.Keys)
            text = Regex.Replace(text, @"(\[" + Regex.Escape(name) + @"\]|\b" + Regex.Escape(name) + @")\s*\.\s*(?=[\[\w])", "", RegexOptions.IgnoreCase);
        text = Regex.Replace(text, @"(?<![\w'])N'", "'");
        Match top = Regex.Match(text, @"^\s*SELECT\s+TOP\s*\(?\s*(\d+)\s*\)?\s+", RegexOptions.IgnoreCase);
        if (top.Success)
            text = "SELECT " + text.Substring(top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[1].Value;
        return text;
    }
}
