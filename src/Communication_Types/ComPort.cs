/*
 * Provides the serial-port transport of the CommunicationType base as a process-wide singleton. It
 * finds COM ports through WMI device captions, probes each one by opening and closing it, and
 * publishes the usable names in a ServerSettingEvent. Ports that fail the probe are kept in a
 * locked list and re-probed on request. WMI device-change watchers patch the published list as
 * ports appear or disappear. The DataReceived handler copies incoming bytes into the base class's
 * cyclic buffer and sets the shared AutoResetEvent, so a reader thread waits on that event instead
 * of polling the port. A port name of "None" means no port is selected.
 */
using Server.Global_Variables;
using Server.Events;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Threading;

namespace Server.Communication_Types
{
    public class ComPort : CommunicationType
    {
        public enum EventType
        {
            Insertion,
            Removal,
        }
        /// <summary>
        /// Guards creation of the singleton. instance is volatile so that the unlocked first check
        /// in Instance sees a fully published object.
        /// </summary>
        private static readonly object lockObj = new object();
        private static volatile ComPort instance;
        public SerialPort Serial_port;
        /// <summary>
        /// Ports whose open probe threw, for example because another program holds them.
        /// Get_available_port_names re-probes them and moves any that now open back into
        /// ports_name.
        /// </summary>
        private static List<string> Locked_comports;
        /// <summary>
        /// COM names parsed from WMI Win32_PnPEntity captions. This list, not
        /// SerialPort.GetPortNames, is what the startup probe checks.
        /// </summary>
        private static List<string> Computer_comports;
        /// <summary>
        /// Baseline snapshot from SerialPort.GetPortNames. RaisePortsChangedIfNecessary compares
        /// against it to find added or removed ports.
        /// </summary>
        private static List<string> All_ports;
        /// <summary>
        /// The published port list. It is static, so the watchers' static handler and every caller
        /// share one list, which can hold duplicates. Readers return Distinct copies.
        /// </summary>
        private static List<string> ports_name;
        /// <summary>
        /// Handed to the base class as Robot_get_configuration_wait_time.
        /// </summary>
        private const int ROBOT_GET_CONFIGURATION_WAIT_TIME = 150;
        public static Mutex com_port_mutex;
        /// <summary>
        /// The WMI watchers are static and started in Get_available_ports. Their handlers run on
        /// WMI threads, not on the caller's thread.
        /// </summary>
        static ManagementEventWatcher arrival;
        static ManagementEventWatcher removal;
        static ManagementEventWatcher configuration_changed;
        static ManagementEventWatcher docking;

        private const Parity PARITY = Parity.None;
        private const byte DATA_BITS = 8;
        private const StopBits STOP_BIT = StopBits.One;
        private const Handshake HAND_SHAKE = Handshake.None;
        private const bool DTR_ENABLE = false;
        private const int WRITE_TIMEOUT = 5000;
        private const int MAX_CONNECTION_RETRY = 5;

