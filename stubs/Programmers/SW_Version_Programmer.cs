// Stand-in for the RS/RC firmware programmer assembly (SW_Version_Programmer.FormMain).
// args = { "False", file path, COM port, "True", "COMPort", baud rate, "0", "1" }; only args[1] is used.
// Start_programming() returns at once with m_result = 1; a background thread then reads the
// file page by page and ends with m_result = 2 (done) or 3 (file not readable, see user_info_str).
using System.Threading;
using Programmers;

namespace SW_Version_Programmer
{
    public class FormMain
    {
        public volatile int m_result;
        public volatile string user_info_str = "";
        private readonly string file_path;
        private uint received_pages;
        private uint total_pages;

        public FormMain(string[] args)
        {
            file_path = args != null && args.Length > 1 ? args[1] : null;
        }

        public uint Get_received_pages_number() => Volatile.Read(ref received_pages);
        public uint Get_total_pages_number() => Volatile.Read(ref total_pages);

        public void Start_programming()
        {
            received_pages = 0;
            total_pages = 0;
            user_info_str = "Programming";
            m_result = 1;
            new Thread(Program) { IsBackground = true, Name = "SW version programmer" }.Start();
        }

        private void Program()
        {
            string error = FirmwareFile.Send(file_path,
                total => Volatile.Write(ref total_pages, total),
                () => Interlocked.Increment(ref received_pages));
            if (error != null)
            {
                user_info_str = error;
                m_result = 3;
            }
            else
            {
                user_info_str = "Programming done";
                m_result = 2;
            }
        }
    }
}
