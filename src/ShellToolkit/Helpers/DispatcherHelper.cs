using System.Windows.Threading;

namespace JaldeMex.CustomerSoftware.Pace.ShellToolkit.Helpers
{
    /// <summary>
    /// Helpers for the dispatcher of the calling thread.
    /// </summary>
    public static class DispatcherHelper
    {
        /// <summary>
        /// Returns once the current dispatcher has processed every operation queued above the given
        /// priority.
        /// </summary>
        public static void WaitForPriority(DispatcherPriority priority)
        {
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(priority, new DispatcherOperationCallback(ExitFrame), frame);
            Dispatcher.PushFrame(frame);
        }

        private static object ExitFrame(object frame)
        {
            ((DispatcherFrame)frame).Continue = false;
            return null;
        }
    }
}
