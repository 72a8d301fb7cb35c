/*
 * A context menu type for drop-down buttons that adds nothing to ContextMenu.
 */
using System.Windows.Controls;
using System.Windows;

namespace DALVORIX.DropdownButton
{
    public class DropDownContextMenu : ContextMenu
    {

    }
}
