/*
 * Adds a browse button to the inherited text box. Clicking it opens a file dialog that uses the
 * stored filter, and on OK the chosen path replaces X_TextBoxValue before AfterOpenFileDialogOK is
 * raised.
 */
using System;
using System.Windows.Forms;

namespace DigitalTextBox
{
    public partial class CombinedTextBoxWithButton : DigitalTextBox.CombinedCommonTextBox
    {
        private string setFilter = "*.*(*.*)|*.*";
        public CombinedTextBoxWithButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Uses the OpenFileDialog filter format of description and pattern joined by '|', and is
        /// read again on every click.
        /// </summary>
        public string X_SettingFilter
        {
            get { return setFilter; }
            set { setFilter = value; }
        }

        public event System.EventHandler AfterOpenFileDialogOK;
        private void but_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog()
            {
                Filter = setFilter
            })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.X_TextBoxValue = dialog.FileName;
                    if (null != AfterOpenFileDialogOK)
                    {
                        // Handlers get null event args, not EventArgs.Empty.
                        AfterOpenFileDialogOK(this, null);
                    }
                }
            }
        }


    }
}
