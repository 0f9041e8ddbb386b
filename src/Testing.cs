using Server.Device_Types;
using Server.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Server.Global_Variables;
using static Server.Global_Variables.GlobalVariables;

namespace Server
{
    /// <summary>
    /// This static class encapsulates supporting tests performance of robot and OP functionalities
    /// 
    /// </summary>
    public static class Testing
    {
        #region Fields

        private static Server.API.RobotAPI Robot_api;
        public const int TEST_END_SIGN = -1;
        private static TestType current_test;
        private static TestType First_diagnostic_test;
        private static int Current_bit_test_id;
        private static DialogsUserButton User_selected_button;
        public static bool Test_canceled;
        public static bool Bit_test_pass;
        private static CancellationTokenSource cancellation_token_source;

        #endregion Fields

        static Testing()
        {
            Bit_errors_messages = new List<string>();
            Bit_warnings_messages = new List<string>();
            Test_canceled = false;
            cancellation_token_source = new CancellationTokenSource();
            Current_bit_test_id = 0;
            current_test = new TestType();
            Bit_test_pass = false;
        }

        #region Public Methods

        /// <summary>
        /// This function sets the robot to test
        /// </summary>
        /// <param name="tested_robot"></param>
        /// <param name="deviceType"></param>
        public static void Set_Device_under_test(DeviceTypeAPI tested_robot, DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.Robot:
                    Testing.Robot_api = (Server.API.RobotAPI)tested_robot;

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Start test from Tests table, according to tested robot type 
        /// </summary>
        /// <param name="test_id">test id in Tests table</param>
        /// <returns>Test state</returns>
        public static async Task<TestState> Start_test(int test_id)
        {
            // Marks the previous test as canceled so its run loop, which only continues while its
            // own test's state is InProgress, leaves at its next check. The 150 ms pause gives it
            // time to do so before a new test replaces current_test.
            current_test.Test_state = TestState.Canceled;
            await Task.Delay(150);
            cancellation_token_source = new CancellationTokenSource();
            // The token is cancelled one second after start. The wait loops call
            // ThrowIfCancellationRequested only when Test_canceled is set, so they throw only
            // after that second has passed. Passing the token to Task.Run affects only whether the
            // task starts, not a run already under way.
            cancellation_token_source.CancelAfter(TimeSpan.FromSeconds(1));
            Test_canceled = false;
            // Tests are keyed by both robot type and test id, so the same test id can hold
            // different command chains for different robot types.
            current_test = Tests_type_table.Find(Test => (Test.Robot_type == (int)Manager.Robot_info.Robot_type) && (Test.Test_id == test_id));
            // The chain always starts at the command with the lowest Command_id, wherever it sits
            // in the list. Min throws on an empty command list.
            int command_index = current_test.Test_commands.FindIndex(command => command.Command_id == current_test.Test_commands.Min(id => id.Command_id));

            current_test.Current_command = current_test.Test_commands[command_index];
            current_test.Test_state = TestState.InProgress;
            // Kept as the outermost test so that Update_test_tree takes Show_in_tests from it even
            // while a nested diagnostic test is current.
            First_diagnostic_test = current_test;
            // The parameterless overload runs the loop until the state leaves InProgress and
            // returns that final state.
            Task<TestState> test_state_task = Task.Run(() => Start_test(), cancellation_token_source.Token);

            return await test_state_task;
        }

        /// <summary>
        /// This function is called with user response - 'OK' or 'Cancel' button was pressed
        /// </summary>
        /// <param name="user_selected_button">selected button by user for response</param>
        public static void User_response_ready(DialogsUserButton user_selected_button)
        {
            
            User_selected_button = user_selected_button;
            // Clearing this flag releases Waiting_for_user_resonse, which polls it every 500 ms.
            // User_selected_button is stored first so the result is in place when the wait ends.
            Manager.Wait_for_user_response = false;
        }

        /// <summary>
        /// This function is called with bit test results of Tests that runs internally
        /// </summary>
        /// <param name="bit_test_id">bit test id in Bit test table </param>
        /// <param name="output_names">output names</param>
        /// <param name="output_values">output values</param>
        /// <param name="bit_errors">bit status errors which represented by 32-bit number that every bit represents specific error</param>
        /// <param name="bit_warnings">bit status warnings which represented by 32-bit number that every bit represents specific warning</param>
        public static void Bit_result_handler(int bit_test_id, List<string> output_names, List<string> output_values, long bit_errors, long bit_warnings)
        {
            // Kept so that Diagnostic_bit_result_handler and Get_bit_error_ids look up messages
            // for the bit test that last reported.
            Current_bit_test_id = bit_test_id;
            BitTestResultsEvent bitTestResultsEvent = new BitTestResultsEvent(null, null);
            Bit_errors_messages = new List<string>();
            Bit_warnings_messages = new List<string>();
            Bit_test_errors_bit = new List<int>();
            bitTestResultsEvent.Output_names = output_names;
            bitTestResultsEvent.Output_values = output_values;
            // Any set bit counts as failure, even one with no message row. If no row matches, the
            // event still carries the text "Unknown error".
            if (bit_errors != 0)
            {
                bitTestResultsEvent.Test_pass = false;
                Bit_test_errors_bit = Get_bit_error_ids(Current_bit_test_id, Manager.Robot_info.Robot_type, bit_errors);
                bitTestResultsEvent.Errors_messages = Manager.Get_bit_error_messages(Current_bit_test_id, Manager.Robot_info.Robot_type, bit_errors);
                if (bitTestResultsEvent.Errors_messages.Count() == 0)
                    bitTestResultsEvent.Errors_messages.Add("Unknown error");
            }
            else
            {
                // Bit_test_pass is only set to true here, never reset. Callers clear it before
                // starting a bit test.
                Bit_test_pass = true;
            }
            if (bit_warnings != 0)
            {
                // Bit_warnings_messages was replaced with a new empty list above, so this event
                // carries an empty warnings list.
                bitTestResultsEvent.Warnings_messages = Bit_warnings_messages;
            }
            Manager.Publish(bitTestResultsEvent);
        }

        /// <summary>
        /// This tunction is called when diagnostic test is ended for result nalysis
        /// </summary>
        /// <param name="bit_errors">bit status errors which represented by 32-bit number that every bit represents specific error</param>
        /// <param name="bit_warnings">bit status warnings which represented by 32-bit number that every bit represents specific warning</param>
        public static void Diagnostic_bit_result_handler(long bit_errors, long bit_warnings)
        {
            // Cleared first so that a result with errors leaves the flag false.
            Bit_test_pass = false;
            if (bit_errors != 0)
            {
                long bit_mask = 1;
                // Only the low 32 bits of the long are examined. Higher bits are ignored.
                int max_bit_number = 32;

                /// table of Bit_test_error_message table in DB contains bit error name description and 
                /// hardware bit number. iterate over all errors of current bit test id and robot type and 
                /// add in dictionary bit name description and bit number in DB 
                Dictionary<int, string> bit_error_messages_db = new Dictionary<int, string>();
                // Builds a map from bit number to message for the current bit test and robot type.
                // Dictionary.Add throws if the table holds two rows with the same bit number for
                // that pair.
                foreach (BitTestErrorMessage row in Bit_test_error_messages_table)
                {
                    if ((row.test_id == Current_bit_test_id) && (row.robot_type == (int)Manager.Robot_info.Robot_type))
                    {
                        bit_error_messages_db.Add(row.error_bit_number, row.message);
                    }
                }
                /// Iterate over all the bits of bit_errors and check which bit is on. if it is on, Looking for
                /// the description for this bit in dictionary and add it to Bit_errors_messages lists.
                for (int bit = 0; bit < max_bit_number; bit++)
                {
                    // For example, bit_errors = 5 has bits 0 and 2 set. Messages are added for
                    // whichever of those two bits has a table row, in ascending bit order.
                    if ((bit_errors & bit_mask) != 0)
                    {
                        if (bit_error_messages_db.ContainsKey(bit))
                        {
                            // Appends to the lists that Start_bit_test emptied, so one result
                            // fills them.
                            Bit_errors_messages.Add(bit_error_messages_db[bit]);
                            Bit_test_errors_bit.Add(bit);
                        }
                    }
                    bit_mask = bit_mask << 1;
                }
                // A non-zero value with no known bits still yields one message, so the message
                // count stays above zero and the result reads as an error.
                if (Bit_errors_messages.Count() == 0)
                    Bit_errors_messages.Add("error number: " + bit_errors.ToString());
            }
            else
            {
                Bit_test_pass = true;
            }
            // Releases Waiting_for_bit_result. This happens on both pass and fail.
            Manager.Wait_for_bit_result = false;
        }

        /// <summary>
        /// This function is called to start bit test. 
        /// </summary>
        /// <param name="test_type">test type which is sent to slave in Robot_start_bit command</param>
        /// <param name="test_name">test name in string format, this format name is inserted to 'requester' field in buffer </param>
        /// <param name="param_to_change">comma separated list in string format of parameters to be replaced by another value, if empty string the whole parameters in start bit are empty</param>
        public static void Start_bit_test(byte test_type, string test_name, Dictionary<int, string> param_to_change = null)
        {
            // Both lists are emptied before the robot is asked to run, so results from an earlier
            // bit test cannot carry over.
            Bit_errors_messages = new List<string>();
            Bit_test_errors_bit = new List<int>();
            Robot_api.Robot_start_bit(test_type, test_name, param_to_change);
        }

        /// <summary>
        /// This function is called to start bit test. 
        /// </summary>
        /// <param name="test_type">test type which is sent to slave in Robot_start_bit command</param>
        /// <param name="test_id">test id which is in Bit_test table in DB. this id along some data is sent in start bit command</param>
        /// <param name="param_to_change">comma separated list in string format of parameters to be replaced by another value, if empty string the whole parameters in start bit are empty</param>
        public static void Start_bit_test(byte test_type, int test_id, Dictionary<int, string> param_to_change = null)
        {
            Bit_errors_messages = new List<string>();
            Bit_test_errors_bit = new List<int>();
            Robot_api.Robot_start_bit(test_type, test_id, param_to_change);
        }

        /// <summary>
        /// This function is called to get specific bits number from 32 bit number. It searches in
        /// Bit_test_error_messages table for accoring tet_id and robot type, the bit numbers are stored in 
        /// list which returned in function
        /// </summary>
        /// <param name="bit_test_id">test id</param>
        /// <param name="robot_type">robot type</param>
        /// <param name="error_number">32 bit number in which every bit represents uique error</param>
        /// <returns></returns>
        public static List<int> Get_bit_error_ids(int bit_test_id, RobotType robot_type, long error_number)
        {
            long bit_mask = 1;
            // Same 32-bit scan as Diagnostic_bit_result_handler, but it returns the bit numbers
            // instead of the messages. Bits with no table row are left out, so a value of 0 or one
            // with only unknown bits gives an empty list.
            int max_bit_number = 32;
            Dictionary<int, string> bit_error_messages_db = new Dictionary<int, string>();
            List<int> errorIds = new List<int>();

            /// table of Bit_test_error_message table in DB contains bit error name description and 
            /// hardware bit number. iterate over all errors of current bit test id and robot type and 
            /// add in dictionary bit name description and bit number in DB 
            foreach (BitTestErrorMessage row in Bit_test_error_messages_table)
            {
                if ((row.test_id == bit_test_id) && (row.robot_type == (int)robot_type))
                {
                    // Throws on a duplicate bit number for the same test and robot type.
                    bit_error_messages_db.Add(row.error_bit_number, row.message);
                }
            }

            /// Iterate over all the bits of bit_errors and check which bit is on. if it is on, Looking for
            /// and take the bit number from dictionary and add it to errorIds lists.
            for (int bit = 0; bit < max_bit_number; bit++)
            {
                if ((error_number & bit_mask) != 0)
                {
                    if (bit_error_messages_db.ContainsKey(bit))
                    {
                        errorIds.Add(bit);
                    }
                }
                bit_mask = bit_mask << 1;
            }
            return errorIds;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Runs the commands of the current test one after another while the test is in progress
        /// </summary>
        /// <returns>Test state</returns>
        private static async Task<TestState> Start_test()
        {
            TestType test = current_test;
            try
            {
                // Each pass handles exactly one command: perform it, sample its results, judge
                // them, record them, pick the next command, then wait the command's own Delay in
                // milliseconds. The loop ends only when some step moves the Test_state of the
                // test it started with away from InProgress, so a run that a newer test canceled
                // does not go on with the newer one.
                while (test.Test_state == TestState.InProgress)
                {
                    await Test_command_performe(current_test.Current_command);
                    await Get_command_results(current_test.Current_command);
                    Analize_command_results(current_test.Current_command);
                    Update_test_tree(current_test.Current_command);
                    await handle_diagnostic_find_next_command(current_test.Current_command);
                    await Task.Delay(current_test.Current_command.Delay);
                }
                return current_test.Test_state;
            }
            catch (Exception ex)
            {
                // Any exception ends the chain and reports Unknown instead of a pass or fail
                // state.
                Manager.Catch_exception(ex, "Start_test");
                return TestState.Unknown;
            }
        }

        /// <summary>
        /// This process handles a single command in Test.
        /// First, it sends an event to print a message / question to the user. If the command is telemetry / bit command, it invokes a request for telemetry / bit tests. After updating the robot parameters, it sends a message to the robot. If there is no user response received for the number of seconds configured in Manager, it sets the test state to Cancel. Otherwise, the user's response will be sent as a response to the message command.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private static async Task Test_command_performe(TestCommandType command)
        {

            // The prompt for the command is shown and awaited before the command acts. It is
            // skipped when there is neither text nor image.
            await Send_test_message_event(command.User_message, command.Image_path, command.Ok_button_text, command.Cancel_button_text);
            switch (command.Command_function)
            {
                case TestFunctions.Diagnostic:
                    // Runs the referenced internal command before the nested test is swapped in,
                    // while current_test is still the outer test, so the lookup searches the outer
                    // test's commands.
                    await Check_for_internal_command(command);
                    // The nested test runs through the same loop, recursively, on current_test.
                    // The outer test is restored afterwards, so the outer chain resumes at the
                    // same command.
                    TestType original_test = current_test;
                    current_test = Tests_type_table.Find(Test => ((Test.Robot_type == (int)Manager.Robot_info.Robot_type) && (Test.Test_id == command.Internal_test_id)));
                    int command_index = current_test.Test_commands.FindIndex(new_command => new_command.Command_id == current_test.Test_commands.Min(id => id.Command_id));
                    current_test.Current_command = current_test.Test_commands[command_index];
                    current_test.Test_state = TestState.InProgress;
                    TestState diagnostic_test_state = await Start_test();
                    // Saved on the command so that Get_command_results and Analize_command_results
                    // can judge the nested outcome.
                    command.Internal_test_result = diagnostic_test_state;
                    current_test = original_test;
                    break;
                case TestFunctions.User_message:
                case TestFunctions.User_question:
                    await Check_for_internal_command(command);
                    break;
                case TestFunctions.Api:
                    string robot_message_id;
                    robot_message_id = Manager.Get_robot_api_message_id(command.Api_message_id); /// get robot message id in format (rc_test,rsc_start_bit and etc )   

                    switch (robot_message_id)
                    {
                        case ("bit"):

                            Dictionary<int, string> param_to_change = null;
                            // Each parsed entry pairs range1 keys with range2 values by position.
                            // Dictionary.Add throws if the same key appears twice. With no
                            // entries, null is passed and no parameters are replaced.
                            List<DBComplexStringParse> db_complex_string = GlobalFunctions.Convert_db_complex_string_to_list(command.Parameters_to_change);
                            if (db_complex_string.Count > 0)
                            {
                                param_to_change = new Dictionary<int, string>();
                                foreach (DBComplexStringParse entry in db_complex_string)
                                {
                                    for (int i = 0; i < entry.range1.Count; i++)
                                    {
                                        param_to_change.Add(entry.range1[i], entry.range2[i].ToString());
                                    }
                                }
                            }
                            // Cleared before the start so that only a result for this run can set
                            // it to true.
                            Bit_test_pass = false;
                            // Set before the start because the result handlers use it to find
                            // messages for this test.
                            Current_bit_test_id = command.Api_test_id;
                            Start_bit_test(command.Api_test_type, command.Api_test_id, param_to_change);
                            await Check_for_internal_command(command);
                            // Without Wait_for_result, sampling begins straight away and may read
                            // error messages before the robot has reported.
                            if (command.Wait_for_result)
                                await Waiting_for_bit_result();
                            break;
                        case ("telemetry"):
                            await Check_for_internal_command(command);
                            // Only requests fresh telemetry. The value is read later by index in
                            // Get_command_results.
                            Manager.Get_robot_telemetry();
                            break;
                        default:

                            // Here only the range2 values are sent, each cast to a byte in order.
                            // The range1 keys are not used. With no entries, null is passed as the
                            // parameter list.
                            List<byte> parameters = null;
                            db_complex_string = GlobalFunctions.Convert_db_complex_string_to_list(command.Parameters_to_change);
                            if (db_complex_string.Count > 0)
                            {
                                parameters = new List<byte>();
                                foreach (DBComplexStringParse entry in db_complex_string)
                                {
                                    for (int i = 0; i < entry.range1.Count; i++)
                                    {

                                        parameters.Add((byte)entry.range2[i]);
                                    }
                                }
                            }
                            await Check_for_internal_command(command);
                            Robot_api.Robot_packet_send(Robot_api.Robot_prepare_packet_to_send(command.Api_message_id, 0, 0, parameters));
                            break;
                    }
                    break;

            }
            // A cancel raised during any wait ends the test at the next loop check.
            if (Test_canceled)
                current_test.Test_state = TestState.Canceled;
        }

        /// <summary>
        /// This process handles a command response in the test domain. If the user clicks OK in the message, the value will be OK; If he cancels, the test will be canceled.
        /// If the response is from a test telemetry request, the internal request's result will be returned. If the  response is from a bit request, the bit result after processing will be returned.
        /// After receiving the answer, the process analyzes the test response according to the type of command and according to the predefined parameters in the database (if any) of the test.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private static async Task Get_command_results(TestCommandType command)
        {
            Stopwatch required_value_stopwatch = new Stopwatch();
            // Each result gets its own timeout. The stopwatch restarts for every result.
            for (int result_index = 0; result_index < command.Test_Results.Count(); result_index++)
            {
                required_value_stopwatch.Restart();

                bool continue_sampling_condition = false;
                // Sampling repeats while the value is outside Required_value_min and
                // Required_value_max and less than Sampling_timeout milliseconds have passed since
                // this result started. Every retry performs the whole command again, prompts
                // included, and logs the rejected value to the tree as an update. Once the time
                // has run out, the last value is kept and judged later against the expected
                // limits.
                do
                {
                    ///If the required value was not received in the previous sample, record it and perform the command again.
                    if (continue_sampling_condition)
                    {
                        continue_sampling_condition = false;
                        /// Update test tree 
                        Update_test_tree(command, true, result_index);
                        await Test_command_performe(command);
                    }

                    switch (command.Command_function)
                    {
                        case TestFunctions.Diagnostic:
                            /// received diagnostic test result from the result of the diagnostic test
                            command.Test_Results[result_index].Result_values = command.Internal_test_result;
                            break;
                        case TestFunctions.User_message:
                        case TestFunctions.User_question:
                            /// received result from user response to message 
                            command.Test_Results[result_index].Result_values = User_selected_button;
                            break;
                        case TestFunctions.Api:
                            string robot_message_id;
                            robot_message_id = Manager.Get_robot_api_message_id(command.Api_message_id); /// get robot message id in format (rc_test,rsc_start_bit and etc )
                            switch (robot_message_id)
                            {
                                case ("bit"):
                                    /// bit test return 0 for pass, no 0 values for bit errors/warnings
                                    command.Test_Results[result_index].Result_values = Bit_errors_messages.Count();
                                    break;
                                case ("telemetry"):
                                    /// received telemetry result value from the requested telemetry index in the database
                                    command.Test_Results[result_index].Result_values = Manager.Get_robot_telemetry_by_index(command.Test_Results[result_index].Result_index, false);
                                    break;
                            }
                            break;

                    }
                    /// delay in mili second to define rate sampling
                    await Task.Delay(command.Test_Results[result_index].Sampling_delay);

                    if (((Convert.ToDouble(command.Test_Results[result_index].Result_values) < command.Test_Results[result_index].Required_value_min) ||
                          (Convert.ToDouble(command.Test_Results[result_index].Result_values) > command.Test_Results[result_index].Required_value_max))
                          && (required_value_stopwatch.ElapsedMilliseconds < command.Test_Results[result_index].Sampling_timeout))
                    {
                        continue_sampling_condition = true;
                    }

                } while (continue_sampling_condition);

            }
        }

        /// <summary>
        /// This process handles the conclusion of the command and checks whether  is ready to move on to the next command in the test.In this function the test return from internal test ,and the test failed and arrive to end of the comman command.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private static void Analize_command_results(TestCommandType command)
        {
            TestState final_result = TestState.Pass;
            foreach (TestResultType test_result in command.Test_Results)
                {
                // The first failing result decides the command. Later results are not examined, so
                // their Result_values stay as sampled.
                if (final_result == TestState.Fail)
                {
                    break;
                }
                switch (command.Command_function)
                {
                    case TestFunctions.Diagnostic:
                        if (command.Internal_test_result == TestState.Finish_Success)
                        {
                            final_result = TestState.Pass;
                        }
                        else
                        {
                            final_result = TestState.Fail;
                        }
                        break;
                    case TestFunctions.User_message:
                    case TestFunctions.User_question:
                        // A message or question passes only when the button pressed matches the
                        // command's OK button.
                        if (User_selected_button == command.Ok_button_text)
                        {
                            final_result = TestState.Pass;
                        }
                        else
                        {
                            final_result = TestState.Fail;
                        }
                        break;
                    case TestFunctions.Api:
                        string robot_message_id;

                        robot_message_id = Manager.Get_robot_api_message_id(command.Api_message_id);
                        switch (robot_message_id)
                        {
                            case ("bit"):
                                if (Bit_test_pass)
                                {
                                    final_result = TestState.Pass;
                                    // Replaces the numeric sample with a text list.
                                    // Update_test_tree later turns that list into text.
                                    test_result.Result_values = new List<string>() { "Test Pass" };
                                }
                                else
                                {
                                    final_result = TestState.Fail;
                                    test_result.Result_values = Bit_errors_messages;
                                }
                                break;
                            case ("telemetry"):
                                // The final verdict uses Min_expected_value and
                                // Max_expected_value, which can differ from the required range
                                // used while sampling.
                                if ((Convert.ToDouble(test_result.Result_values) < test_result.Min_expected_value) ||
                                    (Convert.ToDouble(test_result.Result_values) > test_result.Max_expected_value))
                                {
                                    final_result = TestState.Fail;
                                }
                                else
                                {
                                    final_result = TestState.Pass;
                                }
                                break;
                        }
                        break;

                }
                }
            if (final_result == TestState.Pass)
            {
                // The pass branch compares against the integer -1 and the fail branch against the
                // text "-1". Fail_next_command is a string because it may also hold an
                // error-to-command map.
                if (command.Pass_next_command == TEST_END_SIGN)
                    command.Command_state = TestState.Finish_Success;
                else
                    command.Command_state = TestState.Pass;
            }
            else
            {
                // Fail_next_command is text, so the end sign is matched as the string "-1".
                if (command.Fail_next_command == TEST_END_SIGN.ToString())
                    command.Command_state = TestState.Finish_Fail;
                else
                    command.Command_state = TestState.Fail;
            }
        }

        /// <summary>
        /// This process handles the conclusion of the command and checks whether the diagnostic test is ready to move on to the next command in the test.
        /// In this function the test return from internal test ,and the test failed and arrive to end of the command.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private static async Task handle_diagnostic_find_next_command(TestCommandType command)
        {
            switch (command.Command_state)
            {
                case TestState.Pass:

                    await Send_test_message_event(command.Pass_user_message, command.Pass_Image_Path, DialogsUserButton.Ok, DialogsUserButton.None);
                    // Find returns null when no command has that id, and the loop would then pass
                    // null to the next step.
                    current_test.Current_command = current_test.Test_commands.Find(next_command => next_command.Command_id == command.Pass_next_command);
                    break;

                case TestState.Fail:
                    int next_command_id;

                    await Send_test_message_event(command.Fail_user_message, command.Fail_Image_Path, DialogsUserButton.Ok, DialogsUserButton.None);
                    // A plain number is the id of the next command. Anything else is parsed as a
                    // map from bit error numbers to command ids.
                    if (int.TryParse(command.Fail_next_command, out next_command_id))
                    {
                        // if digital number defines next command - continue run Test with that command
                        current_test.Current_command = current_test.Test_commands.Find(next_command => next_command.Command_id == next_command_id);
                    }
                    else
                    {
                        List<DBComplexStringParse> db_complex_string = new List<DBComplexStringParse>();
                        //if no digital number defines next test command=> analize next_command parameter that is a complex string
                        db_complex_string = GlobalFunctions.Convert_db_complex_string_to_list(command.Fail_next_command);
                        bool test_end = true;

                        // Entries are checked in the order they are written in the string. The
                        // first error bit found among the current errors picks the next command,
                        // and its target is taken from range2 at the same position.
                        foreach (DBComplexStringParse entry in db_complex_string)
                        {
                            //search errors in test diagram db that defined to continue tets from new command
                            foreach (int errorId in entry.range1)
                            {
                                if (Bit_test_errors_bit.Contains(errorId))
                                {
                                    next_command_id = entry.range2[entry.range1.FindIndex(a => a == errorId)];
                                    current_test.Current_command = current_test.Test_commands.Find(next_command => next_command.Command_id == next_command_id);
                                    test_end = false;
                                    break;
                                }
                            }
                            if (!test_end)
                                break;
                        }
                        // No listed error matched, so the test ends as failed.
                        if (test_end)
                        {
                            Finish_diagnostic_test(TestState.Finish_Fail);
                        }
                    }
                    break;

                case TestState.Finish_Success:
                    {
                        Finish_diagnostic_test(TestState.Finish_Success);


                    }
                    break;

                case TestState.Finish_Fail:
                    {
                        Finish_diagnostic_test(TestState.Finish_Fail);
                        break;
                    }

                case TestState.Unknown:
                    break;
                case TestState.Canceled:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This function send an event test result according to the test result - Pass or Fail
        /// </summary>
        /// <param name="test_state">test rsult Pas or Fail</param>
        private async static void Finish_diagnostic_test(TestState test_state)
        {
            // Set before the first await. The caller does not wait for this method, so the run
            // loop sees the final state on its next check and stops while the end message is still
            // being shown.
            current_test.Test_state = test_state;
            if (test_state == TestState.Canceled)
            {
                // A cancel clears the flag so the next test can start, and no end message is
                // shown.
                Test_canceled = false;

            }
            else
            {
                string test_tree = "Test Diagram:" + Environment.NewLine;
                string end_message = string.Empty;
                string end_image_path = string.Empty;
                switch (test_state)
                {
                    case TestState.Finish_Fail:
                        // The end message is taken from the command that finished the test.
                        end_message = current_test.Current_command.Fail_user_message;
                        end_image_path = current_test.Current_command.Fail_Image_Path;
                        break;
                    case TestState.Finish_Success:
                        end_message = current_test.Current_command.Pass_user_message;
                        end_image_path = current_test.Current_command.Pass_Image_Path;
                        break;
                    default:
                        break;
                }

                await Send_test_message_event(end_message, end_image_path, DialogsUserButton.Ok, DialogsUserButton.None, test_tree);
            }
        }

        /// <summary>
        /// This function checks if there is an internal command to perform within the command
        /// </summary>
        /// <param name="command">current command in test</param>
        private static async Task Check_for_internal_command(TestCommandType command)
        {
            // Id 0 means the command has no internal command. A non-zero id must exist in the
            // current test's commands, or the lookup returns null. Only the internal command's
            // action runs; its results are not sampled or judged.
            if (command.Internal_command_id != 0)
            {
                TestCommandType internal_test_command = current_test.Test_commands.Find(internal_command => internal_command.Command_id == command.Internal_command_id);
                await Task.Delay(internal_test_command.Delay);
                await Test_command_performe(internal_test_command);
            }
        }

        /// <summary>
        /// This function update the test diagram record with results for specific command
        /// </summary>
        /// <param name="command">current command in test</param>
        private static void Update_test_tree(TestCommandType command, bool is_update = false, int index = 0)
        {
            List<TestResultType> test_results = command.Test_Results;
            string test_name = Tests_type_table.Find(test => test.Test_id == command.Test_id && test.Robot_type == (int)Manager.Robot_info.Robot_type).Test_name;
            TestTreeType test_tree;
            string required_min;
            string required_max;
            bool show_in_tests = First_diagnostic_test.Show_in_tests;
            bool show_in_calibrations = current_test.Show_in_calibrations;

            // An update records a sample that was rejected while retrying. It shows the required
            // range, and falls back to the expected limits when a required limit is null.
            if (is_update == true)
            {
                required_min = (test_results[index].Required_value_min == null) ? test_results[index].Min_expected_value.ToString() : test_results[index].Required_value_min.ToString();
                required_max = (test_results[index].Required_value_max == null) ? test_results[index].Max_expected_value.ToString() : test_results[index].Required_value_max.ToString();
                test_tree = new TestTreeType(test_name, command.Command_name, test_results[index].Result_name, (test_results[index].Result_values).ToString(), required_min, required_max);
                current_test.Test_tree.Add(test_tree);
                Manager.Publish(new UpdateTestTreeEvent(test_tree, true, show_in_tests, show_in_calibrations));


            }
            else
            {
                foreach (TestResultType test_result in test_results)
                {
                    // List results, such as bit error messages, are joined into text with one item
                    // per line. The stored value is replaced with that text, so it is no longer a
                    // list afterwards.
                    if (test_result.Result_values.GetType().IsGenericType)
                    {
                        string result_string = string.Empty;
                        foreach (object item in (System.Collections.IEnumerable)test_result.Result_values)
                        {
                            result_string += item.ToString() + Environment.NewLine;
                        }
                        test_result.Result_values = result_string;
                    }
                    // Results that were never sampled are left out of the tree.
                    if (test_result.Result_values != null)
                    {
                        required_min = (test_result.Required_value_min == null) ? test_result.Min_expected_value.ToString() : test_result.Required_value_min.ToString();
                        required_max = (test_result.Required_value_max == null) ? test_result.Max_expected_value.ToString() : test_result.Required_value_max.ToString();
                        test_tree = new TestTreeType(test_name, command.Command_name, test_result.Result_name, (test_result.Result_values).ToString(), test_result.Min_expected_value.ToString(), test_result.Max_expected_value.ToString());
                        current_test.Test_tree.Add(test_tree);
                        Manager.Publish(new UpdateTestTreeEvent(test_tree, false, show_in_tests, show_in_calibrations));
                    }
                }
            }
        }
        /// <summary>
        /// This function sents event with message to user and wait for response
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="image_path">image path</param>
        /// <param name="ok_button_text">ok button text, if empty the 'OK' button invisible</param>
        /// <param name="cancel_button_text">cancel button text, if empty the 'Cancel' button invisible</param>
        /// <param name="test_tree_string">In test diagram part, string that defines relevnt, contains '\037' separator</param>
        /// <param name="test_tree"> In test diagram part, List of TestTreeType that defines collected results from last test / calibration</param>
        public static async Task Send_test_message_event(string message, string image_path = null, DialogsUserButton ok_button_text = DialogsUserButton.Ok, DialogsUserButton cancel_button_text = DialogsUserButton.Cancel, string test_tree_string = null, List<TestTreeType> test_tree = null)
        {
            // Table text holds a backslash followed by n, which is turned into a real line break
            // here.
            message = message?.Replace("\\n", Environment.NewLine);
            // With no text and no image nothing is shown and nothing is awaited, so the step
            // continues at once.
            if ((message != null && message != string.Empty) || (image_path != null && image_path != string.Empty))
            {
                Manager.Publish(new TestResultEvent(current_test, message, image_path, ok_button_text, cancel_button_text));
                await Waiting_for_user_resonse();
            }
        }

        /// <summary>
        /// Wait for response from UI (test cut or continue)
        /// </summary>
        /// <returns></returns>
        public static async Task Waiting_for_user_resonse()
        {
            try
            {
                Manager.Wait_for_user_response = true;
                // Cleared by User_response_ready. Also returns when the token throws after a
                // cancel. That exception is swallowed, so a canceled wait returns normally and the
                // caller checks Test_canceled.
                while (Manager.Wait_for_user_response)
                {
                    await Task.Delay(500);
                    if (Test_canceled)
                    {
                        cancellation_token_source.Token.ThrowIfCancellationRequested();

                    }
                }
            }
            catch (Exception ex)
            { }

        }

        /// <summary>
        /// Wait for response from robot telemetry or bit result 
        /// </summary>
        /// <returns></returns>
        public static async Task Waiting_for_bit_result()
        {
            try
            {
                Manager.Wait_for_bit_result = true;
                // Cleared by Diagnostic_bit_result_handler. Polls every 50 ms and has no timeout
                // of its own, so the wait ends only on a result or on a cancel once the token has
                // expired.
                while (Manager.Wait_for_bit_result)
                {
                    await Task.Delay(50);
                    if (Test_canceled)
                    {
                        cancellation_token_source.Token.ThrowIfCancellationRequested();
                    }
                }
            }
            catch (Exception ex)
            { }

        }

        #endregion Private Methods
    }
}
