/*
 * Event payload carrying a test tree plus flags for whether it is an update and whether it covers
 * tests or calibration.
 */
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{   
    public class UpdateTestTreeEvent : BaseEventArgs
    {
        public TestTreeType Test_tree;
        public bool Is_update;
        public bool Is_test;
        public bool Is_calibration;

        /// <summary>
        /// Defaults: is_update false, is_test true, is_calibration false.
        /// </summary>
        public UpdateTestTreeEvent(TestTreeType test_tree, bool is_update = false, bool is_test = true, bool is_calibration = false)
        {
            Test_tree = test_tree;
            Is_update = is_update;
            Is_test = is_test;
            Is_calibration = is_calibration;
        }
    }
}
