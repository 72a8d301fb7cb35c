using System.Windows.Controls;

namespace DALVORIX.MyControls
{
    /// <summary>
    /// Runs with the panel when the user submits it.
    /// </summary>
    public delegate void OnSubmit(UserControl panel);

    /// <summary>
    /// Only a boolean true lets the submit go on.
    /// </summary>
    public delegate object OnValidation(UserControl panel);
}
