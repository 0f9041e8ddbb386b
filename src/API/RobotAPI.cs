using Server.Communication_Types;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Server.Global_Variables;
using static Server.Global_Variables.GlobalVariables;

namespace Server.API
{
    /// <summary>
    /// General robot api class
    /// </summary>
    public abstract class RobotAPI : Device_Types.DeviceTypeAPI, Interfaces.IRobotAPI
    {
        #region Consts

        /// <summary>
        /// SYSTEM_OPERATION_STOP_EVENT_HISTORY_SIZE - the stop history constant
        /// </summary>
        public const int SYSTEM_OPERATION_STOP_EVENT_HISTORY_SIZE = 10;

        /// <summary>
        /// BATTERY_RUN_TIME_HISTORY_SIZE - battery runtime history size const
        /// </summary>
        public const int BATTERY_RUN_TIME_HISTORY_SIZE = 10;

        /// <summary>
        /// EMPTY_EEPROM - eeprom empty
        /// </summary>
        public const uint EMPTY_EEPROM = 4294967295;

        #endregion

        #region Variables

        /// <summary>
        /// Robot communication device
        /// </summary>
        public CommunicationType Robot_communication_device;

        /// <summary>
        /// incoming_byte_auto_reset_event - auto reset event to listen for incoming byte
        /// </summary>
        public static AutoResetEvent Incoming_byte_auto_reset_event;

        /// <summary>
        /// Find robot auto reset event
        /// </summary>
        public static AutoResetEvent Find_robot_auto_reset_event;
        
        /// <summary>
        /// Bit test id
        /// </summary>
        public static int Bit_test_id = 0;

        /// <summary>
        /// Is smart test
        /// </summary>
        public bool Is_smart_test;

        /// <summary>
        /// the packet id will be random for every new packet send. to bind response packet with send packet.
        /// </summary>
        private byte Packet_id_1;

        /// <summary>
        /// the packet id will be random for every new packet send. to bind response packet with send packet.
        /// </summary>
        private byte Packet_id_2;

        /// <summary>
        /// The regular thread that handles incoming messages.
        /// </summary>
        private static Thread incoming_communication_buffer_handler_thread;

        /// <summary>
        /// The regular thread that handles outgoing messages.
        /// </summary>
        private static Thread outgoing_communication_handler_thread;
        // Set while a new API object stops the threads of the one before; both loops wake at least
        // every THREAD_STOP_CHECK_TIME ms to see it.
        private static volatile bool communication_threads_stop;
        private const int THREAD_STOP_CHECK_TIME = 100;

        /// <summary>
        /// acknowledge_recived_auto_reset_event - acknowledge_recived auto reset event
        /// </summary>
        private static AutoResetEvent Acknowledge_recived_auto_reset_event;

        /// <summary>
        /// ble_connection event-waiting.
        /// </summary>
        public AutoResetEvent ble_connection_type;

        /// <summary>
        /// uart_connection event-waiting.
        /// </summary>
        public AutoResetEvent uart_connection_type;

        /// <summary>
        /// eeprom_params_received - eeprom_params_received auto reset event
        /// </summary>
        public AutoResetEvent Eeprom_params_received;

        /// <summary>
        /// acknowledge_recived - the event of if acknowledge has recived
        /// </summary>
        public static bool Acknowledge_recived = false;

        /// <summary>
        /// requested_eeprom_param_index -  last eeprom param index thath was get with Robot_get_eeprom_param()
        /// </summary>
        public static int Requested_eeprom_param_index = 0;

        /// <summary>
        /// requested_eeprom_param_value - last eeprom param value thath was get with Robot_get_eeprom_param()
        /// </summary>
        public static int Requested_eeprom_param_value = 0;

        /// <summary>
        /// requested_string_id - the requested string id
        /// </summary>
        public int Requested_string_id = 0;

        /// <summary>
        /// The local raw data string
        /// </summary>
        private String debug_raw_data;

        /// <summary>
        /// Debug recived data
        /// </summary>
        private DebugInfoType debug_recived_data;

        /// <summary>
        /// Held by each debug decoding task, so one frame is decoded at a time.
        /// </summary>
        private readonly object debug_lock = new object();

        /// <summary>
        /// received_string_id - the received last string id from robot
        /// </summary>
        public int Received_string_id = -1;

        /// <summary>
        /// found robot - last found robot in the find robot process as result
        /// </summary>
        private RobotType found_robot;

        /// <summary>
        /// The outgoing packets queue
        /// </summary>
        private static OutgoingPacketsQueue outgoing_packets_queue;

        /// <summary>
        /// response_info - robot response info.
        /// </summary>
        public List<ResponseInfoType> Response_info = Manager.Response_info;

        /// <summary>
        /// Counter of invalid incoming packets
        /// </summary>
        private int fail = 0;

        /// <summary>
        /// The robot connection type
        /// </summary>
        private static ConnectionType Robot_connection_type = ConnectionType.No_connection;

        #endregion

        #region Properties
        public virtual string[] Language_name
        {
            get
            { return null; }
        }

        /// <summary>
        /// Gets the Lawn_options_table columns names.
        /// </summary>
        /// <value>
        /// The lawn options table columns.
        /// </value>
        public virtual string[] Lawn_options_table_columns
        {
            get
            { return null; }
        }

        public virtual string[] Operation_events_log_table_columns
        {
            get
            { return null; }
        }
        public virtual string[] Battery_run_time_log_table_columns
        {
            get
            { return null; }
        }
        public virtual string[] Zone_area_name_in_meters
        {
            get
            { return null; }
        }
        public virtual string[] Zone_area_name_in_feet
        {
            get
            { return null; }
        }

        #endregion

        #region Enum
        /// <summary>
        /// eeprom parameter bitmap list
        /// </summary>
        public enum EepromParameterBitmap : int
        {
            bitmap_type_eeprom_index = 0xFF,
            bitmap_type_fixed_id = 0xFE,
            bitmap_type_bitmap_bit_0 = 0x01,
            bitmap_type_bitmap_bit_1 = 0x02,
            bitmap_type_bitmap_bit_2 = 0x04,
            bitmap_type_bitmap_bit_3 = 0x08,
            bitmap_type_bitmap_bit_4 = 0x10,
            bitmap_type_bitmap_bit_5 = 0x20,
            bitmap_type_bitmap_bit_6 = 0x40,
            bitmap_type_bitmap_bit_7 = 0x80,
        }

        /// <summary>
        /// api to availabe the parse of robot configuration packet
        /// </summary>
        private enum RobotConfigurationParameters : int
        {
            family_type = 0,
            software_configuration_id = 1,
            software_version_release_id = 2,
            mainboard_version = 3,
            Configuration = 4
        }

        /// <summary>
        /// Markers
        /// </summary>

        public enum Markers
        {
            MARKER_ID_DS_ZONE_MAIN = 0,
            MARKER_ID_DS_ZONE_A = 1,
            MARKER_ID_DS_ZONE_B = 2,
            MARKER_ID_MISC_1 = 3,
            MARKER_ID_MISC_2 = 4,
            MARKER_ID_MISC_3 = 5,
            MARKER_ID_MISC_4 = 6,
            MARKER_ID_MISC_5 = 7,
            MARKER_ID_MISC_6 = 8,
            MARKER_ID_MISC_7 = 9,
            MARKER_ID_MISC_8 = 10,
            MARKER_ID_MISC_9 = 11,
            MARKER_ID_MISC_10 = 12,
        };

        #endregion

        #region Functions

