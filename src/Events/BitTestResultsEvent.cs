/*
 * Event payload for a bit-test result: output names and values, a pass flag, and error and warning
 * message lists.
 */
using System.Collections.Generic;

namespace Server.Events
{
    public class BitTestResultsEvent : BaseEventArgs
    {
        public List<string> Output_names;
        public List<string> Output_values;
        public List<string> Errors_messages;
        public List<string> Warnings_messages;
        public bool Test_pass;

        /// <summary>
        /// Test_pass defaults to true; the message lists start empty rather than null.
        /// </summary>
        public BitTestResultsEvent(List<string> output_names, List<string> output_values, bool test_pass = true)
        {
            Output_names = output_names;
            Output_values = output_values;
            Errors_messages = new List<string>();
            Warnings_messages = new List<string>();
            Test_pass = test_pass;
        }
    }
}
