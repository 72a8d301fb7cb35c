using System.Windows.Forms;

namespace DORLANIA.Standard
{
    public interface IHostIDE
    {
        void SetSubFormParent(ISubForm subForm, Form parent);
    }

    //by marked this interface,make this is a subform
    public interface ISubForm
    { 
        Form HosterForm
        { 
            get;
            set;
        }
    }
    public interface CalleeModule
    {
        void DoShow(); 
    }
}