        public RobotAPI(ConnectionType connection_type) : base(connection_type, DeviceType.Robot)
        {
            Init_Robot_settings();
            
            Acknowledge_recived_auto_reset_event = new AutoResetEvent(true);
            uart_connection_type = new AutoResetEvent(false);
            ble_connection_type = new AutoResetEvent(false);
            Eeprom_params_received = new AutoResetEvent(true);
            Incoming_byte_auto_reset_event = new AutoResetEvent(false);
            Find_robot_auto_reset_event = new AutoResetEvent(false);
            
            Set_Connection_Type(connection_type);

            if (outgoing_packets_queue == null)
                outgoing_packets_queue = new OutgoingPacketsQueue();
            Bit_test_id = 0;

            // The threads of an API object built before this one stop before the new ones start.
            communication_threads_stop = true;
            incoming_communication_buffer_handler_thread?.Join();
            outgoing_communication_handler_thread?.Join();
            communication_threads_stop = false;

            incoming_communication_buffer_handler_thread = new Thread(Incoming_communication_handler)
            {
                IsBackground = true,
                Name = "Robot Api Incomming thread"
            };
            incoming_communication_buffer_handler_thread.Start();

            outgoing_communication_handler_thread = new Thread(Outgoing_communication_handler)
            {
                IsBackground = true,
                Name = "Robot Api Outgoing thread"
            };
            outgoing_communication_handler_thread.Start();
        }

        /// <summary>
        /// Inits the Robot settings.
        /// </summary>
        public void Init_Robot_settings()
        {
            debug_raw_data = String.Empty;
            Requested_string_id = 0;
            Packet_id_1 = 0;
            Packet_id_2 = 0;
            Received_all_robot_settings = false;
            Number_of_eeproms_in_robot = 0;
            Requested_eeprom_param_index = 0;
            Requested_eeprom_param_value = 0;
            Acknowledge_recived = false;
            debug_recived_data = new DebugInfoType();
            found_robot = RobotType.None;

        }

        /// <summary>
        /// Sets the type of the connection.
        /// </summary>
        /// <param name="connection_type">Type of the connection.</param>
        public void Set_Connection_Type(ConnectionType connection_type)
        {
            Robot_connection_type = (ConnectionType)connection_type;
            switch (connection_type)
            {
                case ConnectionType.Serial_port:
                    {
                        Robot_communication_device = ComPort.Instance(ref Incoming_byte_auto_reset_event);
                        break;
                    }
                case ConnectionType.Http_client:
                    {
                        Robot_communication_device = HttpClientDevice.Instance(ref Incoming_byte_auto_reset_event);
                        break;
                    }
            }
        }

        /// <summary>
        /// Incomings the communication handler.
        /// </summary>
        public override void Incoming_communication_handler()
        {
            byte data;
            int read_index = 0;
            // Frames are assembled in a 255-byte buffer because the length field in byte 1 is one
            // byte wide, so no frame can be longer than 255 bytes.
            byte[] incoming_packet = new byte[255];
            byte incoming_packet_state = 0;
            byte incoming_packet_index = 0;
            // Parser states: 0 hunts for the start word, 1 takes the length byte, 2 checks the
            // message type, and 3 collects bytes until the declared length is reached.
            while (!communication_threads_stop)
            {
                // The wait only happens when the communication device exposes an event; without
                // one the loop spins and reads nothing.
                if (Robot_communication_device.Incoming_byte_auto_reset_event != null)
                {
                    Robot_communication_device.Incoming_byte_auto_reset_event.WaitOne(THREAD_STOP_CHECK_TIME);
                    // The device fills a cyclic buffer, and this reader follows it with its own
                    // read_index until it catches up with the writer's index.
                    while (Robot_communication_device.Receive_buffer_cyclic_index != read_index)
                    {
                        data = Robot_communication_device.Incomming_buffer[read_index];
                        // The wrap at 1024 assumes the device's Incomming_buffer is exactly 1024
                        // bytes. If the buffer size changes, this modulus must change with it, or
                        // reads will drift away from the writer's data.
                        read_index = (read_index + 1) % 1024;

                        switch (incoming_packet_state)
                        {
                            case 0:
                                {
                                    if (data == (byte)GlobalVariables.API_MSG_PREAMBLE)
                                    {
                                        incoming_packet[0] = data;
                                        incoming_packet_state = 1;
                                    }
                                }
                                break;

                            case 1:
                                {
                                    // Byte 1 is stored without validation. The check against it
                                    // happens later in state 3, when incoming_packet_index reaches
                                    // this value.
                                    incoming_packet_state = 2;
                                    incoming_packet[1] = data;
                                    incoming_packet_index = 2;
                                    break;
                                }

                            case 2:
                                {
                                    incoming_packet[2] = data;
                                    // Only the listed reply types are collected. Any other byte in
                                    // the type position drops the frame and the parser goes back
                                    // to hunting for the start word.
                                    switch (data)
                                    {
                                        case (byte)GlobalVariables.GlobalParameterMessageType.MOTORCON_MESSAGE_TYPE_RESPONSE_ACKNOWLEDGE:
                                        case (byte)GlobalVariables.GlobalParameterMessageType.MOTORCON_MESSAGE_TYPE_RESPONSE_GET:
                                        case (byte)GlobalVariables.GlobalParameterMessageType.MOTORCON_MESSAGE_TYPE_RESPONSE_BLUETOOTH_GET:
                                        case (byte)GlobalVariables.GlobalParameterMessageType.MOTORCON_MESSAGE_TYPE_RESPONSE_TEST:
                                        case (byte)GlobalVariables.GlobalParameterMessageType.PRODUCT_TYPE_RESPONSE_DEBUG_DATA:
                                        case (byte)GlobalVariables.GlobalParameterMessageType.PRODUCT_TYPE_RESPONSE_DEBUG_STRING:
                                            {
                                                // After this the index is 3, so the first byte
                                                // stored in state 3 lands at incoming_packet[3],
                                                // directly after the type byte.
                                                ++incoming_packet_index;
                                                incoming_packet_state = 3;
                                                break;
                                            }
                                        default:
                                            {
                                                incoming_packet_state = 0;
                                                break;
                                            }
                                    }
                                    break;
                                }

                            case 3:
                                {
                                    // This guard stops a frame whose declared length is never
                                    // reached (for example a length byte below 4) from writing
                                    // past the end of the 255-byte buffer. The partial frame is
                                    // discarded.
                                    if (incoming_packet_index >= 255)
                                    {
                                        Robot_communication_device.Incoming_byte_auto_reset_event.Reset();
                                        incoming_packet_state = 0;
                                        incoming_packet_index = 0;
                                    }
                                    else
                                    {
                                        incoming_packet[incoming_packet_index] = data;
                                        ++incoming_packet_index;
                                        // A frame is complete when the number of stored bytes
                                        // equals the length byte. For example, with a length byte
                                        // of 10, the frame is handed off once bytes 0 to 9 have
                                        // been stored.
                                        if (incoming_packet_index == incoming_packet[1])
                                        {
                                            incoming_packet_state = 0;
                                            incoming_packet_index = 0;
                                            // The same buffer is reused for the next frame, so
                                            // anything that keeps the array past this call sees it
                                            // being overwritten. The debug path hands a copy to
                                            // its task.
                                            Analyze_incoming_communication_packet(incoming_packet);
                                            Robot_communication_device.Incoming_byte_auto_reset_event.Reset();
                                        }
                                    }
                                    break;
                                }
                            default:
                                {
                                    incoming_packet_state = 0;
                                    incoming_packet_index = 0;
                                    break;
                                }
                        }
                    }
                }
            }
        }
        /// The goal is to empty thread synchronously - to avoid robot incoming buffer overflow  
        public override void Outgoing_communication_handler()
        {
            while (!communication_threads_stop)
            {
                // The queue signals this event whenever packets are added. Packets are then sent
                // one at a time until the queue is empty, so the robot receives at most one frame
                // per Write call.
                outgoing_packets_queue.m_outgoing_communication_auto_reset_event.WaitOne(THREAD_STOP_CHECK_TIME);
                int count = outgoing_packets_queue.Count;

                while (count > 0)
                {
                    int index;
                    byte[] outgoing_packet = null;

                    // Index_get_by_priority is expected to return a position inside the current
                    // count. A negative or out-of-range result ends this pass, and any remaining
                    // packets wait for the next signal.
                    index = outgoing_packets_queue.Index_get_by_priority();//the packet with higher priority
                    if (index < 0 || index > count - 1) {
                        break;
                    }
                    // Only one timed-out packet is dropped per iteration. The replacement index
                    // from Index_get_by_priority is used without the range check above.
                    if (outgoing_packets_queue.Item_is_timeout(index))
                    {
                        outgoing_packets_queue.Dequeue(index);
                        index = outgoing_packets_queue.Index_get_by_priority();
                    }
                    OutgoingPacketsQueue.OutgoingPacketsQueueItem item = outgoing_packets_queue.Dequeue(index);
                    if (item != null) {
                        outgoing_packet = item.Values;
                    }
                    if (outgoing_packet != null)
                    {
                        // Byte 1 holds the total frame length. Packets shorter than their declared
                        // length are skipped rather than written partially.
                        if (outgoing_packet.Count() > 1 && (outgoing_packet.Count() >= outgoing_packet[1]))
                        {
                            {
                                if (Robot_communication_device.Is_open())
                                {
                                    // Packets taken from the queue while the device is closed are
                                    // discarded, not re-queued.
                                    Robot_communication_device.Write(outgoing_packet, 0, outgoing_packet[1]);
                                }
                            }
                        }
                    }
                    count  = outgoing_packets_queue.Count;
                }
            }
        }

