/*
 * Event payload for a test result dialog: the test, a user message, an optional image path and the
 * labels for the two buttons.
 */
using Server.Global_Variables;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{
    public class TestResultEvent : BaseEventArgs
    {
        public string User_message;
        public string Image_path;
        public DialogsUserButton Ok_button_text;
        public DialogsUserButton Cancel_button_text;
        public TestType Test;
        /// <summary>
        /// The buttons default to Ok and Cancel and the image path defaults to null; the other
        /// values are stored as passed, with no null checks.
        /// </summary>
        public TestResultEvent(TestType test, string user_message, string image_path = null, DialogsUserButton ok_button_text = DialogsUserButton.Ok, 
            DialogsUserButton cancel_button_text = DialogsUserButton.Cancel, bool is_diagnostic_test = false, bool is_diagnostic_calibration = false)
        {
            Test = test;
            User_message = user_message;
            Image_path = image_path;
            Ok_button_text = ok_button_text;
            Cancel_button_text = cancel_button_text;
        }
    }
}
