/*
 * A Windows Forms user control that pairs a label with a text box; X_LabelText and X_TextBoxValue
 * read and write the two child controls' Text directly, so the control keeps no copy of either
 * value.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DigitalTextBox
{
    /// <summary>
    /// 带标题的文本框，CombinedDTextBox 的文本版本
    /// </summary>
    public class CombinedCommonTextBox : UserControl
    {
        #region 属性

        [Browsable(true)]
        [ReadOnly(false)]
        [Category("Velvatra_Custom")]
        [DefaultValue("")]
        [DisplayName("Control Label Text")]
        public string X_LabelText
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        [DisplayName("Control Text Value")]
        [Category("Velvatra_Custom")]
        [Browsable(true)]
        [DefaultValue("")]
        [ReadOnly(false)]
        public string X_TextBoxValue
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }

        #endregion 属性

        #region 构造函数

        public CombinedCommonTextBox()
        {
            InitializeComponent();
        }

        #endregion 构造函数

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        /// <summary>
        /// Protected so derived controls can reach the inner text box; it is anchored on all four
        /// sides, so it stretches as the user control is resized.
        /// </summary>
        protected TextBox textBox1;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(74, 7);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 1;
            // 
            // CombinedCommonTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "CombinedCommonTextBox";
            this.Size = new System.Drawing.Size(199, 40);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
