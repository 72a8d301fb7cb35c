/*
 * Lets the current thread's dispatcher run its pending work by pushing a nested frame that a
 * Background-priority callback ends.
 */
namespace DALVORIX
{
    using System.Windows.Threading;

    /// <summary>
    /// This class lets the current dispatcher process its pending operations
    /// </summary>
    public class DispatcherHelper
    {
        private static DispatcherOperationCallback exitFrameCallback = new DispatcherOperationCallback(DispatcherHelper.ExitFrame);

        public static void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            // Queued at Background priority, so it runs after higher-priority pending operations;
            // clearing Continue makes PushFrame return.
            DispatcherOperation exitOperation = Dispatcher.CurrentDispatcher.BeginInvoke(
                DispatcherPriority.Background, exitFrameCallback, frame);

            Dispatcher.PushFrame(frame);

            // Aborting the callback if it has not run stops it from firing later against a
            // finished frame.
            if (exitOperation.Status != DispatcherOperationStatus.Completed)
            {
                exitOperation.Abort();
            }
        }

        private static object ExitFrame(object state)
        {
            DispatcherFrame frame = state as DispatcherFrame;
            frame.Continue = false;

            return null;
        }
    }
}
