/*
 * A WinForms user control that pairs a label with a DTextBox and exposes the box's text as a
 * double, clamped to a min/max range on write. Reading the value parses the inner text and returns
 * 0 when it is empty or cannot be converted. The control also forwards the inner box's key presses
 * through its own public delegate. The constructor hooks that delegate only after
 * InitializeComponent has created the inner box, so that order must hold.
 */
using DigitalTextBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DigitalTextBox
{
    public class CombinedDTextBox : UserControl
    {
        #region 属性

        public delegate void Del_TextBoxKeyPressEvent(KeyPressEventArgs g);

        [DisplayName("Control Round gene")]
        [Category("Velvatra_Custom")]
        [DefaultValue(0)]
        [Browsable(true)]
        [ReadOnly(false)]
        public int X_RoundGene
        {
            get
            {
                return dTextBox1.X_ControlGene;
            }
            set
            {
                dTextBox1.X_ControlGene = value;
            }
        }

        private bool _isCanNotBeClearedValue = false;

        [DefaultValue(false)]
        [DisplayName("Control Can Be Cleared Value")]
        [Category("Velvatra_Custom")]
        [Browsable(true)]
        [ReadOnly(false)]
        public bool X_IsCanNotBeClearedValue
        {
            get
            {
                return _isCanNotBeClearedValue;
            }
            set
            {
                _isCanNotBeClearedValue = value;
            }
        }

        private string _labelText = string.Empty;

        [Browsable(true)]
        [ReadOnly(false)]
        [Category("Velvatra_Custom")]
        [DefaultValue("label")]
        [DisplayName("Control Label Text")]
        public string X_LabelText
        {
            get
            {
                // The label is the source of truth: each read refreshes the backing field from
                // label1.Text, so text set directly on the label shows up here.
                _labelText = label1.Text;
                return _labelText;
            }
            set
            {
                _labelText = value;
                label1.Text = _labelText;
            }
        }

        private double _maxValue = double.MaxValue;

        [DefaultValue(double.MaxValue)]
        [ReadOnly(false)]
        [Browsable(true)]
        [Category("Velvatra_Custom")]
        [DisplayName("Control Max Value")]
        public double X_MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                _maxValue = value;
            }
        }

        private double _minValue = double.MinValue;

        [Browsable(true)]
        [Category("Velvatra_Custom")]
        [DisplayName("Control Min Value")]
        [ReadOnly(false)]
        [DefaultValue(double.MinValue)]
        public double X_MinValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                _minValue = value;
            }
        }

        private double _textBoxValue = 0;

        [DisplayName("Control Text Value")]
        [Category("Velvatra_Custom")]
        [Browsable(true)]
        [DefaultValue(0d)]
        [ReadOnly(false)]
        public double X_TextBoxValue
        {
            get
            {
                // Min and max are not applied on read, so text typed straight into the box can
                // parse to a value outside the range; unparsable text such as "abc" throws and
                // falls to the catch, giving 0.
                try
                {
                    if (!string.IsNullOrEmpty(dTextBox1.Text))
                    {
                        _textBoxValue = Convert.ToDouble(dTextBox1.Text);
                        return _textBoxValue;
                    }
                    else
                        return 0;
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                try
                {
                    // With min 0 and max 10, 5 is kept, while 10 and 15 both become 10; 0 and -3
                    // become 0, since the last branch takes everything else, including NaN, for
                    // which both comparisons are false.
                    if (value < X_MaxValue && value > X_MinValue)
                    {
                        _textBoxValue = value;
                    }
                    else if (value >= X_MaxValue)
                    {
                        _textBoxValue = X_MaxValue;
                    }
                    else
                    {
                        _textBoxValue = X_MinValue;
                    }
                }
                catch
                {
                    _textBoxValue = 0;
                }
                // The stored value is written back as text, so the next read parses it again
                // through the getter.
                dTextBox1.Text = _textBoxValue.ToString();
            }
        }

        #endregion 属性

        #region 构造函数

        public CombinedDTextBox()
        {
            InitializeComponent();
            // ForeColor is copied once here; the code shown does not pass later changes of this
            // control's ForeColor on to the inner box.
            dTextBox1.ForeColor = this.ForeColor;
            // Assigning the inner box's delegate replaces any handler it already held.
            dTextBox1.DtxControlKeyPress = new DTextBox.Del_InnerDtxControlKeyPress(HandingDTextBoxKeyPressEvent);
        }

        #endregion 构造函数

        #region 事件
        /// <summary>
        /// This is a plain public delegate field, not an event, so outside code can overwrite it
        /// with = as well as invoke it.
        /// </summary>
        public Del_TextBoxKeyPressEvent TextBoxKeyPress;

        public void HandingDTextBoxKeyPressEvent(KeyPressEventArgs e)
        {
            // With no subscriber attached, the key press is silently dropped.
            if (TextBoxKeyPress != null)
            {
                TextBoxKeyPress(e);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private Label label1;
        /// <summary>
        /// Because this field is public, callers can set dTextBox1.Text directly and bypass the
        /// clamping in X_TextBoxValue.
        /// </summary>
        public DigitalTextBox.DTextBox dTextBox1;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigitalTextBox.CombinedDTextBox));
            this.label1 = new System.Windows.Forms.Label();
            this.dTextBox1 = new DigitalTextBox.DTextBox();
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
            // dTextBox1
            // 
            this.dTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dTextBox1.Location = new System.Drawing.Point(74, 7);
            this.dTextBox1.Name = "dTextBox1";
            this.dTextBox1.Size = new System.Drawing.Size(100, 20);
            this.dTextBox1.TabIndex = 1;
            this.dTextBox1.X_AppendixChar = ((System.Collections.Generic.List<char>)(resources.GetObject("dTextBox1.X_AppendixChar")));
            this.dTextBox1.X_ControlGene = 0;
            this.dTextBox1.X_OnlyOneDouHao = true;
            // 
            // CombinedDTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dTextBox1);
            this.Controls.Add(this.label1);
            this.Name = "CombinedDTextBox";
            this.Size = new System.Drawing.Size(186, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
