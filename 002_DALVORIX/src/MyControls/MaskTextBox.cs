using System.Windows.Controls;

namespace DALVORIX.MyControls
{
    /// <summary>
    /// FileInportBox's text box.
    /// </summary>
    public class MaskTextBox : TextBox
    {
    }
}