        /// <summary>
        /// Creates the port on first use with double-checked locking. On later calls it only swaps
        /// in the caller's AutoResetEvent, so incoming-data signals go to the most recent caller.
        /// </summary>
        public static ComPort Instance(ref AutoResetEvent incoming_byte_auto_reset_event)
        {
            if (instance == null)
            {
                lock (lockObj)
                {
                    if (instance == null)
                    {
                        instance = new ComPort(ref incoming_byte_auto_reset_event);
                    }
                }
            }
            else
            {
                instance.Incoming_byte_auto_reset_event = incoming_byte_auto_reset_event;
            }
            return instance;
        }
        public List<string> Ports_name
        {
            get
            {
                return ports_name;
            }
            set
            {
                ports_name = value;
            }
        }
        /// <summary>
        /// Sets fixed line parameters (no parity, 8 data bits, one stop bit, no handshake, DTR off)
        /// and discovers and publishes the ports. It then hooks DataReceived and allocates the
        /// cyclic receive buffer shared with the base class. PortName and BaudRate are set later by
        /// Update_port_parameters.
        /// </summary>
        public ComPort(ref AutoResetEvent incoming_byte_auto_reset_event) : base(ref incoming_byte_auto_reset_event)
        {
            Receive_buffer_cyclic_index = 0;

            Serial_port = new SerialPort();
            Serial_port.Parity = PARITY;
            Serial_port.DataBits = DATA_BITS;
            Serial_port.StopBits = STOP_BIT;
            Serial_port.Handshake = HAND_SHAKE;
            Serial_port.DtrEnable = DTR_ENABLE;
            Serial_port.WriteTimeout = WRITE_TIMEOUT;
            // The write timeout stays at 500 ms while port discovery runs, and is set back to
            // WRITE_TIMEOUT afterwards.
            Serial_port.WriteTimeout = 500;
            Ports_name = Get_available_ports();
            Manager.Publish(new ServerSettingEvent() { Server_com_ports = Ports_name });
            Serial_port.WriteTimeout = WRITE_TIMEOUT;
            // A threshold of 1 raises DataReceived as soon as any byte arrives.
            Serial_port.ReceivedBytesThreshold = 1;
            Serial_port.DataReceived += new SerialDataReceivedEventHandler(Incoming_Handler);

            Incomming_buffer = new byte[COM_INCOMING_BUFFER_BYTES_NUMBER_MAX];
            Communication_port = Serial_port;
            Robot_get_configuration_wait_time = ROBOT_GET_CONFIGURATION_WAIT_TIME;                    
        }
        /// <summary>
        /// Builds the COM list from WMI captions, starts the device-change watchers, and returns
        /// only the ports that survive an open/close probe. A WMI failure while starting the
        /// watchers is logged and the probe still runs.
        /// </summary>
        private List<string> Get_available_ports()
        {
            Computer_comports = new List<string>();
            Locked_comports = new List<string>();
            All_ports = SerialPort.GetPortNames().ToList();
            var searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPEntity");
            string current_com = "";
            foreach (ManagementObject obj in searcher.Get())
            {
                if (obj["Caption"] != null && obj["Caption"].ToString().Contains("(COM"))
                {
                    // For a caption such as "USB Serial Device (COM3)", the substring after "(" is
                    // "COM3)" and the next line drops the final ")" to leave "COM3".
                    current_com = obj["Caption"].ToString().Substring(obj["Caption"].ToString().IndexOf("(COM") + 1);
                    current_com = current_com.Remove(current_com.Length - 1);
                    Computer_comports.Add(current_com);
                }
            }
            try
            {
                // Win32_DeviceChangeEvent types: 1 configuration changed, 2 device arrival, 3
                // device removal, 4 docking.
                var query_insertion    = new WqlEventQuery("SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 2");
                var query_removal      = new WqlEventQuery("SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 3");
                var query_modification = new WqlEventQuery("SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 1");
                var query_docking      = new WqlEventQuery("SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 4");
                arrival               = new ManagementEventWatcher(query_insertion);
                removal               = new ManagementEventWatcher(query_removal);
                configuration_changed = new ManagementEventWatcher(query_modification);
                docking               = new ManagementEventWatcher(query_docking);
                arrival               .EventArrived += (object o, EventArrivedEventArgs args) => RaisePortsChangedIfNecessary(EventType.Insertion);
                removal               .EventArrived += (object sender, EventArrivedEventArgs eventArgs) => RaisePortsChangedIfNecessary(EventType.Removal);
                // Configuration-change and docking events are handled as removals, so they can
                // only drop vanished ports and never add new ones.
                configuration_changed .EventArrived += (object o, EventArrivedEventArgs args) => RaisePortsChangedIfNecessary(EventType.Removal);
                docking               .EventArrived += (object o, EventArrivedEventArgs args) => RaisePortsChangedIfNecessary(EventType.Removal);
                arrival.Start();
                removal.Start();
                configuration_changed.Start();
                docking.Start();
            }
            catch (ManagementException e)
            {
                Manager.Catch_exception(e, "Get_available_ports");
            }
            List<string> available =  Check_for_available_ports(Computer_comports);
            return available;
        }
        /// <summary>
        /// Opens and closes each named port on a temporary SerialPort. Those that succeed are
        /// returned, and those that throw go to Locked_comports. The currently open port is
        /// appended afterwards because the probe cannot open a port this object already holds.
        /// </summary>
        private List<string> Check_for_available_ports(List<string> port_names)
        {
            List<string> available = new List<string>();
            SerialPort serial       = new SerialPort();
            foreach (string current_port in port_names)
            {
                try
                {
                    serial.PortName = current_port;
                    // The probe object is reused across names. Closing it first keeps a port left
                    // open from an earlier iteration from blocking the next Open.
                    if (serial.IsOpen) serial.Close();
                    serial.Open();
                    serial.Close();
                    available.Add(current_port);
                }
                catch (Exception ex)
                {
                    // The Contains check keeps repeated probes from listing the same locked port
                    // twice.
                    if (!Locked_comports.Contains(current_port)) Locked_comports.Add(current_port); // <== Add the To the Locked ports
                    Manager.Catch_exception(ex, "Check_for_available_ports");
                    Manager.Add_data_to_log("check available ports exception", current_port + ex.Message, "Check_for_available_ports");
                }
            }

            //need to add the current port, i.e. if the port is active for another communication, it will not be added above
            if (Is_open()) available.Add(Serial_port.PortName);
            return available;
        }
        /// <summary>
        /// Compares the live GetPortNames list with the All_ports baseline. Only the half that
        /// matches the event kind is applied. With baseline {COM1, COM3} and live {COM1, COM4}, an
        /// insertion adds COM4, while a removal-type event removes COM3. The baseline is refreshed
        /// only after a change, so the other half is picked up by a later event of its kind.
        /// </summary>
        private static void RaisePortsChangedIfNecessary(EventType eventType)
        {
            var gone_ports = All_ports.Except(SerialPort.GetPortNames().ToList()).ToList();
            var new_ports  = SerialPort.GetPortNames().ToList().Except(All_ports).ToList();
            bool changed = false;

            if (eventType == EventType.Insertion && new_ports.Count != 0)
            {
                changed = true;
                // Newly arrived ports are published without an open probe, unlike the ports found
                // at startup.
                ports_name.AddRange(new_ports);
            }
            else if (eventType == EventType.Removal && gone_ports.Count != 0)
            {
                changed = true;
                ports_name.RemoveAll(gone_ports.Contains);
            }

            if (changed)
            {
                All_ports = SerialPort.GetPortNames().ToList();
                Manager.Publish(new ServerSettingEvent() { Server_com_ports = ports_name});
            }
        }
        public override string Get_port_name()
        {
            return Serial_port.PortName;
        }
        /// <summary>
        /// Returns a de-duplicated copy; the shared list itself may still hold repeats.
        /// </summary>
        public override List<string> Get_ports_name()
        {
            return ports_name.Distinct().ToList();
        }
        /// <summary>
        /// Re-probes the locked ports, moves each one that now opens back into the published list,
        /// and returns a de-duplicated copy. No ServerSettingEvent is published for ports recovered
        /// this way.
        /// </summary>
        public override List<string> Get_available_port_names()
        {
            List<string> available = Check_for_available_ports(Locked_comports);
            if(available.Count > 0)
            {
                foreach (string port_name in available)
                {
                    Locked_comports.Remove(port_name);
                    Ports_name.Add(port_name);
                }
            }
            return Ports_name.Distinct().ToList();
        }
        /// <summary>
        /// Marks a port unusable. It publishes only when the port was in the list, and List.Remove
        /// takes out only the first occurrence of a duplicated name.
        /// </summary>
        public override void Add_new_locked_comport(string comport_name)
        {
            if (!Locked_comports.Contains(comport_name))
            {
                Locked_comports.Add(comport_name);
            }
            if (Ports_name.Contains(comport_name))
            {
                Ports_name.Remove(comport_name);
                Manager.Publish(new ServerSettingEvent() { Server_com_ports = ports_name });
            }
        }
        /// <summary>
        /// Runs on the SerialPort event thread. It drains everything waiting, writes it into the
        /// base class's cyclic buffer, and sets the event once per batch. Exceptions are logged so
        /// they do not escape into the serial event thread.
        /// </summary>
        public void Incoming_Handler(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                SerialPort sp = sender as SerialPort;
                while (sp.IsOpen && sp.BytesToRead > 0)
                {
                    // One read for all that is waiting: off Windows each read call costs about a
                    // millisecond, so byte by byte a frame would arrive only after the next request.
                    byte[] received = new byte[sp.BytesToRead];
                    int count = sp.Read(received, 0, received.Length);
                    for (int i = 0; i < count; i++)
                    {
                        Incomming_buffer[Receive_buffer_cyclic_index] = received[i];
                        // The index wraps to 0 after the last slot, so a reader that falls more
                        // than a full buffer behind sees old bytes overwritten.
                        Receive_buffer_cyclic_index = (Receive_buffer_cyclic_index + 1) % COM_INCOMING_BUFFER_BYTES_NUMBER_MAX;
                    }
                    Incoming_byte_auto_reset_event.Set();
                }
            }
            catch (Exception x)
            {
                Manager.Catch_exception(x, "Incoming_Handler");
            }
        }