        /// <summary>
        /// Robots the packet send.
        /// </summary>
        /// <param name="outgoing_packet">The outgoing packet.</param>
        public void Robot_packet_send(byte[] outgoing_packet)
        {
            object port = Robot_communication_device.Communication_port;
            // Every packet goes in with the same arguments 5 and 1, so any ordering between
            // packets comes from OutgoingPacketsQueue alone.
            outgoing_packets_queue.Enqueue(outgoing_packet, ref port, 5, 1);
        }

        /// <summary>
        /// Locks the specified mutex.
        /// </summary>
        /// <param name="mutex">The mutex.</param>
        /// <returns></returns>
        public bool Mutex_lock(Mutex mutex) //robot_send mutex
        {
            // Returns false if the mutex is not obtained within 5 ms. A caller that gets false
            // must not call Mutex_unlock, because ReleaseMutex throws on a mutex the thread does
            // not own.
            return ((mutex.WaitOne(5)) == true) ? true : false;
        }

        /// <summary>
        /// Unlocks the specified mutex.
        /// </summary>
        /// <param name="mutex">The mutex.</param>
        public void Mutex_unlock(Mutex mutex) //robot_send mutex
        {
            mutex.ReleaseMutex();
        }
        /// <summary>
        /// Finds the robot.
        /// Iterate all robot types until found one and return it.
        /// </summary>
        /// <param name="port">The port.</param>
        /// <returns></returns>
        public RobotType Find_robot(string port)
        {
            // Stale bytes are discarded first so that an old reply cannot satisfy the
            // configuration wait for the first robot type tried.
            Robot_communication_device.Discard_in_buffer();
            // Each robot type is tried in enum order. For a serial port, the port parameters
            // depend on the robot type, so the port is reconfigured on every attempt.
            foreach (RobotType _robotType in Enum.GetValues(typeof(RobotType)))
            {
                if (_robotType == RobotType.None)
                    continue;
                try
                {
                    Manager.Add_data_to_log("Search Robot", ("search for " + _robotType.ToString() + "on " + port), "Find_robot");
                    switch (Robot_connection_type)
                    {
                        case ConnectionType.Serial_port:
                            {
                                Robot_communication_device.Update_port_parameters(port, _robotType);
                            }break;
                    }
                    switch (Robot_connection_type)
                    {
                        case ConnectionType.Serial_port:
                            {
                                if (!(Robot_communication_device.Is_open()))
                                {
                                    Robot_communication_device.Try_open();
                                }
                                // The event is reset before sending so that only a configuration
                                // reply to this request can end the wait.
                                // Update_robot_configuration sets found_robot and then signals
                                // this event.
                                Find_robot_auto_reset_event.Reset();
                                Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("robot_configuration")));
                                if (Find_robot_auto_reset_event.WaitOne((int)(Robot_communication_device.Robot_get_configuration_wait_time)))
                                {
                                    return found_robot;
                                }
                                else
                                {
                                    // The serial port is closed after a timeout so that the next
                                    // robot type can reopen it with its own parameters.
                                    Robot_communication_device.Close();
                                }
                            }break;
                        case ConnectionType.Http_client: 
                            {
                                if (!Robot_communication_device.Is_open())
                                    Robot_communication_device.Try_open();

                                Find_robot_auto_reset_event.Reset();
                                Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("robot_configuration")));
                                if (Find_robot_auto_reset_event.WaitOne((int)(Robot_communication_device.Robot_get_configuration_wait_time)))
                                {
                                    return found_robot;
                                }
                            }break;
                    }
                    Thread.Sleep(10);
                }
                catch (Exception ex)
                {
                   // A port that refuses access (UnauthorizedAccessException or a subclass) is
                   // recorded as locked, and the search moves on to the next robot type.
                   if (ex is UnauthorizedAccessException)
                        Robot_communication_device.Add_new_locked_comport(port);
                    Manager.Add_data_to_log("Search Robot Exception", ex.Message, "Find_robot");
                    Manager.Catch_exception(ex, "Find_robot");
                    Robot_communication_device.Close();
                    continue;
                }
            }
            return RobotType.None;
        }
        
        /// <summary>
        /// Analyzes the incoming communication packet.
        /// </summary>
        /// <param name="incoming_packet">The incoming packet.</param>
        public virtual void Analyze_incoming_communication_packet(byte[] incoming_packet)
        {
            // A frame is accepted only when it starts with the start word, has a nonzero length,
            // and its last byte (at length - 1) equals the checksum computed over that length.
            // Rejected frames only increment fail.
            if ((incoming_packet[0] == (byte)GlobalVariables.API_MSG_PREAMBLE) && 
                (incoming_packet[1] > 0) && 
                (incoming_packet[incoming_packet[1] - 1] == GlobalFunctions.Check_sum(incoming_packet, incoming_packet[1])))
            {
                byte message_type = incoming_packet[2];
                int[] temp_array = new int[2];
                

                // The two packet-id bytes at offsets 4 and 5 are copied only when the frame is
                // long enough to contain them.
                if (incoming_packet[1] > 5)
                {
                    temp_array[0] = incoming_packet[4];
                    temp_array[1] = incoming_packet[5];
                }
                switch (message_type)
                {
                    // Debug event
                    case (int)GlobalParameterMessageType.PRODUCT_TYPE_RESPONSE_DEBUG_STRING:
                    case (int)GlobalParameterMessageType.PRODUCT_TYPE_RESPONSE_DEBUG_DATA:
                      {
                          if (Manager.Get_robot_debug_enable())
                          {
                              // Debug frames are decoded on a thread-pool task, which keeps the
                              // receive thread free. The task gets a copy of the frame, since the
                              // receive buffer is refilled by the next frame, and the tasks take
                              // turns on the debug fields.
                              byte[] debug_packet = (byte[])incoming_packet.Clone();
                              Task.Run(() => { lock (debug_lock) Analyze_incoming_communication_packet_debug(debug_packet); });
                          }
                      }
                      break;
                     case (int)GlobalParameterMessageType.MOTORCON_MESSAGE_TYPE_RESPONSE_BLUETOOTH_GET:
                      {
                          Robot_connection_type = GlobalVariables.ConnectionType.Ble;
                          ble_connection_type.Set();
                      }break;
                    case (int)GlobalParameterMessageType.MOTORCON_MESSAGE_TYPE_RESPONSE_GET:
                      {
                          byte apiId = incoming_packet[3];
                          // A plain GET reply that arrives while in Ble mode switches the stored
                          // connection type back to Serial_port and releases anyone waiting in
                          // Wait_for_uart_connection.
                          if (Robot_connection_type == GlobalVariables.ConnectionType.Ble)
                              Robot_connection_type = GlobalVariables.ConnectionType.Serial_port;

                          uart_connection_type.Set();
                          switch (Manager.Get_robot_api_message_id(incoming_packet[3]))
                          {
                              case "a2d":
                                  {
                                      Analyze_incoming_a2d_message(incoming_packet);
                                  }break;

                              case "telemetry":
                                  {
                                      Analyze_incoming_telemetry_message(incoming_packet);
                                  }break;

                              case "bit":
                                  {
                                      Analyze_incoming_bit_message(incoming_packet);
                                  }break;

                              case "acknowledge":
                                  {
                                      Analyze_incoming_acknowledge_message(incoming_packet);
                                  }break;

                              case "eeprom_param_get_default":
                              case "eeprom_param_get":
                                  {
                                      Analyze_incoming_eeprom_param_get_message(incoming_packet, apiId);
                                  }break;

                              case "eeprom_default_params_get":
                              case "eeprom_params_get":
                              case "external_data":
                              case "eeprom_params_get_1":
                                  {
                                      Analyze_incoming_eeprom_params_get_message(incoming_packet, apiId);
                                  }break;

                              case "robot_configuration":
                                  {
                                      // The configuration reply also releases any acknowledge
                                      // wait, so Wait_for_acknowledge returns true for a
                                      // configuration reply even if it is unrelated to the waited
                                      // packet.
                                      Acknowledge_recived_auto_reset_event.Set();
                                      Update_robot_configuration(incoming_packet);
                                  }break;
                              case "remote_control":
                                  {
                                      // not in use
                                  }break;

                              case "eeprom_string_get":
                                  {
                                      Analyze_incoming_eeprom_string_get_message(incoming_packet);
                                  }break;
                              case "miscellaneous":
                                  {
                                      Analyze_incoming_miscellaneous_message(incoming_packet);
                                  }break;
                              case "special_information":
                                  {
                                      Analyze_incoming_special_information_message(incoming_packet);
                                  }break;
                              case "rom_memory_test":
                                  {
                                      Analyze_incoming_rom_memory_test_message(incoming_packet);
                                  }break;
                              // Unknown API ids return before Api_params_returned is signalled and
                              // before the packet ids are recorded.
                              default:
                                  {
                                      // No match between enum and message id
                                      return;
                                  }
                          }
                          Manager.Api_params_returned.Set();
                          // Response_info is indexed by the API id byte, so every id the robot can
                          // send must have an entry in Manager.Response_info.
                          Response_info[apiId].packet_id[0] = incoming_packet[COM_PACKET_INDEX_INDICATION_1];
                          Response_info[apiId].packet_id[1] = incoming_packet[COM_PACKET_INDEX_INDICATION_2];

                      } break;
                    default:
                      {
                      }
                      break;
                }
                return;
            }
            this.fail++;
        }

        /// <summary>
        /// Analyzes the incoming a2d message.
        /// </summary>
        /// <param name="incoming_packet">The incoming packet.</param>
        public virtual void Analyze_incoming_a2d_message(byte[] incoming_packet)
        {
            int pots = incoming_packet[6];
            var a2d_parameters = Response_info[Manager.Get_robot_api_message_id("a2d")].api_parameters;
            // Each analog value is a 2-byte value starting at offset 7. The loop stops at the
            // reported pot count, at the number of parameter slots, or at the end of the array,
            // whichever comes first.
            for (int i = 0; i < pots && i < a2d_parameters.Count() && 7 + (i * 2) + 1 < incoming_packet.Length; i++)
            {
                Response_info[Manager.Get_robot_api_message_id("a2d")].api_parameters[i].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 7 + (i * 2));
            }
        }

        /// <summary>
        /// Analyzes the incoming eeprom parameters message.
        /// </summary>
        /// <param name="incoming_packet">The incoming packet.</param>
        public virtual void Analyze_incoming_eeprom_params_get_message(byte[] incoming_packet, int message_id)
        {
            // A reply counts only when its two packet-id bytes match the ids of the last packet
            // sent with random ids. Replies to earlier requests are ignored.
            if (incoming_packet[COM_PACKET_INDEX_INDICATION_1] == Packet_id_1 && incoming_packet[COM_PACKET_INDEX_INDICATION_2] == Packet_id_2)
            {
                int parameter_index = 1;
                // Slot 0 receives the value count. Seven bytes of the frame are framing, and each
                // value takes 4 bytes. For example, a 27-byte frame gives (27-7)/4 = 5 values.
                Response_info[message_id].api_parameters[0].parameter = ((incoming_packet[1] - 7) / 4);
                int parameters_count = Response_info[message_id].api_parameters.Count();
                // Values are read as 4-byte signed values starting at offset 6 and are stored from
                // slot 1 onward.
                for (int i = 6; i <= incoming_packet[1] - 5 && parameter_index < parameters_count && i + 3 < incoming_packet.Length; i += 4)
                {
                    long new_value = GlobalFunctions.Convert_byte_array_to_slong_value(incoming_packet, i);
                    Response_info[message_id].api_parameters[parameter_index].parameter = new_value;
                    parameter_index++;
                }
                Eeprom_params_received.Set();
            }
        }

        /// <summary>
        /// Analyzes the incoming bit message.
        /// </summary>
        /// <param name="incoming_packet">The incoming packet.</param>
        public virtual void Analyze_incoming_bit_message(byte[] incoming_packet)
        {
        }

        /// <summary>
        /// Analyzes the incoming telemetry message.
        /// </summary>
        /// <param name="incoming_packet">The incoming packet.</param>
        public virtual void Analyze_incoming_telemetry_message(byte[] incoming_packet)
        {
        }

        /// <summary>
        /// Analyzes the incoming acknowledge packet.
        /// </summary>
        /// <param name="incoming_packet">The incoming packet.</param>
        public virtual void Analyze_incoming_acknowledge_message(byte[] incoming_packet)
        {
            Response_info[Manager.Get_robot_api_message_id("acknowledge")].api_parameters[0].parameter = incoming_packet[COM_PACKET_INDEX_INDICATION_1];
            Response_info[Manager.Get_robot_api_message_id("acknowledge")].api_parameters[1].parameter = incoming_packet[COM_PACKET_INDEX_INDICATION_2];
            // The acknowledge event is set only when the ids match, but the ids received are
            // recorded in slots 0 and 1 even when they do not match.
            if (incoming_packet[COM_PACKET_INDEX_INDICATION_1] == Packet_id_1 && incoming_packet[COM_PACKET_INDEX_INDICATION_2] == Packet_id_2)
            {
                Acknowledge_recived_auto_reset_event.Set();
            }          
        }

        /// <summary>
        /// Analyzes the incoming eeprom parameter get message.
        /// </summary>
        /// <param name="incoming_packet">The incoming packet.</param>
        public virtual void Analyze_incoming_eeprom_param_get_message(byte[] incoming_packet, int message_id)
        {
            // The value is stored under the index of the most recent Robot_get_eeprom_param call.
            // If two requests are outstanding at once, both replies land in the later index.
            Response_info[message_id].api_parameters[Requested_eeprom_param_index].parameter = GlobalFunctions.Convert_byte_array_to_slong_value(incoming_packet, 6);
            Requested_eeprom_param_value = (int)GlobalFunctions.Convert_byte_array_to_slong_value(incoming_packet, 6);
            Eeprom_params_received.Set();                
        }       

        /// <summary>
        /// Analyzes the incoming eeprom string get message.
        /// </summary>
        /// <param name="incoming_packet">The incoming packet.</param>
        public virtual void Analyze_incoming_eeprom_string_get_message(byte[] incoming_packet)
        {
            Received_string_id = incoming_packet[5];
            int index = 0;
            try
            {
                Response_info[Manager.Get_robot_api_message_id("eeprom_string_get")].api_parameters[Received_string_id].parameter_string = String.Empty;

                // The string takes up the bytes between offset 6 and the trailing checksum. For
                // example, a 12-byte frame carries 12-7 = 5 characters.
                for (index = 0; index < incoming_packet[1] - 7; index++)
                {
                    // The string is stored in the slot of the id the reply carries in byte 5,
                    // Received_string_id. Any exception, for example an index outside the slots,
                    // is caught and logged and leaves a partial string.
                    Response_info[Manager.Get_robot_api_message_id("eeprom_string_get")].api_parameters[Received_string_id].parameter_string += Convert.ToChar(incoming_packet[6 + index]).ToString();
                }
            }
            catch (Exception exc)
            {
                Manager.Catch_exception(exc, "Analyze_incoming_eeprom_string_get_message");
            }
        }

        /// <summary>
        /// Analyzes the incoming misc message.
        /// </summary>
        /// <param name="incoming_packet">The incoming packet.</param>
        public virtual void Analyze_incoming_miscellaneous_message(byte[] incoming_packet)
        {

        }

        /// <summary>
        /// Analyzes the incoming special_information message.
        /// </summary>
        /// <param name="incoming_packet">The incoming packet.</param>
        public virtual void Analyze_incoming_special_information_message(byte[] incoming_packet)
        {
            // The frame holds a type byte at offset 6, followed by 2-byte values starting at
            // offset 7. Eight bytes are not values, so a 14-byte frame carries (14-8)/2 = 3
            // values.
            int special_information_quantity = (int)((incoming_packet[1] - 8) / 2);

            Response_info[Manager.Get_robot_api_message_id("special_information")].api_parameters[0].parameter = incoming_packet[6];
            Response_info[Manager.Get_robot_api_message_id("special_information")].api_parameters[1].parameter = special_information_quantity;

            int parameters_count = Response_info[Manager.Get_robot_api_message_id("special_information")].api_parameters.Count();
            for (int parameter_id = 0; parameter_id < special_information_quantity && parameter_id + 2 < parameters_count && 7 + (parameter_id * 2) + 1 < incoming_packet.Length; parameter_id++)
            {
                // Values are stored from slot 2 onward and read as signed 16-bit numbers.
                Response_info[Manager.Get_robot_api_message_id("special_information")].api_parameters[parameter_id + 2].parameter = GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 7 + (parameter_id * 2))); 
            }
        }

        /// <summary>
        /// Analyzes the incoming rom memory test message.
        /// </summary>
        /// <param name="incoming_packet">The incoming packet.</param>
        public virtual void Analyze_incoming_rom_memory_test_message(byte[] incoming_packet)
        {
            Response_info[Manager.Get_robot_api_message_id("rom_memory_test")].api_parameters[0].parameter = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, 6);
        }

        /// <summary>
        /// Analyzes the incoming communication packet debug.
        /// </summary>
        /// <param name="incoming_packet">The incoming packet.</param>
        public void Analyze_incoming_communication_packet_debug(byte[] incoming_packet)
        {
            List<string> debug_splited_strings = new List<string>();
            UTF8Encoding enc = new UTF8Encoding();

            //the debug data must be received only if the robot is connected
            if (Manager.Robot_info.Is_connected)
            {
                switch (incoming_packet[COM_PACKET_INDEX_MESSAGE_TYPE])
                {
                    case 9:
                        {
                            //debug string :  ==> parameters: id + string length,string type,the complete final 
                            debug_raw_data = enc.GetString(incoming_packet, 3, (int)(incoming_packet[COM_PACKET_INDEX_MESSAGE_SIZE] - 3 - 1)); // remove the final 'debug string ENTER'
                        }break;
                    case 10:
                        {
                            //debug data: ==> parameters: id + string length + data data type
                            switch (incoming_packet[3])
                            {
                                case 0:
                                    {   //unsigned char  
                                        debug_raw_data = String.Empty;
                                        // This is byte data: each byte from offset 4 onward is
                                        // printed as a signed value, and published after the
                                        // table lookup below, as the other data types are.
                                        for (int i = 1; i < incoming_packet[COM_PACKET_INDEX_MESSAGE_SIZE] - 3 - 2; i++)
                                        {
                                            debug_raw_data = debug_raw_data + GlobalFunctions.Convert_ubyte_to_sbyte(incoming_packet[3 + i]) + " ";
                                        }
                                    }break;
                                case 1:
                                    {   //short
                                        debug_raw_data = String.Empty;
                                        for (int i = 1; i < (incoming_packet[COM_PACKET_INDEX_MESSAGE_SIZE] - 3 - 2); i += 2)
                                        {
                                            byte[] arr = { incoming_packet[3 + i], incoming_packet[3 + i + 1] };
                                            debug_raw_data = debug_raw_data + GlobalFunctions.Convert_ushort_to_short(GlobalFunctions.Convert_byte_array_to_ushort_value(arr, 0)) + " ";
                                        }
                                    }break;
                                case 2:
                                    {  //long 
                                        debug_raw_data = String.Empty;
                                        for (int i = 1; i < incoming_packet[COM_PACKET_INDEX_MESSAGE_SIZE] - 3 - 2; i += 4)
                                        {
                                            byte[] arr = { incoming_packet[3 + i], incoming_packet[3 + i + 1], incoming_packet[3 + i + 2], incoming_packet[3 + i + 3] };
                                            debug_raw_data = debug_raw_data + GlobalFunctions.Convert_ulong_to_slong(GlobalFunctions.Convert_byte_array_to_ulong_value(arr, 0)) + " ";
                                        }
                                    }break;
                            }

                            try
                            {
                                // The data is split on spaces. Field 0 is the row prefix, and
                                // prefix "100" rows also carry a type in field 1 and a row number
                                // in field 2.
                                if (debug_raw_data.EndsWith(" ")) debug_raw_data = debug_raw_data.Remove(debug_raw_data.Count() - 1); // remove the final 'space' debug time-stamp ms 
                                debug_splited_strings = debug_raw_data.Split(' ').ToList();
                                int debug_type_number;
                                // If TryParse fails, the type and row numbers are left at 0, which
                                // is then used in the table match.
                                int.TryParse(debug_splited_strings[1], out debug_type_number);
                                int debug_row;
                                int.TryParse(debug_splited_strings[2], out debug_row);

                                string debug_prefix = debug_splited_strings[0];
                                if (debug_prefix == "100")
                                {
                                    // Find returns default for no match. If DebugInfoType is a
                                    // class, that means null, and the loop throws. The catch logs
                                    // the exception and the raw string is still published below.
                                    debug_recived_data = GlobalVariables.Debug_info_Table.Find(recived_debug =>
                                        recived_debug.Robot_type == Manager.Robot_info.Robot_type &&
                                        (int)recived_debug.Debug_type == debug_type_number &&
                                        recived_debug.Row_prefix == debug_prefix &&
                                        recived_debug.Debug_row_number == debug_row);

                                    for (int i = 0; i < debug_recived_data.Debug_data.Count; i++)
                                    {
                                        // Any row with fewer fields than the table entry expects
                                        // throws an out-of-range exception, which the catch
                                        // handles in the same way.
                                        debug_recived_data.Debug_data[i].Value = debug_splited_strings[i + 3]; // in this raw data all data start in index 3
                                    }
                                }
                                else
                                {
                                    debug_recived_data = GlobalVariables.Debug_info_Table.Find(recived_debug =>
                                        recived_debug.Robot_type == Manager.Robot_info.Robot_type &&
                                        recived_debug.Row_prefix == debug_prefix);
                                    for (int i = 0; i < debug_recived_data.Debug_data.Count; i++)
                                    {
                                        debug_recived_data.Debug_data[i].Value = debug_splited_strings[i + 2]; // in this raw data all data start in index 2
                                    }
                                }
                                Manager.Publish(new Events.DebugEvent(debug_raw_data, debug_recived_data));
                                return;
                            }
                            catch (Exception ex)
                            {
                                Manager.Catch_exception(ex, "Analyze_incoming_communication_packet_debug");
                            }
                        } break;
                }
                // This is reached for debug strings, for any failed decode, and for unknown
                // message type ids. Each publishes only the raw text.
                Manager.Publish(new Events.DebugEvent(debug_raw_data));
            }
        }

        public string Convert_area_robot_to_pc(long area)
        {
            string[] area_array;

            if (Properties.Settings.Default.distance_format_feet)
                area_array = Zone_area_name_in_feet;
            else
                area_array = Zone_area_name_in_meters;

            // An area code outside the table falls back to entry 0. The base class returns null
            // for both tables, so a derived class must provide them.
            if (area >= 0 && area < area_array.Length)
                return area_array[area];
            else
                return area_array[0];
        }

        public virtual DataTable Get_lawn_options_table()
        { 
            return null;
        }

        public virtual DataTable Get_operation_events_log_table()
        { return null; }

        public virtual DataTable Get_battery_run_time_log_table()
        { return null; }

        /// <summary>
        /// Gets the lawn options info from robot.
        /// </summary>
        /// <returns></returns>
        public virtual LawnOptionsInfo Get_lawn_options_info()
        {
            return null;
        }

        /// <summary>
        /// Gets the lawn options alternative info from robot.
        /// </summary>
        /// <returns></returns>
        public virtual LawnOptionsAlternativeInfo Get_lawn_options_alternative_info()
        {
            return null;
        }

        /// <summary>
        /// Sends the lawn options.
        /// </summary>
        /// <param name="lawn_options_info">The lawn options info.</param>
        /// <returns></returns>
        public virtual bool Send_lawn_options_info(LawnOptionsInfo lawn_options_info)
        {
            return false;
        }

        /// <summary>
        /// Sends the lawn options alternative.
        /// </summary>
        /// <param name="lawn_options_alt_info">The lawn options alternative info.</param>
        /// <returns></returns>
        public virtual bool Send_lawn_options_info(LawnOptionsAlternativeInfo lawn_options_alt_info)
        {
            return false;
        }

        /// <summary>
        /// Updates the robot configuration.
        /// </summary>
        /// <param name="incoming_packet">The incoming packet.</param>
        public virtual void Update_robot_configuration(byte[] incoming_packet)
        {
            // The reply is accepted only when the family byte at offset 4 is a defined robot type
            // other than None and the release id is nonzero. Any other reply leaves found_robot
            // unchanged and does not signal the find event.
            if ((incoming_packet[(int)RobotConfigurationParameters.family_type + 4] != (byte)RobotType.None) &&
                Enum.IsDefined(typeof(RobotType), (int)incoming_packet[(int)RobotConfigurationParameters.family_type + 4]) &&
                (GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, (int)RobotConfigurationParameters.software_version_release_id + 4) != 0))
            {
                Manager.Robot_info.Software_configuration_id = incoming_packet[(int)RobotConfigurationParameters.software_configuration_id + 4];
                Manager.Robot_info.Software_release_id = GlobalFunctions.Convert_byte_array_to_ushort_value(incoming_packet, (int)RobotConfigurationParameters.software_version_release_id + 4);
                // The mainboard version is read at offset 8, skipping offset 7. That skip is
                // consistent with the release id occupying two bytes, at offsets 6 and 7.
                Manager.Robot_info.Mainboard_version = incoming_packet[(int)RobotConfigurationParameters.mainboard_version + 5];
                Manager.Add_data_to_log("Check Robot Connection", ((GlobalVariables.RobotType)incoming_packet[(int)RobotConfigurationParameters.family_type + 4]).ToString(), "Update_robot_configuration");

                // Slot 0 is filled from Manager.Robot_info.Robot_type, which this method does not
                // set. It may still hold the previous value.
                Response_info[Manager.Get_robot_api_message_id("robot_configuration")].api_parameters[0].parameter = (int)Manager.Robot_info.Robot_type;
                Response_info[Manager.Get_robot_api_message_id("robot_configuration")].api_parameters[1].parameter = Manager.Robot_info.Software_configuration_id;
                Response_info[Manager.Get_robot_api_message_id("robot_configuration")].api_parameters[2].parameter = Manager.Robot_info.Software_release_id;
                Response_info[Manager.Get_robot_api_message_id("robot_configuration")].api_parameters[3].parameter = Manager.Robot_info.Mainboard_version;
                found_robot = (RobotType)incoming_packet[(int)RobotConfigurationParameters.family_type + 4];
               
                Find_robot_auto_reset_event.Set();
            }
        }

        /// <summary>
        /// Prepares the packet to send.
        /// </summary>
        /// <param name="message_id">The message identifier.</param>
        /// <param name="packet_id1">The packet identifier1.</param>
        /// <param name="packet_id2">The packet identifier2.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public virtual byte[] Robot_prepare_packet_to_send(int message_id, byte packet_id1 = 0, byte packet_id2 = 0, List<byte> parameters = null, int parameter_id = 0, byte bitmap = 0) 
        {
            // Random ids are generated only when the caller passes 0 and 0. They are stored in
            // Packet_id_1 and Packet_id_2 so that replies can be matched. Any explicit id leaves
            // the stored pair unchanged.
            if (packet_id1 == 0 && packet_id2 == 0)
                // The periodic requests' replies carry data where others echo the ids, so they
                // leave the stored pair to the request whose reply must match it.
                if (message_id != (byte)GlobalVariables.GlobalParameterMessageType.MOTORCON_MESSAGE_TYPE_PERFORM_BLUETOOTH_GET && message_id != (byte)GlobalVariables.GlobalParameterMessageType.MOTORCON_MESSAGE_TYPE_FINAL_TEST_ENABLE
                    && !new[] { "telemetry", "a2d", "robot_configuration" }.Contains(Manager.Get_robot_api_message_id(message_id)))
                {
                    // A new Random is created on every call. On .NET Framework it is seeded from
                    // the clock, so packets built in quick succession can get the same ids.
                    Random rnd = new Random();
                    byte[] id = new byte[2];
                    rnd.NextBytes(id);

                    Packet_id_1 = id[0];
                    Packet_id_2 = id[1];
                    // An acknowledge can only be for these ids from now on, so an earlier one is
                    // cleared before the packet is queued, not after.
                    Acknowledge_recived_auto_reset_event.Reset();

                    packet_id1 = Packet_id_1;
                    packet_id2 = Packet_id_2;
                }
            List<byte> outgoing_packet = new List<byte>();
            outgoing_packet.Add((byte)GlobalVariables.API_MSG_PREAMBLE);
            // The length byte counts every byte including the checksum. It is filled in once the
            // payload is complete.
            outgoing_packet.Add(0); // length, set later
            outgoing_packet.Add((byte)GlobalVariables.GlobalParameterMessageType.MOTORCON_MESSAGE_TYPE_RESPONSE_GET);
            outgoing_packet.Add((byte)message_id);
            outgoing_packet.Add(packet_id1);
            outgoing_packet.Add(packet_id2);
            switch (Manager.Get_robot_api_message_id(message_id))
            {
                case "a2d":
                    {
                        outgoing_packet.Add(255);
                    } break;

                case "bit":
                case "factory_default":
                    {
                        // For "bit" and "factory_default", a null parameters list makes AddRange
                        // throw.
                        outgoing_packet.AddRange(parameters);
                    } break;

                case "miscellaneous":
                    {
                        byte[] byte_user_parameter = GlobalFunctions.Convert_short_value_to_byte_array((short)parameter_id);
                        outgoing_packet.Add(byte_user_parameter[0]);
                        outgoing_packet.Add(byte_user_parameter[1]);
                        if (parameters != null)
                        {
                            foreach (byte b in parameters)
                            {
                                outgoing_packet.Add(b);
                            }
                        }

                    } break;
                case "eeprom_param_get":
                case "eeprom_string_get":
                    {
                        byte[] byte_user_parameter = GlobalFunctions.Convert_short_value_to_byte_array((short)parameter_id);
                        outgoing_packet.Add(byte_user_parameter[0]);
                        outgoing_packet.Add(byte_user_parameter[1]);
                        outgoing_packet.Add(bitmap);
                    } break;
                case "eeprom_default_params_get":
                case "eeprom_params_get":
                case "fake_button_press":
                case "drive_motor":
                case "mow_motor":
                    if (parameters != null)
                    {
                        foreach (byte b in parameters)
                        {
                            outgoing_packet.Add(b);
                        }
                    }
                    break;

                case "eeprom_param_set":
                case "eeprom_string_set":
                    {
                        byte[] byte_user_parameter = GlobalFunctions.Convert_short_value_to_byte_array((short)parameter_id);
                        outgoing_packet.Add(byte_user_parameter[0]);
                        outgoing_packet.Add(byte_user_parameter[1]);
                        outgoing_packet.Add(bitmap);
                        if (parameters != null)
                        {
                            foreach (byte b in parameters)
                            {
                                outgoing_packet.Add(b);
                            }
                        }
                    } break;

                case "external_data":
                    {
                        byte[] byte_user_parameter = GlobalFunctions.Convert_short_value_to_byte_array((short)parameter_id);
                        outgoing_packet.Add(byte_user_parameter[0]);
                        outgoing_packet.Add(byte_user_parameter[1]);
                        if (parameters != null)
                        {
                            foreach (byte b in parameters)
                            {
                                outgoing_packet.Add(b);
                            }
                        }
                    } break;

                case "special_information":
                    {
                        outgoing_packet.Add((byte)parameter_id);
                    } break;
            }
            // The added one accounts for the checksum byte. A packet longer than 255 bytes wraps
            // this length byte.
            outgoing_packet[COM_PACKET_INDEX_MESSAGE_SIZE] = (byte)(outgoing_packet.Count() + 1);
            // The checksum is computed over the first length bytes, while the array holds one
            // fewer. The receiver uses the same rule when it checks incoming frames.
            outgoing_packet.Add(GlobalFunctions.Check_sum(outgoing_packet.ToArray(), outgoing_packet[COM_PACKET_INDEX_MESSAGE_SIZE]));
            return outgoing_packet.ToArray();
           
        }

        /// <summary>
        /// Gets the robot configuration by sending id .
        /// </summary>
        /// <param name="wait_for_ack">if set to <c>true</c> [wait ack].</param>
        /// <param name="max_waiting_time">The maximum waiting time.</param>
        /// <returns></returns>
        public virtual RobotType Robot_get_configuration(bool wait_for_ack = false, int max_waiting_time = 500)
        {
            Find_robot_auto_reset_event.Reset();
            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("robot_configuration")));
            if (wait_for_ack)
            {
                // Without waiting, this returns the result from the last reply received, not one
                // for this request.
                if (Find_robot_auto_reset_event.WaitOne(max_waiting_time))
                    return found_robot;
                else
                    return RobotType.None;
            }
            else
                return found_robot;
        }

        /// <summary>
        /// Performs the factory default.
        /// </summary>
        /// <param name="factory_default_type">The factory default type.</param>
        /// <param name="wait_for_ack">if set to <c>true</c> [wait ack].</param>
        /// <param name="max_waiting_time">The maximum waiting time.</param>
        /// <returns></returns>
        public virtual bool Factory_default_performe(FactoryDefaultType factory_default_type, bool wait_for_ack = false, int max_waiting_time = 500)
        {
            List<byte> parameters = new List<byte>() { (byte)factory_default_type };

            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("factory_default"), 0, 0, parameters));

            if (wait_for_ack)
                return Wait_for_acknowledge(max_waiting_time);
            else
                return true;
        }

        /// <summary>
        /// Keeps the robot awake.
        /// No response is expected here.
        /// </summary>
        public virtual void Robot_keep_alive(int parameter_id = 0)
        {
            List<byte> parameters = new List<byte>() { (byte)GlobalVariables.MiscellaneousType.ekm_misc_bluetooth_option_request_wakeup };
            Robot_get_miscellaneous_data(parameter_id, parameters);
        }

        public virtual int Get_bit_test_id(string test_name)
        {
            return 0;
        }
        /// <summary>
        /// Robots the get telemetry.
        /// </summary>
        public virtual void Robot_get_telemetry()
        {
            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("telemetry")));
        }

        /// <summary>
        /// Resets the robot.
        /// </summary>
        /// <param name="wait_for_ack">if set to <c>true</c> [wait ack] the function will wait for acknowledge. if not the function will return true immidiatly. the acknowledge event will be set in Analyze_incoming_communication_packet().</param>
        /// <param name="max_waiting_time">The maximum waiting time.</param>
        /// <returns></returns>
        public virtual bool Reset(bool wait_for_ack = false, int max_waiting_time = 500)
        {
            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("reset")));
            if (wait_for_ack)
                return Wait_for_acknowledge(max_waiting_time);
            else
                return true;
        }

        /// <summary>
        /// A dummy test routine
        /// </summary>
        /// <param name="max_waiting_time">The maximum waiting time.</param>
        /// <returns></returns>
        public virtual bool Dummy(int max_waiting_time = 500)
        {
            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("dummy")));
            return Wait_for_acknowledge(max_waiting_time);
        }

        /// <summary>
        /// Robots the get special information.
        /// </summary>
        public virtual void Robot_get_special_information(int type)
        {
        }

        /// <summary>
        /// Sends the eeprom string get message to get a string from the robot.
        /// </summary>
        /// <param name="string_id">eeprom string identifiter</param>
        /// <returns></returns>
        public virtual bool Robot_get_eeprom_string(int string_id, bool wait_for_ack = false, int max_waiting_time = 500)
        {
            byte[] temp_array = GlobalFunctions.Convert_short_value_to_byte_array((short)string_id);
            Requested_string_id = string_id;
            // The fixed first id of 70 is not zero, so no random id is generated and the stored
            // Packet_id pair keeps its old value. The ack wait is met only by acknowledge or
            // configuration replies.
            this.Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("eeprom_string_get"), 70, temp_array[1], null, string_id, (byte)EepromParameterBitmap.bitmap_type_fixed_id));

            if (wait_for_ack)
                return Wait_for_acknowledge(max_waiting_time);
            else
                return true;
        }

        /// <summary>
        /// Robots the get analog data.
        /// </summary>
        public virtual void Robot_get_analog_data()
        {
            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("a2d")));
        }
        /// <summary>
        /// get eeprom parameter from robot and save received value in requested_eeprom_param_index and requested_eeprom_param_value
        /// each call to this function overwrite requested_eeprom_param_index and requested_eeprom_param_value
        /// </summary>
        /// <param name="param_id"></param>
        public virtual void Robot_get_eeprom_param(int param_id) 
        {
            // The index is recorded before sending because the reply handler stores the value
            // under this index.
            Requested_eeprom_param_index = param_id;
            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("eeprom_param_get"), 0, 0, null, param_id, (byte)EepromParameterBitmap.bitmap_type_fixed_id));
        }

        /// <summary>
        /// Robot_Get_EEPROM_Params()
        /// get param Id first to param Id last from robot
        /// </summary>
        /// <param name="param_id_first"></param>
        /// <param name="param_id_last"></param>
        /// <returns></returns>
        public virtual bool Robot_get_eeprom_params(int api_msg_id, short param_id_first, short param_id_last, bool get_defaults = false, bool wait_for_ack = false, int max_waiting_time = 500)
        {
            List<byte> user_parameters = GlobalFunctions.Convert_short_value_to_byte_array(param_id_first).ToList();
            user_parameters.AddRange(GlobalFunctions.Convert_short_value_to_byte_array(param_id_last).ToList());
            Robot_packet_send(Robot_prepare_packet_to_send(api_msg_id, 0, 0, user_parameters));
            if (wait_for_ack)
                return Wait_for_acknowledge(max_waiting_time);
            else
                return true;
        }

        /// <summary>
        /// Robots the performe get eeprom params default.
        /// </summary>
        /// <param name="param_id_first">The parameter identifier first.</param>
        /// <param name="param_id_last">The parameter identifier last.</param>
        /// <returns></returns>
        public virtual void Robot_get_eeprom_params_default(short param_id_first, short param_id_last)
        {
            List<byte> user_parameters = GlobalFunctions.Convert_short_value_to_byte_array(param_id_first).ToList();
            user_parameters.AddRange(GlobalFunctions.Convert_short_value_to_byte_array(param_id_last).ToList());

            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("eeprom_default_params_get"), 0, 0, user_parameters, 0, (byte)EepromParameterBitmap.bitmap_type_fixed_id));
        }

        /// <summary>
        /// Robot_get_misc_data()
        /// get misc_type parameter from robot.
        /// </summary>
        /// <returns></returns>
        public virtual bool Robot_get_miscellaneous_data(int parameter_id, List<byte> parameters, bool wait_for_ack = false, int max_waiting_time = 500)
        {
            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("miscellaneous"), 0, 0, parameters, parameter_id));
            if (wait_for_ack)
                return Wait_for_acknowledge(max_waiting_time);
            else
                return true;

        }
        /// <summary>
        /// Robots the start bit.
        /// </summary>
        /// <param name="bit_test_type">Type of the bit_test.</param>
        /// <param name="test_name">The test name.</param>
        /// <param name="param_to_change">The parameter to change.</param>
        public virtual void Robot_start_bit(byte bit_test_type, string test_name, Dictionary<int,string> param_to_change = null)
        {

        }
        /// <summary>
        /// Robots the start bit.
        /// </summary>
        /// <param name="bit_test_type">Type of the bit_test.</param>
        /// <param name="test_id">The test identifier.</param>
        /// <param name="param_to_change">The parameter to change.</param>
        public virtual void Robot_start_bit(byte bit_test_type, int test_id, Dictionary<int, string> param_to_change = null)
        {

        }

        /// <summary>
        /// set eeprom parameter param_id to param_value on the robot side
        /// </summary>
        /// <param name="param_id"></param>
        /// <param name="param_value"></param>
        /// <returns></returns>
        public virtual bool Robot_set_eeprom_param(int param_id, uint param_value)
        {
            List<byte> user_parameters = GlobalFunctions.Convert_long_value_to_byte_array(param_value).ToList();
            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("eeprom_param_set"), 0, 0, user_parameters, param_id, (byte)EepromParameterBitmap.bitmap_type_fixed_id));
            return Wait_for_acknowledge(1000);
        }

        /// <summary>
        /// Robot_set_eeprom_string()
        /// send set eeprom string packet to robot update string_id with new selected_value
        /// </summary>
        /// <param name="param_id"></param>
        /// <param name="param_value"></param>
        /// <returns></returns>
        public virtual bool Robot_set_eeprom_string(int param_id, string param_value)
        {
            List<byte> user_parameters = new List<byte>();
            // Characters outside ASCII become '?'. The length byte below wraps for strings longer
            // than 255 bytes.
            List<byte> value0x = Encoding.ASCII.GetBytes(param_value.ToCharArray()).ToList();

            user_parameters.Add((byte)value0x.Count); // insert string length
            foreach (byte value in value0x)
            {
                user_parameters.Add(value);
            }
            // Preparing the packet clears the acknowledge event, so an acknowledge that arrives
            // before the wait below still counts.
            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("eeprom_string_set"), 0, 0, user_parameters, param_id, (byte)EepromParameterBitmap.bitmap_type_fixed_id));

            if (!Acknowledge_recived_auto_reset_event.WaitOne(500))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Robots the get debug misc bitmap.
        /// </summary>
        public virtual void Robot_get_debug_misc_bitmap(int parameter_id = 0)
        {
            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("eeprom_param_get"), 0, 0, null, parameter_id, (byte)EepromParameterBitmap.bitmap_type_fixed_id));
        }

        /// <summary>
        /// Robots the set debug misc bitmap.
        /// </summary>
        /// <param name="param_value">The debug bitmap.</param>
        public virtual void Robot_set_debug_misc_bitmap(uint param_value, int parameter_id = 0)
        {
            Robot_set_eeprom_param(parameter_id, param_value);
        }

        /// <summary>
        /// Robots the fake button press.
        /// </summary>
        /// <param name="button_index">Index of the button.</param>
        public virtual void Robot_fake_button_press(byte button_index)
        {
            List<byte> parameters = new List<byte>() { button_index, (byte)EepromParameterBitmap.bitmap_type_fixed_id };
            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("fake_button_press"), 0, 0, parameters));
        }

        /// <summary>
        /// Final_test_enable()....
        /// </summary>
        public virtual void Final_test_enable()
        {
            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("final_test_enable")));
        }

        /// <summary>
        /// Zeros the acknowledge response parameters.
        /// </summary>
        public virtual void Robot_response_init()
        {
            Response_info[Manager.Get_robot_api_message_id("acknowledge")].api_parameters[0].parameter = 0;
            Response_info[Manager.Get_robot_api_message_id("acknowledge")].api_parameters[1].parameter = 0;
        }

        /// <summary>
        /// Mow motors enable.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <param name="left_pwm">The left PWM.</param>
        /// <param name="right_pwm">The right PWM.</param>
        /// <param name="left_direction">The left direction.</param>
        /// <param name="right_direction">The right direction.</param>
        public virtual void Mow_motors_enable(short time, byte left_pwm, byte right_pwm, byte left_direction, byte right_direction)
        {
        }

        /// <summary>
        /// Drive motors enable.
        /// </summary>
        /// <param name="left_direction">The left direction.</param>
        /// <param name="right_direction">The right direction.</param>
        /// <param name="left_pwm">The left PWM.</param>
        /// <param name="right_pwm">The right PWM.</param>
        public virtual void Drive_motors_enable(byte left_direction, byte right_direction, byte left_pwm, byte right_pwm)
        {
        }

        /// <summary>
        /// Sets the robot date time.
        /// </summary>
        public virtual void Set_robot_date_time()
        {
            List<byte> parameters = new List<byte>();
            byte[] time = new byte[8];

            time[0] = (byte)DateTime.Now.Day;
            time[1] = (byte)DateTime.Now.Month;
            time[2] = GlobalFunctions.Convert_short_value_to_byte_array((short)DateTime.Now.Year)[0];
            time[3] = GlobalFunctions.Convert_short_value_to_byte_array((short)DateTime.Now.Year)[1];
            time[4] = (byte)DateTime.Now.DayOfWeek;
            time[5] = (byte)DateTime.Now.Hour;
            time[6] = (byte)DateTime.Now.Minute;
            // Bit 0 of byte 7 is set for 12-hour time and bit 1 for any date pattern other than
            // dd/MM/yyyy. Both tests compare the exact pattern strings of the current culture.
            if(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.ToString()== "HH:mm")
                time[7] = 0; // Time Format 24H
            else
                time[7] = 1;
            if(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.ToString()== "dd/MM/yyyy")   // Date Format
                time[7] |= 0<<1;  // DD//MM/YYYY
            else
                time[7] |= 1 <<1;

            parameters = time.ToList();
            Robot_packet_send(Robot_prepare_packet_to_send(Manager.Get_robot_api_message_id("external_data"), 0, 0, parameters, Manager.Get_index_of_enum_value("ExternalDataType", "current_date_and_time")));

        }

        /// <summary>
        /// Gets the eeprom parameter names.
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<int, string> Get_eeprom_param_names()
        {
            return new Dictionary<int, string>();
        }
        /// <summary>
        /// Gets the eeprom string names.
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<int, string> Get_eeprom_string_names()
        {
            return new Dictionary<int, string>();
        }
        /// <summary>
        /// Gets the miscellaneous names.
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<int, string> Get_miscellaneous_names()
        {
            return new Dictionary<int, string>();
        }

        /// <summary>
        /// Robots the update eeprom param.
        /// </summary>
        /// <param name="parameter_id">Id of the parameter.</param>
        /// <param name="new_value">The new value.</param>
        /// <returns></returns>
        public bool Update_eeprom(int parameter_id, long new_value)
        {
            // Success requires both an acknowledge within 1000 ms and the Manager's stored value
            // equalling the new value. The value is cast to uint, so a negative new_value can
            // never compare equal.
            bool acknowledge = Robot_set_eeprom_param(parameter_id, (uint)new_value);
            long updating_value = Manager.Get_robot_eeprom_parameter_value_by_index((short)parameter_id);
            return acknowledge && (updating_value == new_value);
        }

        /// <summary>
        /// Erase the 0perations log as reseting all events to zeros
        /// </summary>
        public virtual void Erase_operation_log()
        {
        }
        /// <summary>
        /// Erase the battery run_time_log as reseting all events to zeros
        /// </summary>
        public virtual void Erase_battery_run_time_log()
        {            
        }

        public GlobalVariables.ConnectionType Get_robot_connection_type()
        {
            return Robot_connection_type;
        }

        public bool Wait_for_uart_connection(int max_waiting_time)
        {
            if (!uart_connection_type.WaitOne(max_waiting_time))
                return false;
            else
                return true;
        }
        public bool Wait_for_ble_connection(int max_waiting_time)
        {
            if (!ble_connection_type.WaitOne(max_waiting_time))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Waits for the acknowledge of the last sent packet.
        /// </summary> 
        public bool Wait_for_acknowledge(int max_waiting_time = 500)
        {
            Acknowledge_recived = false;
            // The event was cleared when the packet got its ids, so an acknowledge that arrived
            // between sending and this call still ends the wait.
            if (!Acknowledge_recived_auto_reset_event.WaitOne(max_waiting_time))
                return false;
            Acknowledge_recived = true;
            return true;
        }

        #endregion

    }
}
