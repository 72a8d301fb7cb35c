/*
 * A menu item whose click raises ItemClicked instead of normal MenuItem click handling whenever
 * any handler is subscribed.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DALVORIX.DropdownButton
{
    public class DropDownMenuItem : MenuItem
    {
        public event EventHandler ItemClicked;
        protected override void OnClick()
        {
            if (ItemClicked != null)
            {
                ItemClicked(this, null);
            }
            else
                base.OnClick();
        }
    }
}
