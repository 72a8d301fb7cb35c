/*
 * A notifier window that holds a lazily created collection of NotifyObject entries. It shows a
 * message box quoting an entry's message when that entry's hyperlink is clicked, and its hide
 * button calls the base window's ForceHidden.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Documents;
using System.Collections.ObjectModel;

namespace DALVORIX.TaskNotifier
{
    public partial class TaskbarNotifierWindow : DALVORIX.TaskNotifier.TaskbarNotifierBaseWindow
    {
        ObservableCollection<NotifyObject> notifyContent;
        public ObservableCollection<NotifyObject> NotifyContent
        {
            get
            {
                // The first read creates an empty collection through the setter, so the getter
                // never returns null.
                if(notifyContent == null)
                this.NotifyContent = new ObservableCollection<NotifyObject>();
                return notifyContent;
            }
            set
            {
                notifyContent = value;
            }
        }
        public TaskbarNotifierWindow()
        {
            InitializeComponent();
        }
        
        public void Item_Click(object sender, EventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            if (link == null)
                return;
            // The clicked entry is found through the hyperlink's Tag; clicks from other senders,
            // or with no NotifyObject in the tag, are ignored.
            NotifyObject item = link.Tag as NotifyObject;
            if (item != null)
                MessageBox.Show("\"" + item.Message + "\" clicked!");
        }

        public void HideButton_Click(object sender, EventArgs e)
        {
            ForceHidden();
        }
    }
}
