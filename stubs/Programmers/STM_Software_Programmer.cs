// Stand-in for the RX firmware programmer assembly (STM_Software_Programmer.FormMain).
// Start(silent, args) takes the same args as the RS/RC programmer (args[1] = file path);
// Software_version_program_start() blocks while it reads the file page by page and
// leaves m_result = 2 (done) or 3 (no file given or not readable).
using Programmers;

namespace STM_Software_Programmer
{
    public class FormMain
    {
        public volatile int m_result;
        private string file_path;

        public FormMain(object owner) { }

        public void Start(bool silent, string[] args)
        {
            file_path = args != null && args.Length > 1 ? args[1] : null;
        }

        public void Software_version_program_start()
        {
            m_result = 1;
            m_result = FirmwareFile.Send(file_path, total => { }, () => { }) == null ? 2 : 3;
        }
    }
}
