using System.Windows.Threading;

namespace DALVORIX
{
    /// <summary>
    /// 保存UI线程的 Dispatcher
    /// </summary>
    public static class UIThreadDispatcher
    {
        public static Dispatcher Instance { get; private set; }

        /// <summary>
        /// Must run on the UI thread, as DalvorixWPFApplication's constructor does.
        /// </summary>
        public static void InitializeInstance()
        {
            Instance = Dispatcher.CurrentDispatcher;
        }
    }
}
