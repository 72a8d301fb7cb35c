/*
 * Base for any viewer item: it holds a parent category, a display name capped at 20 characters and
 * arbitrary content, and lets subclasses raise PropertyChanged through RaisePropertyChanged.
 */
using System.ComponentModel;
using System.Windows;

namespace DALVORIX.ImageViewer
{
    public abstract class ContentItem : INotifyPropertyChanged
    {
        private int MaxDisplayNameLength = 20;

        public CategoryItem Parent
        {
            get;
            set;
        }

        private string displayName;
        public string DisplayName
        {
            get 
            { 
                return displayName; 
            }
            set 
            {
                displayName = value;
                // Longer names keep only their first 20 characters, so a 25-character file name
                // loses its last 5.
                if (displayName.Length > MaxDisplayNameLength)
                {
                    displayName = displayName.Substring(0, MaxDisplayNameLength);
                }
            }
        }

        public object Content
        {
            get;
            set;
        }

        protected event PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// Subscriptions are forwarded to the protected event, which RaisePropertyChanged invokes;
        /// derived classes notify through that method.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                this.propertyChanged += value;
            }
            remove
            {
                this.propertyChanged -= value;
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
