/*
 * Event payload for server connection results: test types, software versions, a message, and
 * nullable connection and download status fields.
 */
using System.Collections.Generic;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{   
    public class ServerConnectionEvent : BaseEventArgs
    {
        public List<TestType> Tests_type_table;
        public List<SoftwareVerions> Software_verions_table;
        public string Message;
        public bool? Remote_server_connection;
        public bool? Download_files;
        public int? Download_files_count;
        /// <summary>
        /// Only the test type list is required; the nullable bools and count stay null when
        /// omitted, so receivers can tell "not reported" apart from false or zero.
        /// </summary>
        public ServerConnectionEvent(List<TestType> tests_type, List<SoftwareVerions> software_verions_table = null, string message = null, bool? remote_server_connection = null,
            bool? download_files = null, int? download_files_count = null)
        {
            Tests_type_table = tests_type;
            Software_verions_table = software_verions_table;
            Message = message;
            Remote_server_connection = remote_server_connection;
            Download_files = download_files;
            Download_files_count = download_files_count;
        }
    }
}
