/*
 * A singleton view-model base that raises PropertyChanged for named properties; in DEBUG builds
 * VerifyPropertyName also looks the name up among the instance's properties.
 */
using System.ComponentModel;
using System.Diagnostics;

namespace DALVORIX.ViewModelsBases
{
    public class SingletonViewModelBase:DORLANIA.DesignPatterns.Singleton<SingletonViewModelBase>, INotifyPropertyChanged
    {
				[Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(this)[propertyName];
        }
					
				public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
