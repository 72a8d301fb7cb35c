/*
 * Holds a title and message pair as plain mutable data; the constructor takes the message first
 * and the title second.
 */
using System.Windows;
using System.Windows.Threading;


namespace DALVORIX.TaskNotifier
{
    public class NotifyObject
    {
        private string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        private string message;

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public NotifyObject(string message, string title)
        {
            this.message = message;
            this.title = title;
        }
    }

}
