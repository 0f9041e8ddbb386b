/*
 * Carries a process state, a percentage value and a message for each progress update.
 */
using static Server.Global_Variables.GlobalVariables;

namespace Server.Events
{
    /// <summary>
    /// Class designed to update progress bar value
    /// </summary>
    public class UpdateProgressBarEvent : BaseEventArgs
    {
        public ProccesState Procces_state;
        public double Status_bar_percent;
        public string Message;

        /// <summary>
        /// Status_bar_percent is stored unclamped, so its range depends on the sender.
        /// </summary>
        public UpdateProgressBarEvent(ProccesState procces_state, double status_bar_percent, string message)
        {
            Procces_state = procces_state;
            Status_bar_percent = status_bar_percent;
            Message = message;
        }
    }
}
