/*
 * Code-behind that only loads the control's XAML-defined layout.
 */
namespace DALVORIX.MyControls
{
    public partial class MotoDriverControl : System.Windows.Controls.UserControl
    {
        public MotoDriverControl()
        {
            this.InitializeComponent();
        }
    }
}
