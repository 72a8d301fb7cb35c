using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DigitalTextBox
{
    
    public partial class DTextBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DTextBox
            // 
            this.Name = "DTextBox";
            this.Size = new Size(160, 52);
            this.ResumeLayout(false);

        }
    }
    }
