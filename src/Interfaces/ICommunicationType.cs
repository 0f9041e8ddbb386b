namespace Server.Interfaces
{
    public interface ICommunicationType
    {
        bool Close();
        /// <summary>
        /// max_connection_retry limits how many connection attempts are made; the user is only
        /// messaged when send_user_message is set.
        /// </summary>
        bool Open(int max_connection_retry, bool send_user_message = false);
        /// <summary>
        /// Sends count bytes of packet_to_send, starting at offset.
        /// </summary>
        bool Write(byte[] packet_to_send, int offset, int count);
        bool Is_buffer_empty();
        byte[] Read_all();
        byte Read_byte();
        void Discard_in_buffer();
        int Bytes_to_read();
        bool Is_open(); // checks if it is open;
        bool Try_open(); //try to open serial port if it is closed; 
    }    
}
