/*
 * Connects to a remote robot through an HTTP server instead of a local port. Open creates a
 * session with CreateRemoteSession. Once the server reports the session open, Open starts a
 * one-shot timer whose handler polls RemoteClientPullData, writes the hex-decoded bytes into the
 * shared incoming buffer and signals the event passed at construction. Write hex-encodes outgoing
 * bytes and sends them with RemoteClientPushData. Every request goes through Http_get, which
 * prefixes the server base chosen by Update_server, and every XML answer is parsed into a
 * RemoteClient. Session id, serial number, station name and the open flag are static, so all
 * instances share them, and Close saves them to user settings.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using System.Xml.Serialization;

using System.Threading;
using Server;

namespace Server.Communication_Types
{
    /// <summary>
    /// Holds one parsed server answer; status takes the REMOTE_CLIENT_STATUS values of
    /// HttpClientDevice, and on pulls message carries the hex text that the pull handler decodes.
    /// </summary>
    public class RemoteClient
    {
        public int status;
        public string script = "";
        public int id = 0;
        public string message = "";
        public string error_message = "";



        public RemoteClient()
        { }
        /// <summary>
        /// Deserializes the XML into a temporary object and copies status, id, message and
        /// error_message onto this one; script is not copied. If the text is empty or does not
        /// parse, Xml_read_text returns null and the previous values stay, so a fresh object keeps
        /// status 0, which counts as failed.
        /// </summary>
        public void Client_data_load(string xml_text)
        {
            RemoteClient remote_client_temp = new RemoteClient();
            remote_client_temp = (RemoteClient)XmlControl.Xml_read_text(remote_client_temp, xml_text);
            if (remote_client_temp != null)
            {
                this.status = remote_client_temp.status;
                this.id = remote_client_temp.id;
                this.message = remote_client_temp.message;
                this.error_message = remote_client_temp.error_message;
            }
        }
    }
    public class HttpClientDevice: CommunicationType
    {
        /// <summary>
        /// Volatile so that the unlocked first check in Instance sees a fully built object.
        /// </summary>
        static volatile HttpClientDevice instance;
        static readonly object lockObj = new object();

        /// <summary>
        /// Its integer values are what Update_server and Set_client_setting take to select the
        /// server base.
        /// </summary>
        private enum HttpServerType { Test, Development, Production, Development_israel };

        System.Timers.Timer Remote_client_pull_data_timer;
        const string REMOTE_TOOLKIT_SERVER_DEVELOPMENT_GSM = "http://stage.rcm.toolkit.example/RemoteToolkit/";
        const string REMOTE_TOOLKIT_SERVER_TEST_GSM = "http://stage.rcm.toolkit.example/RemoteToolkit/";
        const string REMOTE_TOOLKIT_SERVER_PRODUCTION_GSM = "http://rcm.toolkit.example/RemoteToolkit/";
        const string REMOTE_TOOLKIT_SERVER_DEVELOPMENT_APP = "http://appdev.toolkit.example/RemoteRobotConnection.asmx/";
        const string REMOTE_TOOLKIT_SERVER_TEST_APP = "http://apptest.toolkit.example/RemoteRobotConnection.asmx/";
        const string REMOTE_TOOLKIT_SERVER_PRODUCTION_APP = "http://appprod.toolkit.example/RemoteRobotConnection.asmx/";
        const string REMOTE_TOOLKIT_SERVER_DEVELOPMENT_ISRAEL_APP = "http://203.0.113.32/RemoteRobotConnection.asmx/";

        /// <summary>
        /// A failed request is repeated up to 5 times; the waits here and below are in
        /// milliseconds.
        /// </summary>
        const int MAX_CONNECTION_RETRY = 5;
        const int HTTP_REQUEST_RETRY_WAIT_TIME = 100;
        const int ROBOT_GET_CONFIGURATION_WAIT_TIME = 150;
        const int REMOTE_CLIENT_PULL_DATA_TIMER_INTERVAL = 100;



        /// <summary>
        /// Open treats any status of at least 1 as an answer carrying a session id, so these values
        /// must keep their order.
        /// </summary>
        public const int REMOTE_CLIENT_STATUS_SESSION_NOT_FOUND = -1;
        public const int REMOTE_CLIENT_STATUS_SESSION_FAILED = 0;
        public const int REMOTE_CLIENT_STATUS_SESSION_PASSED = 1;
        public const int REMOTE_CLIENT_STATUS_SESSION_OPEN = 2;


        /// <summary>
        /// Session state is static and shared by any instance, while Remote_client and the pull
        /// timer belong to each instance.
        /// </summary>
        static int remote_client_pull_data_timer_interval;
        static string Robot_serial_number;
        static int Session_id;
        static string Station_name;
        static bool is_open;
        static string Remote_server;
        public RemoteClient Remote_client;

        static int Http_request_retry_wait_time;
        static bool Is_app_toolkit_connection;
        static int Http_server_type;
        /// <summary>
        /// Double-checked locking creates one device. Only the first caller's event is kept; later
        /// callers get the same instance, and their event is ignored.
        /// </summary>
        public static HttpClientDevice Instance(ref AutoResetEvent incoming_byte_auto_reset_event)
        {
            if (instance == null)
            {
                lock (lockObj)
                {
                    if (instance == null)
                    {
                        instance = new HttpClientDevice(ref incoming_byte_auto_reset_event);
                    }
                }
            }
            return instance;
        }
        /// <summary>
        /// Starts closed, with no serial number, station or session, on the production app server
        /// and a 100 ms pull interval; the timer is created disabled and is enabled by Open.
        /// </summary>
        public HttpClientDevice(ref AutoResetEvent incoming_byte_auto_reset_event) : base(ref incoming_byte_auto_reset_event)
        {
            is_open = false;
            this.Remote_client = new RemoteClient();
            Robot_serial_number = string.Empty;
            Station_name = string.Empty;
            Session_id = 0;
            this.Incomming_buffer = new byte[HttpClientDevice.COM_INCOMING_BUFFER_BYTES_NUMBER_MAX];
            Remote_server = REMOTE_TOOLKIT_SERVER_PRODUCTION_APP;
            Http_request_retry_wait_time = HTTP_REQUEST_RETRY_WAIT_TIME;
            Is_app_toolkit_connection = false;
            Http_server_type = (int)HttpServerType.Production;
            this.Robot_get_configuration_wait_time = ROBOT_GET_CONFIGURATION_WAIT_TIME;

            // http remote client
            remote_client_pull_data_timer_interval = HttpClientDevice.REMOTE_CLIENT_PULL_DATA_TIMER_INTERVAL;
            this.Remote_client_pull_data_timer = new System.Timers.Timer(remote_client_pull_data_timer_interval);
            this.Remote_client_pull_data_timer.Enabled = false;
            // One pull at a time: the handler starts the timer again when it is done.
            this.Remote_client_pull_data_timer.AutoReset = false;
            this.Remote_client_pull_data_timer.Elapsed += Incoming_Handler;
        }

        public override bool Is_open()
        {
            return is_open;
        }
        /// <summary>
        /// Stops polling and zeroes received bytes first, then asks the server up to 5 times to
        /// drop the session, sleeping 100 ms after each try. Only status 1 clears the session id
        /// and the open flag; otherwise both stay as they were. The id, station and serial number
        /// are then saved to user settings. A true return means the session is still open.
        /// </summary>
        public override bool Close()
        {
            this.Remote_client = new RemoteClient();
            int i = 0;
            string result = string.Empty;
          
            this.Remote_client_pull_data_timer.Enabled = false;
            Discard_in_buffer();
            for (; i < MAX_CONNECTION_RETRY; i++,
                System.Threading.Thread.Sleep(Http_request_retry_wait_time))
            {
                result = Http_get(string.Format("DropRemoteSession?sessionid={0}", Session_id));
                this.Remote_client.Client_data_load(result);

                if (this.Remote_client.status == REMOTE_CLIENT_STATUS_SESSION_PASSED)
                {
                    Session_id = 0;
                    is_open = false;
                    break;
                }
            }

            Properties.Settings.Default.Remote_access_session_id = Session_id;
            Properties.Settings.Default.Remote_access_staion_name = Station_name;
            Properties.Settings.Default.Remote_access_robot_serial_number = Robot_serial_number;

            Properties.Settings.Default.Save();
            Properties.Settings.Default.Upgrade();

            return is_open;
        }
        /// <summary>
        /// The query is passed by reference to HttpAPI.CRC_calculation together with a key string,
        /// and the result is appended to the current server base.
        /// </summary>
        string Http_get(string get_parameter)
        {
            HttpAPI.CRC_calculation(ref get_parameter, "&REPLACE_WITH_CRC_KEY");
            return HttpAPI.Get_command(Remote_server + get_parameter);
        }
        /// <summary>
        /// Requests a session until it is open or max_connection_retry attempts have passed, 100 ms
        /// apart. Status 1 stores the returned id, which the next attempt sends back; status 2 also
        /// marks the device open and starts polling; any other answer resets the id to 0. Example:
        /// answers 1, 1, 2 open the session on the third try with the id from the last answer.
        /// </summary>
        public override bool  Open(int max_connection_retry = MAX_CONNECTION_RETRY, bool send_user_message = false)
        {
            this.Remote_client = new RemoteClient();
            int i = 0;
            string result = string.Empty;
            
            while ((i < max_connection_retry) && !Is_open())
            {

                result = Http_get(string.Format("CreateRemoteSession?sn={0}&sender=toolkit&sessionid={1}&stationname={2}", Robot_serial_number, Session_id, Station_name));
                this.Remote_client.Client_data_load(result);
                if (this.Remote_client != null && this.Remote_client.status >= REMOTE_CLIENT_STATUS_SESSION_PASSED)
                {
                    Session_id = this.Remote_client.id;
                    if (this.Remote_client.status == REMOTE_CLIENT_STATUS_SESSION_OPEN) 
                    {
                        is_open = true;
                        this.Remote_client_pull_data_timer.Enabled = true;
                        break;
                    }
                }
                else
                {
                    Session_id = 0;
                }
                i++;
                System.Threading.Thread.Sleep(Http_request_retry_wait_time);
            }
            // A final status of 1 means the server answered but the session was not yet reported
            // open; any other status reports the serial number that failed.
            if (!Is_open() & send_user_message)
            {
                if (this.Remote_client.status == REMOTE_CLIENT_STATUS_SESSION_PASSED)
                     Manager.Show_user_message("Remote Robotools", "Communication with the server was established successfully, make sure the Synodor App is connected to the server and press \"Connect\" again.",null);
                else
                    Manager.Show_user_message("Remote Robotools", string.Format("Session with robot s/n {0} couldn’t be opened.", Robot_serial_number), null);
            }
            return is_open;
        }
        /// <summary>
        /// Returns false without a request when already open, so false here does not mean closed.
        /// </summary>
        public override bool Try_open()
        {
            if (!Is_open())
            {
                return Open();
            }
            return false;
        }

        /// <summary>
        /// Sends count bytes starting at offset as two uppercase hex digits each, so 0x0A, 0xFF
        /// becomes 0AFF. Returns true on the first answer with status 1, after at most 5 attempts.
        /// Returns false at once when closed; an exception closes the session.
        /// </summary>
        public override bool Write(byte[] packet_to_send, int offset, int count)
        {
            try
            {
                if (Is_open())
                {
                    int i = 0;
                    StringBuilder byte_to_string = new StringBuilder();
                    string result = string.Empty;
             
                    for (int j = 0; j < count; j++)
                    {
                        byte_to_string.Append(packet_to_send[j + offset].ToString("X02"));
                    }
                    while (i < MAX_CONNECTION_RETRY)
                    {
                        // delay between http commands
                        DateTime time_ref = DateTime.Now;
                        // The elapsed time starts near zero, so this loop always sleeps at least
                        // once and each attempt waits at least 100 ms before its request.
                        while (DateTime.Now.Subtract(time_ref).TotalMilliseconds < Http_request_retry_wait_time)
                        {
                            System.Threading.Thread.Sleep(Http_request_retry_wait_time);
                        }
                        time_ref = DateTime.Now;
                        // delay between http commands

                        result = Http_get(string.Format("RemoteClientPushData?sessionid={0}&message={1}", Session_id, byte_to_string.ToString()));
                        this.Remote_client.Client_data_load(result);
                        if (this.Remote_client.status == REMOTE_CLIENT_STATUS_SESSION_PASSED)
                            return true;
                        i++;
                    }
                }
                return false;
            }

            catch (Exception)
            {
                if (Is_open())
                    Close();
                return false;
            }
        }
        /// <summary>
        /// Runs on a timer thread once per interval. Each pair of hex digits becomes one byte
        /// written at Receive_buffer_cyclic_index, which wraps at
        /// COM_INCOMING_BUFFER_BYTES_NUMBER_MAX, and the event is set for every byte.
        /// </summary>
        private void Incoming_Handler(object sender, ElapsedEventArgs e)
        {
            if (!is_open)
                return;
            try
            {
                string result = string.Empty;
                string remote_client_pull_data = string.Empty;
                // Its own answer object: Write loads push answers into Remote_client meanwhile.
                RemoteClient remote_client = new RemoteClient();

                result = Http_get(string.Format("RemoteClientPullData?sessionid={0}&message={1}", Session_id, ""));
                remote_client.Client_data_load(result);
                remote_client_pull_data = remote_client.message;

                if (remote_client_pull_data != string.Empty && remote_client.status == REMOTE_CLIENT_STATUS_SESSION_PASSED)
                {
                    
                    // The bound i < Length - 1 drops an odd last digit: 0AF yields only 0x0A.
                    for (int i = 0; i < remote_client_pull_data.Length - 1; i += 2)
                    {
                        this.Incomming_buffer[Receive_buffer_cyclic_index] = Byte.Parse(remote_client_pull_data.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                        Receive_buffer_cyclic_index = (Receive_buffer_cyclic_index + 1) % HttpClientDevice.COM_INCOMING_BUFFER_BYTES_NUMBER_MAX;
                        Incoming_byte_auto_reset_event.Set();
                    }
                }
            }
            catch (Exception) { }
            // AutoReset is false, so polling continues only through this line. It re-arms even
            // after a swallowed exception, but only while open; a closed device stops polling here
            // or at the early return.
            this.Remote_client_pull_data_timer.Enabled = is_open;
        }

        /// <summary>
        /// A changed serial number or station closes any open session and stores the new values,
        /// with spaces in the station written as %20 for the query. It then resets the session id
        /// to 0 and reselects the server for the new app mode. Otherwise only the given session id
        /// is taken.
        /// </summary>
        public override bool Update_port_parameters(string serial_number, string station_name, int session_id, bool is_app_robotool_mode)
        {
            try
            {
                if (Robot_serial_number != serial_number || Station_name != station_name)
                {
                    if (Is_open())
                        Close();
                    Robot_serial_number = serial_number;
                    Station_name = station_name.Replace(" ", "%20");
                    Session_id = 0;
                    Is_app_toolkit_connection = is_app_robotool_mode;
                    Update_server(Http_server_type);
                }
                else
                    Session_id = session_id;
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

            /// <summary>
            /// Picks the server base from the type and Is_app_toolkit_connection.
            /// Development_israel ignores the flag, and an unknown id leaves Remote_server as it
            /// was.
            /// </summary>
            public void Update_server(int Remote_robotool_server_id)
        {
            try
            {
                switch (Remote_robotool_server_id)
                {
                    case (int)HttpServerType.Test:
                        if (Is_app_toolkit_connection)
                            Remote_server = REMOTE_TOOLKIT_SERVER_TEST_APP;
                        else
                            Remote_server = REMOTE_TOOLKIT_SERVER_DEVELOPMENT_GSM;
                        break;
                    case (int)HttpServerType.Development:
                        if (Is_app_toolkit_connection)
                            Remote_server = REMOTE_TOOLKIT_SERVER_DEVELOPMENT_APP;
                        else
                            Remote_server = REMOTE_TOOLKIT_SERVER_DEVELOPMENT_GSM;
                        break;
                    case (int)HttpServerType.Production:
                        if (Is_app_toolkit_connection)
                            Remote_server = REMOTE_TOOLKIT_SERVER_PRODUCTION_APP;
                        else
                            Remote_server = REMOTE_TOOLKIT_SERVER_PRODUCTION_GSM;
                        break;
                    case (int)HttpServerType.Development_israel:
                        Remote_server = REMOTE_TOOLKIT_SERVER_DEVELOPMENT_ISRAEL_APP;
                        break;
                }
            }
            catch (Exception){ }
        }

        /// <summary>
        /// Reports empty whenever the device is closed, even if bytes remain in the buffer.
        /// </summary>
        public override bool Is_buffer_empty()
        {
            if (this.Is_open() && Bytes_to_read() > 0)
                return false; //not empty

            return true;
        }
        public override List<string> Get_ports_name()
        {
            return new List<string>() { "" };
        }
        /// <summary>
        /// Returns a full-size copy of the buffer, or all zeros when it is empty, and then zeroes
        /// the buffer.
        /// </summary>
        public override byte[] Read_all()
        {
            byte[] result = new byte[COM_INCOMING_BUFFER_BYTES_NUMBER_MAX];
            if (!Is_buffer_empty())
            {
                Array.Copy(this.Incomming_buffer, result, result.Length);
                Discard_in_buffer();
            }
            return result;
        }
        /// <summary>
        /// Returns 0 when empty; otherwise takes the first byte and shifts the rest down one place.
        /// </summary>
        public override byte Read_byte()
        {
            byte result = 0;
            if (!Is_buffer_empty())
            {
                result = this.Incomming_buffer[0];
                Array.Copy(Incomming_buffer, 1, Incomming_buffer, 0, this.Incomming_buffer.Length - 1);
            }
            return result;
        }
        public override void Discard_in_buffer()
        {
            if (!Is_buffer_empty())
            {
                Array.Clear(this.Incomming_buffer, 0, this.Incomming_buffer.Length);
            }
        }
        public override int Bytes_to_read()
        {
            // the bytes the pull handler has written into the buffer
            return Receive_buffer_cyclic_index;
        }

        public int Get_status()
        {
            return this.Remote_client.status;
        }

        public int Get_Session_id()
        {
            return Session_id;
        }

        public string Get_Station_name()
        {
            return Station_name;
        }
        public string Get_Type()
        {
            return (typeof(HttpClientDevice)).ToString();
        }
        /// <summary>
        /// A value of -1 leaves a setting unchanged. The server type is stored before Update_server
        /// runs, so a later Update_port_parameters reselects the same type.
        /// </summary>
        public void Set_client_setting(int http_server_type = -1, int robot_get_configuration_wait_time = -1, int pull_data_interval = -1)
        {
            if(http_server_type != -1)
                Update_server(Http_server_type = http_server_type);
            if (robot_get_configuration_wait_time != -1)
                this.Robot_get_configuration_wait_time = robot_get_configuration_wait_time;
            if (pull_data_interval != -1)
                this.Set_incoming_timer_interval(pull_data_interval);
        }
        /// <summary>
        /// Enables the timer even when closed; the handler then returns without re-arming, so the
        /// timer fires once and stops.
        /// </summary>
        public void Set_incoming_timer_interval(int incoming_data_timer_interval)
        {
            this.Remote_client_pull_data_timer.Enabled = false;
            this.Remote_client_pull_data_timer.Interval = incoming_data_timer_interval;
            this.Remote_client_pull_data_timer.Enabled = true;
        }
        public double Get_incoming_timer_interval()
        {
            return this.Remote_client_pull_data_timer.Interval;
        }
    }
}
