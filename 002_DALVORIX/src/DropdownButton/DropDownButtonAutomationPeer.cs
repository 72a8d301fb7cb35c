/*
 * Exposes a DropDownButton to UI Automation as a split button whose class name is DropDownButton.
 */
using System.Windows.Automation.Peers;

namespace DALVORIX.DropdownButton
{
    public class DropDownButtonAutomationPeer : FrameworkElementAutomationPeer
    {
        public DropDownButtonAutomationPeer(DropDownButton owner)
            : base(owner)
        {
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.SplitButton;
        }

        protected override string GetClassNameCore()
        {
            return "DropDownButton";
        }

        /// <summary>
        /// A null or empty Title falls back to the base peer's name, so screen readers still get a
        /// name.
        /// </summary>
        protected override string GetNameCore()
        {
            string title = ((DropDownButton)Owner).Title;
            return string.IsNullOrEmpty(title) ? base.GetNameCore() : title;
        }
    }
}
