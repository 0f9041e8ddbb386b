/*
 * Builds an acknowledge frame with two parameter bytes, shows that a copy with one altered byte is
 * rejected by the checksum, then parses the intact frame and reads both parameters back from
 * Response_info.
 */
using System.Linq;
using Xunit;

namespace Server.Tests
{
    public class FrameTests
    {
        public FrameTests()
        {
            // Reading a static member of BackEnd runs its static initialization before any test
            // here; the value itself is discarded.
            _ = BackEnd.Root;
        }

        [Fact]
        public void A_built_frame_is_read_back_and_a_bad_checksum_is_ignored()
        {
            int acknowledge = Manager.Get_robot_api_message_id("acknowledge");
            byte[] frame = Manager.Robot_api.Robot_prepare_packet_to_send(acknowledge, 0x12, 0x34);
            Assert.Equal(frame.Length, frame[1]);

            byte[] corrupt = frame.ToArray();
            corrupt[5] = 0x35;
            Manager.Robot_api.Analyze_incoming_communication_packet(corrupt);
            Assert.NotEqual(0x35, (int)Manager.Robot_api.Response_info[acknowledge].api_parameters[1].parameter);

            Manager.Robot_api.Analyze_incoming_communication_packet(frame);
            Assert.Equal(0x12, (int)Manager.Robot_api.Response_info[acknowledge].api_parameters[0].parameter);
            Assert.Equal(0x34, (int)Manager.Robot_api.Response_info[acknowledge].api_parameters[1].parameter);
        }
    }
}
