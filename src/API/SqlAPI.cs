/*
 * Runs database work for the server through a single class that opens a short-lived connection for
 * each operation. The connection goes either through the Jet OLE DB provider against a file
 * (WINDOWS_AUTHENTICATION) or through SqlClient against a SQL Server instance
 * (SQL_AUTHENTICATION), chosen once in the constructor. Callers set the write-only Database_*
 * properties first. Most public methods then call Connect, which builds fresh command, adapter and
 * connection objects in the holder for that type; they fill a command, execute it or Fill from it,
 * dispose the command and adapter, and end with Disconnect. The two database-listing methods
 * instead open their own SqlConnection without a catalog, whatever the type. Statements are built
 * by concatenating the caller's names and values, so bracketing and quoting are the caller's job,
 * and one instance must run one operation at a time because the holders are shared fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;


namespace Server.API {
    public class SqlAPI {
        /// <summary>
        /// Chooses the driver, not only the login: WINDOWS_AUTHENTICATION makes Connect open a Jet
        /// OLE DB connection to the file named by Database_path, while SQL_AUTHENTICATION opens a
        /// SqlConnection using the catalog, user and password settings.
        /// </summary>
        public enum ConnectionType {
            WINDOWS_AUTHENTICATION,
            SQL_AUTHENTICATION,
        }

        /// <summary>
        /// Holds the OLE DB objects of the current operation. Connect replaces all four on each
        /// call, the operation methods dispose the commands and the adapter, and Disconnect closes
        /// and disposes the connection.
        /// </summary>
        public class OleDbParams {
            public OleDbCommand Select_command;
            public OleDbDataAdapter Data_adapter;
            public OleDbCommand Update_command;
            public OleDbConnection Connection;
        }

        /// <summary>
        /// SqlClient counterpart of OleDbParams. The database-listing methods also reuse it,
        /// replacing Connection, Select_command and Data_adapter themselves instead of going
        /// through Connect.
        /// </summary>
        public class SqlParams {
            public SqlCommand Select_command;
            public SqlDataAdapter Data_adapter;
            public SqlCommand Update_command;
            public SqlConnection Connection;
        }

        public const string SQL_SERVER_ADDRESS_DNS = "db-server.example\\DMZ-SQL,1010";
        public const string SQL_SERVER_CLIENT_USERNAME = "db_client";
        public const string SQL_SERVER_CLIENT_PASSWORD = "<SQL_PASSWORD>";

        public const string SQL_SERVER_QLIKVIEW_DATABASE = "SW_Qlikview";
        public const string SQL_SERVER_PRODUCT_LINE_DATABASE = "SW_PRODUCT_LINE";
        public const string SQL_SERVER_DATA_GENERAL_DATABASE = "SW_DATA_GENERAL";
        public const string SQL_SERVER_ROBOT_OPERATION_DATA_DATABASE = "SW_ROBOT_OPERATION_DATA";
        public const string SQL_SERVER_SMART_BITS = "SW_ROBOT_BIT_TESTS";
        public const string SQL_SERVER_ROBOTOOLS = "SW_ROBOTOOLS";

        /// <summary>
        /// Table names that contain spaces keep their square brackets, so they can be concatenated
        /// straight into the SQL built by the methods below.
        /// </summary>
        public const string SQL_SERVER_TABLE_NAME_REPORTS = "Reports";
        public const string SQL_SERVER_TABLE_NAME_MODEL = "Model";
        public const string SQL_SERVER_TABLE_NAME_SOFTWARE_VERSIONS = "[Software Versions]";
        public const string SQL_SERVER_TABLE_NAME_TEXT_MESSAGES = "[Text Messages]";
        public const string SQL_SERVER_TABLE_NAME_BIT_FAILURES = "[BIT Failures]";
        public const string SQL_SERVER_TABLE_NAME_STOP_REASON = "[Stop Reasons]";
        public const string SQL_SERVER_TABLE_NAME_OPERATION_DATA_RC = "[OperationData_RC]";
        public const string SQL_SERVER_TABLE_NAME_OPERATION_DATA_RS = "[OperationData_RS]";
        public const string SQL_SERVER_TABLE_NAME_OPERATION_DATA_RX = "[OperationData_RX]";
        public const string SQL_SERVER_TABLE_NAME_OPERATION_STOP_STATES = "[Operation Stop States]";
        public const string SQL_SERVER_TABLE_NAME_TEST_INPUT_PARAM = "[Test Input Param]";
        public const string SQL_SERVER_TABLE_NAME_TEST_OUTPUT_PARAM = "[Test Output Param]";
        public const string SQL_SERVER_TABLE_NAME_OUTPUT_PARAM_NAME = "[Output Param Name]";
        public const string SQL_SERVER_TABLE_NAME_TEST_ERROR_MESSAGES = "[Tests Error Messages]";
        public const string SQL_SERVER_TABLE_NAME_TEST_COMMANDS = "[Test Commands]";
        public const string SQL_SERVER_TABLE_NAME_TEST_TYPES = "[Test Types]";
        public const string SQL_SERVER_TABLE_NAME_TEST_RESULTS = "[Test Results]";
        public const string SQL_SERVER_TABLE_NAME_DEBUG_PARAMETERS = "[Debug Parameters]";
        /// <summary>
        /// Column names are bracketed for the same reason; Get_value strips the brackets again
        /// before it reads the result column by name.
        /// </summary>
        public const string SQL_SERVER_COLUMN_NAME_ROBOT_SERIAL_NUMBER = "[Robot Serial Number]";
        public const string SQL_SERVER_COLUMN_NAME_REPORT_ID = "[Report ID]";
        public const string SQL_SERVER_COLUMN_NAME_OPERATION_ID = "[Operation ID]";
        public const string SQL_SERVER_COLUMN_NAME_CALLER_ID = "[Caller ID]";
        public const string SQL_SERVER_COLUMN_NAME_OPERATION_DATE = "[Operation Date]";
        public const string SQL_SERVER_COLUMN_NAME_ACTIVE_ZONE = "[Active Zone]";
        public const string SQL_SERVER_COLUMN_NAME_OPERATION_START_FROM_BASE = "[Operation Start From Base]";
        public const string SQL_SERVER_COLUMN_NAME_OPERATION_START_AUTOMATIC = "[Operation Start Automatic]";
        /// <summary>
        /// The two spaces after the closing bracket go into any SQL built with this name, but
        /// Get_value cuts the name at the first ']', so "[Operation Start Time]  " is read back as
        /// the column "Operation Start Time".
        /// </summary>
        public const string SQL_SERVER_COLUMN_NAME_OPERATION_START_TIME = "[Operation Start Time]  ";
        public const string SQL_SERVER_COLUMN_NAME_EDGE_MOW_START_TIME = "[Edge Mow Time]";
        public const string SQL_SERVER_COLUMN_NAME_OPERATION_MOW_START_TIME = "[Operation Mow Start Time]";
        public const string SQL_SERVER_COLUMN_NAME_SCAN_TIME = "[Scan Time]";
        public const string SQL_SERVER_COLUMN_NAME_OPERATION_GO_TO_BASE_REASON = "[Operation GoTo Base Reason]";
        public const string SQL_SERVER_COLUMN_NAME_BASE_SEARCH_START_TIME = "[Base Search Start Time]";
        public const string SQL_SERVER_COLUMN_NAME_EDGE_NEAR_WIRE_TRACK = "[Edge Near Wire Track]";
        public const string SQL_SERVER_COLUMN_NAME_OPERATION_STOP_TIME = "[Operation Stop Time]";
        public const string SQL_SERVER_COLUMN_NAME_OPERATION_STOP_REASON = "[Operation Stop Reason]";
        public const string SQL_SERVER_COLUMN_NAME_OPERATION_STOP_STATE = "[Operation Stop State]";
        public const string SQL_SERVER_COLUMN_NAME_MOW_CURRENT = "[Mow Current]";
        public const string SQL_SERVER_COLUMN_NAME_MOW_LEFT_CURRENT = "[Mow Left Current]";
        public const string SQL_SERVER_COLUMN_NAME_MOW_RIGHT_CURRENT = "[Mow Right Current]";
        public const string SQL_SERVER_COLUMN_NAME_MOW_OVERCURRENT_EVENTS = "[Mow Overcurrent Events]";
        public const string SQL_SERVER_COLUMN_NAME_MOW_OVERHEAT_EVENTS = "[Mow Overheat Events]";
        public const string SQL_SERVER_COLUMN_NAME_MOW_TEMPERATURE = "[Mow Temperature]";
        public const string SQL_SERVER_COLUMN_NAME_MOW_LEFT_TEMPERATURE = "[Mow Left Temperature]";
        public const string SQL_SERVER_COLUMN_NAME_MOW_RIGHT_TEMPERATURE = "[Mow Right Temperature]";
        public const string SQL_SERVER_COLUMN_NAME_PROGRAM_TURBO_MOW_ENABLE = "[Program Turbo Mow Enable]";
        public const string SQL_SERVER_COLUMN_NAME_DRIVE_LEFT_CURRENT = "[Drive Left Current]";
        public const string SQL_SERVER_COLUMN_NAME_DRIVE_RIGHT_CURRENT = "[Drive Right Current]";
        public const string SQL_SERVER_COLUMN_NAME_DRIVE_OVERCURRENT_EVENTS = "[Drive Overcurrent Events]";
        public const string SQL_SERVER_COLUMN_NAME_DRIVE_OVERHEAT_EVENTS = "[Drive Overheat Events]";
        public const string SQL_SERVER_COLUMN_NAME_FRONT_WHEEL_DROPOFF_EVENTS = "[Front Wheel Dropoff Events]";
        public const string SQL_SERVER_COLUMN_NAME_FRONT_WHEEL_SLIPPAGE_EVENTS = "[Front Wheel Slippage Events]";
        public const string SQL_SERVER_COLUMN_NAME_BUMPER_FRONT_EVENTS = "[Bumper Front Events]";
        public const string SQL_SERVER_COLUMN_NAME_USER_MESSAGE = "[user message]";
        public const string SQL_SERVER_COLUMN_NAME_PRODUCT_FAMILY_TYPE = "[product family type]";
        public const string SQL_SERVER_COLUMN_NAME_STOP_REASON_ID = "[stop reason id]";
        public const string SQL_SERVER_COLUMN_NAME_OPERATION_STATUS_ID = "[operation status id]";
        public const string SQL_SERVER_COLUMN_NAME_OPERATION_STOP_STATE_DEASCRIPTION = "[operation stop state description]";
        public const string SQL_SERVER_COLUMN_NAME_OPERATION_STOP_STATE_ID = "[operation stop state id]";
        public const string SQL_SERVER_COLUMN_NAME_EMAIL_RECEIVE_DATE = "[Email Receive Date]";

        /// <summary>
        /// Literal cell texts. Update_cell_value and Add_row insert values unquoted, so a caller
        /// storing one of these as text must add the quotes, e.g. "'" + SQL_SERVER_CELL_VALUE_YES +
        /// "'".
        /// </summary>
        public const string SQL_SERVER_CELL_VALUE_NOT_AVAILABLE = "N/A";
        public const string SQL_SERVER_CELL_VALUE_YES = "Yes";
        public const string SQL_SERVER_CELL_VALUE_NO = "No";
        public const string SQL_SERVER_CELL_VALUE_1 = "1";
        public const string SQL_SERVER_CELL_VALUE_2 = "2";

        /// <summary>
        /// Both holders are created in the constructor, so Connect only has to fill their members
        /// and the non-null holder never needs checking.
        /// </summary>
        private OleDbParams ole_db_params;
        private SqlParams   sql_params;
        /// <summary>
        /// Fixed for the lifetime of the instance; every switch in the class branches on it.
        /// </summary>
        private ConnectionType connection_type;
        /// <summary>
        /// Used as Data Source by both drivers: a file path for Jet and a server name for
        /// SqlClient. The user, password and catalog fields below are read only by the SqlClient
        /// connection strings.
        /// </summary>
        private string database_path;
        private string database_username;
        private string database_password;
        private String database_initial_catalog;



        /// <summary>
        /// The setters have no getters; the values are read only when a connection string is built,
        /// so a change takes effect at the next Connect or database-listing call.
        /// </summary>
        public string Database_path {
            set { database_path = value; }
        }

        public string Database_username {
            set { database_username = value; }
        }

        public string Database_password {
            set { database_password = value; }
        }

        public string Database_initial_catalog {
            set { database_initial_catalog = value; }
        }





        /// <summary>
        /// Defaults to the Jet OLE DB branch. No connection is made until an operation calls
        /// Connect.
        /// </summary>
        public SqlAPI(){
            connection_type = ConnectionType.WINDOWS_AUTHENTICATION;

            ole_db_params = new OleDbParams();
            sql_params = new SqlParams();

        }

        public SqlAPI(ConnectionType conn_type) {
            connection_type = conn_type;

            ole_db_params = new OleDbParams();
            sql_params = new SqlParams();
        }

        /// <summary>
        /// Connect to DB
        /// </summary>
        public bool Connect() {
            // Each call creates new command, adapter and connection objects for the selected
            // driver and drops the references to those from the previous call. Every operation
            // therefore starts with empty parameter collections and a new connection. A failed
            // Open is passed to Manager.Catch_exception and reported as false instead of being
            // thrown.
            switch (connection_type) {
                case ConnectionType.WINDOWS_AUTHENTICATION:
                    ole_db_params.Update_command = new OleDbCommand();
                    ole_db_params.Data_adapter = new OleDbDataAdapter();
                    ole_db_params.Select_command = new OleDbCommand();
                    ole_db_params.Connection = new OleDbConnection();
                    // Jet connection string with database_path as the file Data Source, User ID
                    // Admin and empty passwords; the other entries are fixed provider options.
                    ole_db_params.Connection.ConnectionString =
                        @"Provider=Microsoft.Jet.OLEDB.4.0;Password="""";User ID=Admin;Data Source=" +
                        database_path +
                        @";Mode=Share Deny None;Extended Properties="""";Jet OLEDB:System database="""";Jet OLEDB:Registry Path="""";Jet OLEDB:Database Password="""";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password="""";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
                    try {
                        ole_db_params.Connection.Open();
                    } catch (Exception e) {
                        // needed to handle timeout as exception
                        Manager.Catch_exception(e, "Connect");
                        return false;
                    }
                    return true;

                case ConnectionType.SQL_AUTHENTICATION:
                    sql_params.Update_command   = new SqlCommand();
                    sql_params.Data_adapter     = new SqlDataAdapter();
                    sql_params.Select_command   = new SqlCommand();
                    sql_params.Connection       = new SqlConnection();
                    // The four settings are inserted exactly as they were set through the
                    // Database_* properties. The catalog given here is the database in which later
                    // unqualified table names are resolved.
                    sql_params.Connection.ConnectionString =
                        "Initial Catalog= " + database_initial_catalog  +";Password=" + database_password + ";User ID=" + database_username + ";Data Source=" + database_path + ";";
                    try {
                        sql_params.Connection.Open();
                        
                    } catch (Exception e) {
                        // needed to handle timeout as exception
                        Manager.Catch_exception(e, "Connect");
                        return false;
                    }
                    return true;
            }

            // Reached only when connection_type holds a value outside the two enum members.
            return false;
        }


        /// <summary>
        /// Disconnect from DB
        /// </summary>
        private void Disconnect() {
            // Closes and disposes the connection for the current type. Any exception here goes to
            // Manager.Catch_exception and is not rethrown by this method. That includes a null
            // Connection when a Jet-type instance never ran Connect, for example after a
            // database-listing call.
            try {
                switch (connection_type) {
                    case ConnectionType.WINDOWS_AUTHENTICATION:
                        ole_db_params.Connection.Close();
                        ole_db_params.Connection.Dispose();
                        break;

                    case ConnectionType.SQL_AUTHENTICATION:
                        sql_params.Connection.Close();
                        sql_params.Connection.Dispose();
                        break;
                }
            } catch (Exception e) {
                Manager.Catch_exception(e, "Disconnect");
            }
        }


        /// <summary>
        /// Update cell value by key
        /// </summary>
        public void Update_cell_value(string table_name, string column_name, string cell_value, string column_id_name, string row_id) {
            // Builds "UPDATE table SET column=value WHERE id=row" with every part inserted
            // verbatim. For example, ("Reports", "[Active Zone]", "'2'", "[Report ID]", "17") runs
            // "UPDATE Reports SET [Active Zone]='2' WHERE [Report ID]=17 ;  ". A text cell_value
            // or row_id must carry its own quotes, and every row matching row_id is changed.
            Connect();
            switch (connection_type) {
                case ConnectionType.WINDOWS_AUTHENTICATION:
                    ole_db_params.Update_command.Connection = ole_db_params.Connection;
                    ole_db_params.Update_command.CommandText =
                        @"UPDATE " + table_name + " SET " + column_name + "=" + cell_value + " WHERE " + column_id_name + "=" + row_id + " ;  ";
                    // The adapter only holds the command here. ExecuteNonQuery is called on the
                    // command directly, so no DataTable is involved and the affected-row count is
                    // discarded.
                    ole_db_params.Data_adapter.UpdateCommand = ole_db_params.Update_command;
                    ole_db_params.Data_adapter.UpdateCommand.ExecuteNonQuery();
                    // Command and adapter are disposed here; the connection stays open until
                    // Disconnect runs after the switch.
                    ole_db_params.Update_command.Dispose();
                    ole_db_params.Data_adapter.Dispose();
                    break;

                case ConnectionType.SQL_AUTHENTICATION:
                    sql_params.Update_command.Connection = sql_params.Connection;
                    sql_params.Update_command.CommandText =
                        @"UPDATE " + table_name + " SET " + column_name + "=" + cell_value + " WHERE " + column_id_name + "=" + row_id + " ;  ";
                    sql_params.Data_adapter.UpdateCommand = sql_params.Update_command;
                    sql_params.Data_adapter.UpdateCommand.ExecuteNonQuery();
                    sql_params.Update_command.Dispose();
                    sql_params.Data_adapter.Dispose();
                    break;
            }
            Disconnect();
        }


        /// <summary>
        /// Update row by key
        /// </summary>
        public void Update_row(string table_name, string[] columns_names, string[] cells_values, string column_id_name, string row_id) {
            // Pairs columns_names[i] with cells_values[i] into "name = value," fragments.
            // cells_values needs at least as many entries as columns_names; any extra values are
            // ignored. Example: ["[Mow Current]", "[Scan Time]"] with ["3", "'00:10'"] builds
            // "[Mow Current] = 3,[Scan Time] = '00:10',".
            var updated_row = string.Empty;
            uint indexer = 0;

            foreach (string name in columns_names) {
                updated_row += name + " " + "=" + " " + cells_values[indexer] + ",";
                indexer++;
            }

            // Drops the trailing comma, leaving "[Mow Current] = 3,[Scan Time] = '00:10'". With an
            // empty columns_names the string is empty, and Remove(-1) throws
            // ArgumentOutOfRangeException before any connection is opened.
            updated_row = updated_row.Remove(updated_row.Length - 1);

            // Runs the same statement shape as Update_cell_value, with the joined pairs after SET.
            Connect();
            switch (connection_type) {
                case ConnectionType.WINDOWS_AUTHENTICATION:
                    ole_db_params.Update_command.Connection = ole_db_params.Connection;
                    ole_db_params.Update_command.CommandText =
                        @"UPDATE " + table_name + " SET " + updated_row + " WHERE " + column_id_name + "=" + row_id + " ;  ";
                    ole_db_params.Data_adapter.UpdateCommand = ole_db_params.Update_command;
                    ole_db_params.Data_adapter.UpdateCommand.ExecuteNonQuery();
                    ole_db_params.Update_command.Dispose();
                    ole_db_params.Data_adapter.Dispose();
                    break;

                case ConnectionType.SQL_AUTHENTICATION:
                    sql_params.Update_command.Connection = sql_params.Connection;
                    sql_params.Update_command.CommandText =
                        @"UPDATE " + table_name + " SET " + updated_row + " WHERE " + column_id_name + "=" + row_id + " ;  ";
                    sql_params.Data_adapter.UpdateCommand = sql_params.Update_command;
                    sql_params.Data_adapter.UpdateCommand.ExecuteNonQuery();
                    sql_params.Update_command.Dispose();
                    sql_params.Data_adapter.Dispose();
                    break;
            }
            Disconnect();
        }

        /// <summary>
        /// Remove a given row
        /// </summary>
        public void Remove(string table_name, string column_id_name, string row_id) {
            // Deletes every row whose id column equals row_id, not just one. For example,
            // ("Reports", "[Report ID]", "17") runs "DELETE FROM Reports  WHERE [Report ID] = 17".
            // A text row_id must include its quotes.
            Connect();
            switch (connection_type) {
                case ConnectionType.WINDOWS_AUTHENTICATION:
                    ole_db_params.Update_command.Connection = ole_db_params.Connection;
                    ole_db_params.Update_command.CommandText = @"DELETE FROM " + table_name + "  WHERE " + column_id_name + " = " + row_id;
                    ole_db_params.Data_adapter.UpdateCommand = ole_db_params.Update_command;
                    ole_db_params.Data_adapter.UpdateCommand.ExecuteNonQuery();
                    ole_db_params.Update_command.Dispose();
                    ole_db_params.Data_adapter.Dispose();
                    break;

                case ConnectionType.SQL_AUTHENTICATION:
                    sql_params.Update_command.Connection = sql_params.Connection;
                    sql_params.Update_command.CommandText = @"DELETE FROM " + table_name + "  WHERE " + column_id_name + " = " + row_id;
                    sql_params.Data_adapter.UpdateCommand = sql_params.Update_command;
                    sql_params.Data_adapter.UpdateCommand.ExecuteNonQuery();
                    sql_params.Update_command.Dispose();
                    sql_params.Data_adapter.Dispose();
                    break;
            }
            Disconnect();
        }


        /// <summary>
        /// Add row
        /// </summary>
        public void Add_row(string table_name, string[] columns, string[] values) {
            var insert_columns = string.Empty;
            var insert_values = string.Empty;

            Connect();

            // Columns and values are joined in separate loops and matched only by position, so the
            // INSERT fails if their counts differ. Example: ["[Report ID]", "[user message]"] with
            // ["5", "'ok'"] into Reports gives "INSERT INTO Reports ([Report ID],[user message])
            // VALUES(5,'ok')".
            foreach (string name in columns) {
                insert_columns += name + ",";
            }
            foreach (string value in values) {
                insert_values += value + ",";
            }
            // Trims the trailing commas. An empty columns or values array makes Remove(-1) throw
            // ArgumentOutOfRangeException.
            insert_columns = insert_columns.Remove(insert_columns.Length - 1);
            insert_values = insert_values.Remove(insert_values.Length - 1);
            switch (connection_type) {
                case ConnectionType.WINDOWS_AUTHENTICATION:
                    ole_db_params.Update_command.Connection = ole_db_params.Connection;
                    ole_db_params.Update_command.CommandText = @"INSERT INTO " + table_name + " (" + insert_columns + ") VALUES(" + insert_values + ")";
                    ole_db_params.Data_adapter.UpdateCommand = ole_db_params.Update_command;
                    ole_db_params.Data_adapter.UpdateCommand.ExecuteNonQuery();
                    ole_db_params.Update_command.Dispose();
                    ole_db_params.Data_adapter.Dispose();
                    break;

                case ConnectionType.SQL_AUTHENTICATION:
                    sql_params.Update_command.Connection = sql_params.Connection;
                    sql_params.Update_command.CommandText = @"INSERT INTO " + table_name + " (" + insert_columns + ") VALUES(" + insert_values + ")";
                    sql_params.Data_adapter.UpdateCommand = sql_params.Update_command;
                    sql_params.Data_adapter.UpdateCommand.ExecuteNonQuery();
                    sql_params.Update_command.Dispose();
                    sql_params.Data_adapter.Dispose();
                    break;
            }

            Disconnect();
        }


        /// <summary>
        /// Get value by key
        /// </summary>
        public string Get_value(string table_name, string column_id_name, string row_id, string column_requested) {
            // Reads one column of the first matching row. The SQL uses column_requested as given,
            // brackets included, and the result is then read by the plain column name.
            Connect();
            var ds = new DataSet();
            var dt = new DataTable();
            switch (connection_type) {
                case ConnectionType.WINDOWS_AUTHENTICATION:
                    ole_db_params.Select_command.Connection =   ole_db_params.Connection;
                    // Text ids in row_id need their quotes, as in the update methods.
                    ole_db_params.Select_command.CommandText =  "SELECT " + column_requested + " FROM " + table_name + " WHERE " + column_id_name + " = " + row_id;
                    ole_db_params.Data_adapter.SelectCommand =  ole_db_params.Select_command;
                    ds.BeginInit();

                    ole_db_params.Data_adapter.Fill(ds);
                    dt = ds.Tables[0];
                    // DataTable columns are named without brackets, so "[Report ID]" is cut to
                    // "Report ID": the first character is removed, then everything from the first
                    // ']' onward. A bracketed name with no ']' makes IndexOf return -1 and Remove
                    // throw. An unbracketed name is used unchanged.
                    if (column_requested != string.Empty && column_requested.ToCharArray()[0] == '[') {
                        column_requested = column_requested.Remove(0, 1);
                        column_requested = column_requested.Remove(column_requested.IndexOf("]"));
                    }
                    // cleanup:
                    ole_db_params.Select_command.Dispose();
                    ole_db_params.Data_adapter.Dispose();
                    break;

                case ConnectionType.SQL_AUTHENTICATION:

                    sql_params.Select_command.Connection =  sql_params.Connection;
                    sql_params.Select_command.CommandText = "SELECT " + column_requested + " FROM " + table_name + " WHERE " + column_id_name + " = " + row_id;
                    sql_params.Data_adapter.SelectCommand = sql_params.Select_command;
                    ds.BeginInit();

                    sql_params.Data_adapter.Fill(ds);
                    dt = ds.Tables[0];
                    if (column_requested != string.Empty && column_requested.ToCharArray()[0] == '[') {
                        column_requested = column_requested.Remove(0, 1);
                        column_requested = column_requested.Remove(column_requested.IndexOf("]"));
                    }
                    // cleanup:
                    sql_params.Select_command.Dispose();
                    sql_params.Data_adapter.Dispose();
                    break;
            }

            Disconnect();
            // Returns "" both when no row matches and when the first row's value is NULL, so
            // callers cannot tell these apart. When several rows match, only the first is read.
            if (dt.Rows.Count == 0 || dt.Rows[0][column_requested] == DBNull.Value) return "";
            return dt.Rows[0][column_requested].ToString();
        }


        /// <summary>
        /// Get last row identity
        /// </summary>
        public string Get_identity(string table_name, string column_id_name) {

            // Returns the highest value in column_id_name as text, by sorting descending and
            // taking one row; ids 3, 9 and 5 yield "9". That is the largest key, which is the
            // latest insert only where keys grow with each insert.
            Connect();
            var ds = new DataSet();
            var dt = new DataTable();
            switch (connection_type) {
                case ConnectionType.WINDOWS_AUTHENTICATION:
                    ole_db_params.Select_command.Connection = ole_db_params.Connection;
                    // TOP 1 with ORDER BY ... DESC is accepted by both Jet and SQL Server, so both
                    // branches send the same text.
                    ole_db_params.Select_command.CommandText = "SELECT TOP 1 " + column_id_name + " FROM " + table_name + " ORDER BY " + column_id_name + " DESC";
                    ole_db_params.Data_adapter.SelectCommand = ole_db_params.Select_command;
                    ds.BeginInit();


                    ole_db_params.Data_adapter.Fill(ds);
                    dt = ds.Tables[0];

                    // cleanup:
                    ole_db_params.Select_command.Dispose();
                    ole_db_params.Data_adapter.Dispose();
                    ds.Dispose();
                    break;

                case ConnectionType.SQL_AUTHENTICATION:
                    sql_params.Select_command.Connection = sql_params.Connection;
                    sql_params.Select_command.CommandText = "SELECT TOP 1 " + column_id_name + " FROM " + table_name + " ORDER BY " + column_id_name + " DESC";
                    sql_params.Data_adapter.SelectCommand = sql_params.Select_command;
                    ds.BeginInit();
                     
                        sql_params.Data_adapter.Fill(ds);
                        dt = ds.Tables[0];

                        // cleanup:
                        sql_params.Select_command.Dispose();
                        sql_params.Data_adapter.Dispose();
                        ds.Dispose();
                        break;
            }
            Disconnect();
            // An empty table returns no rows, so Rows[0] throws IndexOutOfRangeException instead
            // of returning "".
            return dt.Rows[0].ItemArray[0].ToString();

        }

        /// <summary>
        /// Get all available databases
        /// </summary>
        public string[] Get_all_databases_names() {
            // create local members and connect to sql server
            sql_params.Connection = new SqlConnection();
            // The connection string has no Initial Catalog, yet sys.databases lists every database
            // on the server. This runs on SqlClient even for a WINDOWS_AUTHENTICATION instance,
            // reusing database_path as the server name.
            sql_params.Connection.ConnectionString = "Password=" + database_password + ";User ID=" + database_username + ";Data Source=" + database_path + ";";

            try {
                sql_params.Connection.Open();
            } catch (Exception e) { // needed to handle timeout as exception
                Manager.Catch_exception(e, "Get_all_databases_names");
                // A failed open returns null, not an empty array, so callers must check for it.
                return null;
            }

            sql_params.Select_command = new SqlCommand();
            sql_params.Data_adapter = new SqlDataAdapter();
            sql_params.Select_command.Connection = sql_params.Connection;
            // Excludes SQL Server's four system databases by name.
            sql_params.Select_command.CommandText = "SELECT * FROM sys.databases WHERE name NOT IN ('master', 'tempdb', 'model', 'msdb')";
            sql_params.Data_adapter.SelectCommand = sql_params.Select_command;
            var dataset = new DataSet();
            dataset.BeginInit();
            var dt = new DataTable { Locale = CultureInfo.InvariantCulture };
            // Fills the DataTable directly, not the DataSet created above. Column 0 of
            // sys.databases is name, which the loop collects row by row.
            sql_params.Data_adapter.Fill(dt);
            var row_values_list = new List<object>();
            var rows = dt.Rows;
            var indexer = 0;
            foreach (DataRow row in rows) {
                row_values_list.Add(rows[indexer][0]);
                indexer++;
            }
            // Each name becomes a string. The order is whatever the server returns, because the
            // query has no ORDER BY.
            var row_values_arr = row_values_list.ConvertAll(value => value.ToString()).ToArray();
            sql_params.Select_command.Dispose();
            sql_params.Data_adapter.Dispose();

            // The connection above is a SQL one whatever type this instance has, and Disconnect
            // closes the one of its type.
            sql_params.Connection.Close();
            Disconnect();

            return row_values_arr;
        }


        /// <summary>
        /// Get DB table as dataset
        /// </summary>
        public DataTable Get_table(string table_name, List<string> sort_by_columns_name = null) {
            // Unlike the other connecting methods, this one checks Connect's result, so a failed
            // open returns the empty DataTable at the end instead of reaching Fill.
            if (Connect()) {
                var dataset = new DataSet();
                var datatable = new DataTable();

                switch (connection_type) {
                    case ConnectionType.WINDOWS_AUTHENTICATION:
                        ole_db_params.Select_command.Connection = ole_db_params.Connection;
                        // The Jet branch ignores sort_by_columns_name and returns rows in the
                        // provider's order.
                        ole_db_params.Select_command.CommandText = "SELECT * FROM " + table_name;
                        ole_db_params.Data_adapter.SelectCommand = ole_db_params.Select_command;
                        dataset.BeginInit();

    
                        ole_db_params.Data_adapter.Fill(dataset);
                        datatable = dataset.Tables[0];

                        // cleanup:
                        ole_db_params.Select_command.Dispose();
                        ole_db_params.Data_adapter.Dispose();
                        break;

                    case ConnectionType.SQL_AUTHENTICATION:
                        // Each sort name is wrapped in brackets here, so pass names without them.
                        // ["Report ID", "Operation Date"] gives " ORDER BY [Report ID],[Operation
                        // Date]" once the trailing comma is removed, whereas "[Report ID]" would
                        // become "[[Report ID]]".
                        var order_by = string.Empty;
                        if (sort_by_columns_name != null) {
                            order_by += " ORDER BY ";
                            foreach (var name in sort_by_columns_name) {
                                order_by += "[" + name + "],";
                            }
                            order_by = order_by.Remove(order_by.Count() - 1);
                        }
                        sql_params.Select_command.Connection = sql_params.Connection;
                        sql_params.Select_command.CommandText = "SELECT * FROM " + table_name + order_by;
                        sql_params.Data_adapter.SelectCommand = sql_params.Select_command;
                        dataset.BeginInit();

                     
                            sql_params.Data_adapter.Fill(dataset);
                            datatable = dataset.Tables[0];

                            // cleanup:
                            sql_params.Select_command.Dispose();
                            sql_params.Data_adapter.Dispose();
                            break;
                }
                dataset.Dispose();
                Disconnect();
                return datatable;
            }

            // return empty table
            return new DataTable();
        }


        /// <summary>
        /// Get list of tables that defined into given database
        /// </summary>
        public string[] Get_all_tables_names() {

            // Both branches send the same SQL Server catalog query. It lists table names from
            // sys.Tables, leaving out sysdiagrams, any name starting with Temp and any name
            // containing ReturnGrid.
            Connect();
            var dataset = new DataSet();
            var datatable = new DataTable();
            var row_names_list = new List<object>();
            switch (connection_type) {
                case ConnectionType.WINDOWS_AUTHENTICATION:
                    ole_db_params.Select_command.Connection    = ole_db_params.Connection;
                    ole_db_params.Select_command.CommandText   = "SELECT * FROM sys.Tables WHERE name NOT IN ('sysdiagrams') AND name NOT LIKE 'Temp%' AND name NOT LIKE '%ReturnGrid%'";
                    ole_db_params.Data_adapter.SelectCommand   = ole_db_params.Select_command;
                    dataset.BeginInit();
                    datatable.Locale = CultureInfo.InvariantCulture;


                    ole_db_params.Data_adapter.Fill(datatable);
                    // rows and indexer are declared in this case but are in scope for the whole
                    // switch block. That is why the SQL case below assigns them without var;
                    // removing this case means declaring them there.
                    var rows = datatable.Rows;
                    var indexer = 0;
                    foreach (DataRow row in rows) {
                        row_names_list.Add(rows[indexer][0]);
                        indexer++;
                    }

                    // cleanup:
                    ole_db_params.Select_command.Dispose();
                    ole_db_params.Data_adapter.Dispose();
                    break;

                case ConnectionType.SQL_AUTHENTICATION:
                    sql_params.Select_command.Connection = sql_params.Connection;
                    sql_params.Select_command.CommandText = "SELECT * FROM sys.Tables WHERE name NOT IN ('sysdiagrams') AND name NOT LIKE 'Temp%' AND name NOT LIKE '%ReturnGrid%'";
                    sql_params.Data_adapter.SelectCommand = sql_params.Select_command;
                    dataset.BeginInit();
                    datatable.Locale = CultureInfo.InvariantCulture;

                   
                        sql_params.Data_adapter.Fill(datatable);
                        rows = datatable.Rows;
                        indexer = 0;
                        foreach (DataRow row in rows) {
                            row_names_list.Add(rows[indexer][0]);
                            indexer++;
                        }

                        // cleanup:
                        sql_params.Select_command.Dispose();
                        sql_params.Data_adapter.Dispose();
                        break;

            }
            Disconnect();
            // Column 0 of sys.tables is name. An empty result gives an empty array, and the order
            // is the server's because there is no ORDER BY.
            return row_names_list.ConvertAll(value => value.ToString()).ToArray();
        }


        /// <summary>
        /// Get column names by table
        /// </summary>
        public DataTable Get_all_column_names(string table_name) {
            // Returns the raw result table: a single column_name column with one row per column of
            // every table of that name in the current catalog, in any schema. The name is compared
            // as a value, so "Test Types" matches and "[Test Types]" does not.
            Connect();
            var dataset = new DataSet();
            var datatable = new DataTable();
            switch (connection_type) {
                case ConnectionType.WINDOWS_AUTHENTICATION:
                    ole_db_params.Select_command.Connection    = ole_db_params.Connection;
                    ole_db_params.Select_command.CommandText   = "select [column_name] from Information_schema.columns WHERE [TABLE_NAME] = ?";
                    // OLE DB binds parameters by position to '?', so the name given here is
                    // ignored. Because Connect made a new command, no parameter from an earlier
                    // call is attached. A null table_name is sent as "".
                    ole_db_params.Select_command.Parameters.AddWithValue("@table_name", table_name ?? "");
                    ole_db_params.Data_adapter.SelectCommand   = ole_db_params.Select_command;
                    dataset.BeginInit();
                    


                    ole_db_params.Data_adapter.Fill(dataset);
                    datatable = dataset.Tables[0];

                    // cleanup:
                    ole_db_params.Select_command.Dispose();
                    ole_db_params.Data_adapter.Dispose();
                    dataset.Dispose();
                    break;

                case ConnectionType.SQL_AUTHENTICATION:
                    sql_params.Select_command.Connection    = sql_params.Connection;
                    sql_params.Select_command.CommandText   = "select [column_name] from Information_schema.columns WHERE [TABLE_NAME] = @table_name";
                    // SqlClient binds by the name @table_name instead of by position.
                    sql_params.Select_command.Parameters.AddWithValue("@table_name", table_name ?? "");
                    sql_params.Data_adapter.SelectCommand   = sql_params.Select_command;
                    dataset.BeginInit();

                        sql_params.Data_adapter.Fill(dataset);
                        datatable = dataset.Tables[0];

                        // cleanup:
                        sql_params.Select_command.Dispose();
                        sql_params.Data_adapter.Dispose();
                        dataset.Dispose();
                        break;
            }

            Disconnect();
            return datatable;
        }

        /// <summary>
        /// Send custom query
        /// </summary>
        /// <param name="query_string">query to run</param>
        public DataTable Send_query(string query_string) {
            // Runs any SQL text with a 240-second timeout and returns only the first result set. A
            // statement that returns no result set leaves dataset.Tables empty, and Tables[0] then
            // throws; use Run_query for such statements.
            Connect();
            var dataset = new DataSet();
            var datatable = new DataTable();
            switch (connection_type) {
                case ConnectionType.WINDOWS_AUTHENTICATION:
                    ole_db_params.Select_command.Connection    = ole_db_params.Connection;
                    // The timeout applies only to this command; the next Connect creates a new
                    // command with the provider default.
                    ole_db_params.Select_command.CommandTimeout = 240;
                    ole_db_params.Select_command.CommandText   = query_string;
                    ole_db_params.Data_adapter.SelectCommand   = ole_db_params.Select_command;
                    dataset.BeginInit();


                    ole_db_params.Data_adapter.Fill(dataset);
                    datatable = dataset.Tables[0];

                    // cleanup:
                    ole_db_params.Select_command.Dispose();
                    ole_db_params.Data_adapter.Dispose();
                    dataset.Dispose();
                    break;

                case ConnectionType.SQL_AUTHENTICATION:
                    sql_params.Select_command.Connection    = sql_params.Connection;
                    sql_params.Select_command.CommandTimeout = 240;
                    sql_params.Select_command.CommandText   = query_string;
                    sql_params.Data_adapter.SelectCommand   = sql_params.Select_command;
                    dataset.BeginInit();

                    sql_params.Data_adapter.Fill(dataset);
                    datatable = dataset.Tables[0];

                    // cleanup:
                    sql_params.Select_command.Dispose();
                    sql_params.Data_adapter.Dispose();
                    dataset.Dispose();
                    break;
            }

            Disconnect();
            return datatable;
        }


        /// <summary>
        /// Get column Data Type
        /// </summary>
        public string Get_column_type(string table_name, string column_id_name) {

            // Looks up the declared type name of one column in INFORMATION_SCHEMA, such as
            // "varchar" for a column added by SQL_Server_create_column. Names are compared as
            // values, so pass them without brackets. Returns "" when no such column exists.
            Connect();
            var ds = new DataSet();
            var dt = new DataTable();
            switch (connection_type) {
                case ConnectionType.WINDOWS_AUTHENTICATION:
                    ole_db_params.Select_command.Connection     = ole_db_params.Connection;
                    ole_db_params.Select_command.CommandText    = "SELECT DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = ? AND COLUMN_NAME = ?";
                    // The two '?' markers are bound in the order the parameters are added, so the
                    // table name must be added before the column name.
                    ole_db_params.Select_command.Parameters.AddWithValue("@table_name", table_name ?? "");
                    ole_db_params.Select_command.Parameters.AddWithValue("@column_name", column_id_name ?? "");
                    ole_db_params.Data_adapter.SelectCommand    = ole_db_params.Select_command;
                    ds.BeginInit();


                    ole_db_params.Data_adapter.Fill(ds);
                    dt = ds.Tables[0];

                    // cleanup:
                    ole_db_params.Select_command.Dispose();
                    ole_db_params.Data_adapter.Dispose();
                    ds.Dispose();
                    break;

                case ConnectionType.SQL_AUTHENTICATION:
                    sql_params.Select_command.Connection    = sql_params.Connection;
                    sql_params.Select_command.CommandText   = "SELECT DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @table_name AND COLUMN_NAME = @column_name";
                    sql_params.Select_command.Parameters.AddWithValue("@table_name", table_name ?? "");
                    sql_params.Select_command.Parameters.AddWithValue("@column_name", column_id_name ?? "");
                    sql_params.Data_adapter.SelectCommand   = sql_params.Select_command;
                    ds.BeginInit();

                    sql_params.Data_adapter.Fill(ds);
                    dt = ds.Tables[0];

                    // cleanup:
                    sql_params.Select_command.Dispose();
                    sql_params.Data_adapter.Dispose();
                    ds.Dispose();
                    break;
            }

            Disconnect();
            // Reads the first row, so if tables of that name exist in several schemas, the type
            // from whichever row comes first is returned.
            if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value) return "";
            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Get table columns Description
        /// </summary>
        public string[] Get_columns_description(string table_name) {
            // Returns one string per column of the table, taken from the MS_Description extended
            // property. A column with no description gets "", because the left join yields NULL
            // and DBNull's ToString is empty.
            Connect();
            var dataset = new DataSet();
            var datatable = new DataTable();
            // The table name also serves as the bracketed alias of the first result column, so
            // each ']' is doubled: "a]b" becomes "[a]]b]". Only column 2, the description, is read
            // from the result.
            var table_alias = (table_name ?? "").Replace("]", "]]");
            switch (connection_type) {
                case ConnectionType.WINDOWS_AUTHENTICATION:
                    ole_db_params.Select_command.Connection  = ole_db_params.Connection;
                    ole_db_params.Select_command.CommandText = " select st.name [" + table_alias + "], sc.name [Column], sep.value [Description] FROM sys.tables st inner join sys.columns sc on st.object_id = sc.object_id left join sys.extended_properties sep on st.object_id = sep.major_id and sc.column_id = sep.minor_id and sep.name = 'MS_Description' WHERE st.name = ?";
                    ole_db_params.Select_command.Parameters.AddWithValue("@table_name", table_name ?? "");
                    ole_db_params.Data_adapter.SelectCommand = ole_db_params.Select_command;
                    dataset.BeginInit();
                    datatable.Locale = CultureInfo.InvariantCulture;


                    ole_db_params.Data_adapter.Fill(datatable);
                    var rows = datatable.Rows;
                    var indexer = 0;
                    var description = new string[rows.Count];
                    foreach (DataRow row in rows) {
                        description[indexer] = rows[indexer][2].ToString();
                        indexer++;
                    }

                    // cleanup:
                    ole_db_params.Select_command.Dispose();
                    ole_db_params.Data_adapter.Dispose();
                    dataset.Dispose();

                    // Each case disconnects and returns on its own. The trailing return null is
                    // reached only for a connection_type outside the two enum members.
                    Disconnect();
                    return description;

                case ConnectionType.SQL_AUTHENTICATION:
                    sql_params.Select_command.Connection  = sql_params.Connection;
                    sql_params.Select_command.CommandText = " select st.name [" + table_alias + "], sc.name [Column], sep.value [Description] FROM sys.tables st inner join sys.columns sc on st.object_id = sc.object_id left join sys.extended_properties sep on st.object_id = sep.major_id and sc.column_id = sep.minor_id and sep.name = 'MS_Description' WHERE st.name = @table_name";
                    sql_params.Select_command.Parameters.AddWithValue("@table_name", table_name ?? "");
                    sql_params.Data_adapter.SelectCommand = sql_params.Select_command;
                    dataset.BeginInit();
                    datatable.Locale = CultureInfo.InvariantCulture;

                        sql_params.Data_adapter.Fill(datatable);
                        // rows, indexer and description were declared in the Jet case above and
                        // are reused here, because both cases share the switch block's scope.
                        rows = datatable.Rows;
                        indexer = 0;
                        description = new string[rows.Count];
                        foreach (DataRow row in rows) {
                            description[indexer] = rows[indexer][2].ToString();
                            indexer++;
                        }

                        // cleanup:
                        sql_params.Select_command.Dispose();
                        sql_params.Data_adapter.Dispose();
                        dataset.Dispose();

                        Disconnect();
                        return description;
            }
            return null;
        }


        /// <summary>
        /// Get all databases whose name starts with the given prefix
        /// </summary>
        public string[] Get_all_databases_with_prefix(string prefix) {
            // create local members and connect to sql server
            sql_params.Connection           = new SqlConnection();
            // Uses the same standalone SqlClient connection as Get_all_databases_names, but does
            // not exclude system databases, so an empty or null prefix lists those too.
            sql_params.Connection.ConnectionString = "Password=" + database_password + ";User ID=" + database_username + ";Data Source=" + database_path + ";";

            try {
                sql_params.Connection.Open();
            } catch (Exception e) { // needed to handle timeout as exception
                Manager.Catch_exception(e, "Get_all_databases_with_prefix");
                // A failed open returns null, as in Get_all_databases_names.
                return null;
            }

            sql_params.Select_command               = new SqlCommand();
            sql_params.Data_adapter                 = new SqlDataAdapter();
            sql_params.Select_command.Connection    = sql_params.Connection;
            // The server appends the '%', so the prefix "SW_" becomes the pattern "SW_%". '_' and
            // '%' inside the prefix act as LIKE wildcards, so "SW_" also matches a name such as
            // "SWX1".
            sql_params.Select_command.CommandText   = "SELECT * FROM sys.databases WHERE name LIKE @prefix + '%'";
            sql_params.Select_command.Parameters.AddWithValue("@prefix", prefix ?? "");
            sql_params.Data_adapter.SelectCommand   = sql_params.Select_command;
            var dataset     = new DataSet();
            dataset.BeginInit();
            var dt          = new DataTable {Locale= CultureInfo.InvariantCulture};

            sql_params.Data_adapter.Fill(dt);
            var row_values_list = new List<object>();
            var rows = dt.Rows;
            var indexer = 0;
            foreach (DataRow row in rows) {
                row_values_list.Add(rows[indexer][0]);
                indexer++;
            }
            var row_values_arr = row_values_list.ConvertAll(value => value.ToString()).ToArray();
            sql_params.Select_command.Dispose();
            sql_params.Data_adapter.Dispose();

            // The connection above is a SQL one whatever type this instance has, and Disconnect
            // closes the one of its type.
            sql_params.Connection.Close();
            Disconnect();

            return row_values_arr;
        }


        /// <summary>
        /// Create column in existing table
        /// </summary>
        public void SQL_Server_create_column(string table_name, string column) {
            // Brackets are stripped from both names so they can serve as string literals in the
            // existence check and, bracketed again, as identifiers; "[Mow Current]" becomes "Mow
            // Current". A null argument throws at these Replace calls.
            column = column.Replace("[", "");
            column = column.Replace("]", "");
            table_name = table_name.Replace("[", "");
            table_name = table_name.Replace("]", "");
            // An empty column name, after stripping, does nothing and opens no connection.
            if (column != string.Empty) {
                Connect();
                switch (connection_type) {
                    case ConnectionType.WINDOWS_AUTHENTICATION:
                        ole_db_params.Update_command.Connection = ole_db_params.Connection;
                        var sb = new StringBuilder();
                        // The check and the ALTER run as one batch. The varchar(max) column is
                        // added only when INFORMATION_SCHEMA has no column of that name in a table
                        // of that name, so a repeated call changes nothing.
                        sb.Append("IF NOT EXISTS(SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '");
                        // Single quotes are doubled only for the string literals. The identifier
                        // parts below use the names unchanged inside brackets.
                        sb.Append(table_name.Replace("'", "''"));
                        sb.Append("' AND COLUMN_NAME = '");
                        sb.Append(column.Replace("'", "''"));
                        sb.Append("') BEGIN ALTER TABLE [");
                        // The table is addressed as [catalog].[dbo].[table] from
                        // database_initial_catalog, which both branches read here.
                        sb.Append(database_initial_catalog);
                        sb.Append("].[dbo].[");
                        sb.Append(table_name);
                        sb.Append("] ADD [");
                        sb.Append(column);
                        sb.Append("] varchar(max) ");
                        sb.Append("END");
                        ole_db_params.Update_command.CommandText = sb.ToString();
                        ole_db_params.Data_adapter.UpdateCommand = ole_db_params.Update_command;
                        ole_db_params.Data_adapter.UpdateCommand.ExecuteNonQuery();
                        ole_db_params.Update_command.Dispose();
                        ole_db_params.Data_adapter.Dispose();
                        break;

                    case ConnectionType.SQL_AUTHENTICATION:
                        sql_params.Update_command.Connection = sql_params.Connection;
                        var sb2 = new StringBuilder();
                        sb2.Append("IF NOT EXISTS(SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '");
                        sb2.Append(table_name.Replace("'", "''"));
                        sb2.Append("' AND COLUMN_NAME = '");
                        sb2.Append(column.Replace("'", "''"));
                        sb2.Append("') BEGIN ALTER TABLE [");
                        sb2.Append(database_initial_catalog);
                        sb2.Append("].[dbo].[");
                        sb2.Append(table_name);
                        sb2.Append("] ADD [");
                        sb2.Append(column);
                        sb2.Append("] varchar(max) ");
                        sb2.Append("END");
                        sql_params.Update_command.CommandText = sb2.ToString();
                        sql_params.Data_adapter.UpdateCommand = sql_params.Update_command;
                        sql_params.Data_adapter.UpdateCommand.ExecuteNonQuery();
                        sql_params.Update_command.Dispose();
                        sql_params.Data_adapter.Dispose();
                        break;
                }
                Disconnect();
            }
        }


        /// <summary>
        /// Run custom query for dataset view
        /// </summary>
        public void Run_query(string query_string) {
            // Executes a statement whose result is not read back, with the same 240-second timeout
            // as Send_query. The affected-row count from ExecuteNonQuery is discarded.
            Connect();


            switch (connection_type) {
                case ConnectionType.WINDOWS_AUTHENTICATION:
                    ole_db_params.Update_command.Connection = ole_db_params.Connection;
                    ole_db_params.Update_command.CommandTimeout = 240;
                    ole_db_params.Update_command.CommandText =  query_string;
                    ole_db_params.Data_adapter.UpdateCommand =  ole_db_params.Update_command;
                    ole_db_params.Data_adapter.UpdateCommand.ExecuteNonQuery();

                    // cleanup:
                    ole_db_params.Update_command.Dispose();
                    ole_db_params.Data_adapter.Dispose();

                    break;

                case ConnectionType.SQL_AUTHENTICATION:
                    sql_params.Update_command.Connection = sql_params.Connection;
                    sql_params.Update_command.CommandTimeout = 240;
                    sql_params.Update_command.CommandText = query_string;
                    sql_params.Data_adapter.UpdateCommand = sql_params.Update_command;

                        sql_params.Data_adapter.UpdateCommand.ExecuteNonQuery();
                        // cleanup:
                        sql_params.Update_command.Dispose();
                        sql_params.Data_adapter.Dispose();
                        break;
            }

            Disconnect();

        }


        /// <summary>
        /// Get DB table top values
        /// </summary>
        public DataTable Get_table_top_values(string table_name, string values_to_show, string column_to_order_by) {
            // values_to_show is inserted after TOP as text, so it must be a row count such as
            // "50". ("Reports", "50", "[Report ID]") runs "SELECT TOP 50 * FROM Reports ORDER BY
            // [Report ID] DESC", which returns the rows with the highest Report ID values.
            Connect();
            var dataset = new DataSet();
            var datatable = new DataTable();

            switch (connection_type) {
                case ConnectionType.WINDOWS_AUTHENTICATION:
                    ole_db_params.Select_command.Connection     = ole_db_params.Connection;
                    ole_db_params.Select_command.CommandTimeout = 240;
                    ole_db_params.Select_command.CommandText    = "SELECT TOP " + values_to_show + " * FROM " + table_name + " ORDER BY " + column_to_order_by + " DESC";
                    ole_db_params.Data_adapter.SelectCommand    = ole_db_params.Select_command;
                    dataset.BeginInit();


                    ole_db_params.Data_adapter.Fill(dataset);
                    datatable                                   = dataset.Tables[0];

                    // cleanup:
                    ole_db_params.Select_command.Dispose();
                    ole_db_params.Data_adapter.Dispose();
                    break;

                case ConnectionType.SQL_AUTHENTICATION:
                    sql_params.Select_command.Connection    = sql_params.Connection;
                    sql_params.Select_command.CommandTimeout = 240;
                    sql_params.Select_command.CommandText = "SELECT TOP " + values_to_show + " * FROM " + table_name + " ORDER BY " + column_to_order_by + " DESC";
                    sql_params.Data_adapter.SelectCommand   = sql_params.Select_command;
                    dataset.BeginInit();

                        // As in Get_table, the returned DataTable is the first table the adapter
                        // filled into the DataSet.
                        sql_params.Data_adapter.Fill(dataset);
                        datatable                           = dataset.Tables[0];

                        // cleanup:
                        sql_params.Select_command.Dispose();
                        sql_params.Data_adapter.Dispose();
                        break;
            }
            dataset.Dispose();

            Disconnect();
            return datatable;
        }
    }
}