        /// <summary>
        /// Opens only when a real port is selected and it is not already open. Unlike Open, it
        /// returns false for a port that is already open.
        /// </summary>
        public override bool Try_open()
        {
            if (Serial_port.PortName != "None" && !Is_open())
            {
                return Open();
            }
            else return false;
        }

        /// <summary>
        /// Returns true at once if already open. Otherwise it retries Serial_port.Open after each
        /// exception, up to max_connection_retry attempts, returning false when they are used up. A
        /// "None" port name returns false without retrying.
        /// </summary>
        public override bool Open(int max_connection_retry = MAX_CONNECTION_RETRY, bool send_user_message = false)
        {
            if (Serial_port.IsOpen) return true;
            else
            {
                int retry_counter = 0;
                while (retry_counter < max_connection_retry)
                {
                    try
                    {
                        if (Serial_port.PortName != "None")
                        {
                            Serial_port.Open();
                            return Serial_port.IsOpen;
                        }
                        else return false;
                    }
                    catch (Exception ex)
                    {
                        retry_counter = retry_counter + 1;
                        Manager.Catch_exception(ex, "Open");
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Drops unread input and then closes, retrying up to 4 times when either call throws. An
        /// already closed port counts as success.
        /// </summary>
        public override bool Close()
        {
            if (!Serial_port.IsOpen) return true;
            else
            {
                int retry_counter = 0;
                while (retry_counter < 4)
                {
                    try
                    {
                        if (Serial_port.PortName != "None")
                        {
                            Serial_port.DiscardInBuffer();
                            Serial_port.Close();
                            return !Serial_port.IsOpen;
                        }
                    }
                    catch (Exception ex)
                    {
                        retry_counter = retry_counter + 1;
                        Manager.Catch_exception(ex, "Close");
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Maps the robot type to its baud rate: RX uses 57600, and RC and RS use 19200. Any other
        /// type returns false without touching the port.
        /// </summary>
        public override bool Update_port_parameters( string port_name, GlobalVariables.RobotType robot_type)
        {
            switch (robot_type) {
                case GlobalVariables.RobotType.RX_robot:
                    return Update_port_parameters(port_name, 57600);
                case GlobalVariables.RobotType.RC_robot:
                    return Update_port_parameters(port_name, 19200);
                case GlobalVariables.RobotType.RS_robot:
                    return Update_port_parameters(port_name, 19200);
                case GlobalVariables.RobotType.None:
                    return false;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Returns true only when the name or baud rate actually changed. It returns false both
        /// when nothing changed and when setting a value threw. After a change the port is left
        /// closed and must be reopened with Open or Try_open.
        /// </summary>
        public override bool Update_port_parameters(string port_name, int baud_rate)
        {
            try
            {
                if (port_name != Serial_port.PortName || baud_rate != Serial_port.BaudRate)
                {
                    if (Serial_port.IsOpen)
                    {
                        // SerialPort does not allow PortName to change while the port is open, so
                        // it is closed first.
                        Serial_port.Close();
                    }
                    Serial_port.PortName = port_name;
                    Serial_port.BaudRate = baud_rate;
                    return true;
                }
                else return false;
            }
            catch(Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Sends the bytes only on an open port. A write error, such as passing the WRITE_TIMEOUT
        /// limit, is logged and closes the port so that a later Try_open reopens it.
        /// </summary>
        public override bool Write (byte[] packet_to_send, int offset, int count)
        {
            try
            {
                if (Is_open())
                {
                    Serial_port.Write(packet_to_send, offset, count);
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                Manager.Catch_exception(ex, "Write");
                if (Serial_port.IsOpen) Close();
                return false;
            }
        }
        public override bool Is_open()
        {
            if (Serial_port != null)return Serial_port.IsOpen;
            else return false;
        }
        /// <summary>
        /// A closed port counts as empty.
        /// </summary>
        public override bool Is_buffer_empty()
        {
            if (Serial_port.IsOpen)
            {
                return Serial_port.BytesToRead <= 0;
            }
            else return true;
        }
        /// <summary>
        /// Reads straight from the port for up to 2 seconds or until the buffer is full, whichever
        /// comes first. It always returns a buffer of COM_INCOMING_BUFFER_BYTES_NUMBER_MAX bytes
        /// whose unused tail is zero, and the count of bytes read is not returned.
        /// </summary>
        public override Byte[] Read_all()
        {
            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            Byte[] temp_buffer = new Byte[COM_INCOMING_BUFFER_BYTES_NUMBER_MAX];
            int end_time = 2000;
            int offset_counter = 0;
            int read_counter = 0;

            timer.Start();
            while (Serial_port.BytesToRead > 0 && offset_counter < temp_buffer.Length && timer.ElapsedMilliseconds < end_time)
            {
                read_counter = Math.Min(Serial_port.BytesToRead, temp_buffer.Length - offset_counter);
                offset_counter += Serial_port.Read(temp_buffer, offset_counter, read_counter);
            }
            timer.Restart();
            timer.Stop();
            return temp_buffer;
        }
        /// <summary>
        /// SerialPort.ReadByte blocks until a byte arrives or the port's read timeout passes. Its
        /// int result is turned into a byte through a string.
        /// </summary>
        public override byte Read_byte()
        {
            return byte.Parse(Serial_port.ReadByte().ToString());
        }

        public override void Discard_in_buffer()
        {
            if (Serial_port.IsOpen)
            {
                Serial_port.DiscardInBuffer();
            }
        }
        public void Discard_out_buffer()
        {
            if (Serial_port.IsOpen)
            {
                Serial_port.DiscardOutBuffer();
            }
        }
        public int Baud_rate()
        {
            return Serial_port.BaudRate;
        }
        public override int Bytes_to_read()
        {
            return Serial_port.BytesToRead;
        }
        /// <summary>
        /// Blocks until the port's NewLine sequence arrives or the read timeout passes.
        /// </summary>
        public string Read_line()
        {
            return Serial_port.ReadLine();
        }
        public void Rts_enable(bool status)
        {
            Serial_port.RtsEnable = status;
        }
        /// <summary>
        /// Overrides the DTR_ENABLE value that the constructor set, for as long as the port stays
        /// configured.
        /// </summary>
        public void Dtr_enable(bool status)
        {
            Serial_port.DtrEnable = status;
        }
    }
}
