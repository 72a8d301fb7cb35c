/*
 * Reports exceptions to the user in a Windows Forms message box and reduces an exception to one
 * message string. Both DisplayErrors overloads end in the same Abort, Retry or Ignore dialog.
 * Choosing Abort ends the application, and every other answer returns to the caller.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace DORLANIA.Common
{
    public static class ProcessException
    {
        public static void DisplayErrors(Exception ex)
        {
            DisplayErrors(ex, null);
        }

        /// <summary>
        /// Takes the inner exception's message when there is one, looking only one level deep, and
        /// otherwise the exception's own message.
        /// </summary>
        public static string GetExceptionDetailInfo(Exception ex)
        {
            var errorMessage = string.Empty;
            if (ex.InnerException != null)
            {
                errorMessage = ex.InnerException.Message;
            }
            else
            {
                errorMessage = ex.Message;
            }
            return errorMessage;
        }

        public static void DisplayErrors(Exception ex, string msgTitle)
        {
            Debug.WriteLine("Begin DisplayErrors MessageBox Handle...");
            var errorMessage = ex.Message;
            if (!string.IsNullOrEmpty(msgTitle))
                errorMessage = msgTitle + "\r\n-------------------\r\n" + errorMessage;

            var caption = "Error Information";
            var result = MessageBox.Show(errorMessage, caption, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
            Debug.WriteLine("End DisplayErrors MessageBox Handle...");
            // Only Abort breaks out of the switch and reaches the exit calls below; Retry, Ignore
            // and any other result return with nothing else done.
            switch (result)
            {
                case DialogResult.Abort:
                    break;
                case DialogResult.Retry:
                    return;
                case DialogResult.Ignore:
                    return;
                default:
                    return;
            }
            Application.ExitThread();
            Application.Exit();
        }
    }
}
