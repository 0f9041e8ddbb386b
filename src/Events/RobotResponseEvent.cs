/*
 * Empty event payload; only the inherited publish time is carried.
 */
namespace Server.Events
{
    public class RobotResponseEvent : BaseEventArgs
    {
        public RobotResponseEvent()
        {
        }
    }
}
