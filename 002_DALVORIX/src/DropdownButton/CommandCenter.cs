/*
 * Supplies a routed-event handler with the standard sender and arguments signature for drop-down
 * button clicks.
 */
using System.Windows;
using System.Windows.Controls;

namespace DALVORIX.DropdownButton
{
    public class CommandCenter
    {
        #region Event Handlers

        public void DropDownButtonClick(object sender, RoutedEventArgs e)
        {

        }

        #endregion
    }
}
