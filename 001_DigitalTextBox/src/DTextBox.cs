/*
 * Restricts typing in a TextBox to numeric input. Each KeyPress first goes to the optional
 * DtxControlKeyPress callback. Digits then pass only while the decimal-place limit allows, and
 * other characters pass only if they are in the appendix list, with a second '.' rejected when the
 * single-dot flag is on. Rejected keys are dropped by setting Handled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DigitalTextBox
{
    /// <summary>
    ///     数字类文本框
    /// </summary>
    public partial class DTextBox : TextBox
    {
        public delegate void Del_InnerDtxControlKeyPress(KeyPressEventArgs e);

        /// <summary>
        /// Receives the same event args before filtering. The filter only ever sets Handled to
        /// true, so a callback that sets it to true keeps the key blocked.
        /// </summary>
        public Del_InnerDtxControlKeyPress DtxControlKeyPress;

        //控制位数
        private int _controlGene;
        //标识字符集合
        private List<char> _appendixChar = new List<char>();
        //只能输入一个小数点
        private bool _onlyOneDouHao = true;

        #region 构造函数

        public DTextBox()
        {
            InitializeComponent();
            _appendixChar.Add('.');
            _appendixChar.Add('-');
            // Backspace has to be in this list, or FixOtherChar would block deleting characters.
            _appendixChar.Add('\b');
            KeyPress += DTextBox_KeyPress;
        }

        #endregion

        #region 属性

        /// <summary>
        ///     只能输入一个小数点
        /// </summary>
        public bool X_OnlyOneDouHao
        {
            set { _onlyOneDouHao = value; }
            get { return _onlyOneDouHao; }
        }

        /// <summary>
        ///     控制控件位数
        /// </summary>
        public int X_ControlGene
        {
            // A value of zero or less turns off the decimal-place limit in MatchLogicWay.
            set { _controlGene = value; }
            get { return _controlGene; }
        }
        /// <summary>
        ///     特殊字符设置
        /// </summary>
        public List<char> X_AppendixChar
        {
            set { _appendixChar = value; }
            get { return _appendixChar; }
        }

        #endregion
        #region 事件实现

        private void DTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (DtxControlKeyPress!=null)
            {
                DtxControlKeyPress(e);
                
            }

            char keyChar = e.KeyChar;
            // Char.IsNumber accepts any Unicode numeric character, not only 0-9.
            if (!Char.IsNumber(keyChar))
            {
                if (!FixOtherChar(keyChar))
                {
                    e.Handled = true;

                    return;
                }
            }
            else
            {
                if (!MatchLogicWay())
                {
                    e.Handled = true; 
                }
            }
        }

        #endregion

        #region 私有函数

        /// <summary>
        ///     判断控制位数的逻辑方法
        /// </summary>
        /// <returns></returns>
        private bool MatchLogicWay()
        {
            bool result = false;
            //如果不存在小数点，没必要判断
            if ((_controlGene > 0) && (_controlGene>0)&&(Text.Contains(".")))
            {
                // Counts every character after the first dot in the current text. For example,
                // Text "3.14" with a limit of 2 gives 4 - 2 = 2, which is not below 2, so the
                // digit is rejected.
                int posDot = Text.IndexOf(".");
                posDot++;

                if ((Text.Length - posDot) < _controlGene)
                {
                    return true;
                }
            }
            else
                result = true;
            return result;
        }
        /// <summary>
        ///     处理加入到上诉字符集合中的特殊字符
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private bool FixOtherChar(char c)
        {
            bool result = false;
            if (_appendixChar.Contains(c))
            {
                if (c == '.')
                {
                    if (_onlyOneDouHao && Text.Contains("."))
                    {
                        return false;
                    }
                }
                return true;
            }
            return result;
        }

        #endregion
    }
}
