/*
 * Key test for numeric entry in Windows Forms key events.
 */
using System.Windows.Forms;

namespace DORLANIA.Common
{
    public static class KeyBoardFunc
    {
        public static bool IsPressedNumericalKey(KeyEventArgs e)
        {
            bool isPressedNumericalKey = false;
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) &&
                (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9) &&
                e.KeyCode != Keys.Back)
            {//如果不是数字键和删除键
                // True is returned only for keys outside D0–D9 and NumPad0–NumPad9 that are not
                // Backspace.
                isPressedNumericalKey = true;
            }

            return isPressedNumericalKey;
        }
    }
}
