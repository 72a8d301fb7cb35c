using System;
using System.Resources;
using System.Globalization;
using System.Threading;

namespace DALVORIX.MarkupExtensions
{
    /// <summary>
    /// Static class responsible for the translations
    /// </summary>
    public static class Translator
    {
        /// <summary>
        /// The resourcemanager
        /// </summary>
        public static ResourceManager MyResManager { set; get; }

        /// <summary>
        /// Sets the current culture has to be used by the resourcemanager for localised strings.
        /// Informs the MarkupExtensions to reevaluate there values.
        /// </summary>
        public static CultureInfo Culture
        {
            set
            {
                // Only the calling thread's UI culture changes. Set it on the UI thread, because
                // resource lookups and the handlers' SetValue calls run on this thread.
                Thread.CurrentThread.CurrentUICulture = value;
                if (CultureChanged != null)
                {
                    // Handlers run synchronously before the setter returns.
                    CultureChanged(null, EventArgs.Empty);
                }
            }
            get
            {
                return Thread.CurrentThread.CurrentUICulture;
            }
        }

        /// <summary>
        /// Event in case the culture is changed
        /// </summary>
        internal static event EventHandler CultureChanged;
    }
}
