/*
 * A labelled file-path input: a text box whose text is mirrored into the X_FileName and X_HasText
 * dependency properties, plus a button that fills the text box from an open or save file dialog.
 * The dialog result goes into txtFileInput.Text, and its TextChanged handler then updates both
 * properties, so browsing and typing share one update path. The layout properties forward straight
 * to the named child controls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Microsoft.Win32;
using System;
using DALVORIX.PrintControls;
namespace DALVORIX.MyControls
{
    /// <summary>
    /// Interaction logic for FileInportBox.xaml
    /// </summary>
    [ContentProperty("X_FileName")]
    public partial class FileInportBox : UserControl
    {
        #region custom properties
        /// <summary>
        /// Registered without metadata, so it starts as null; the TextChanged handler keeps it
        /// equal to the text box, but assigning it from outside does not change the text box in
        /// this code.
        /// </summary>
        public static readonly DependencyProperty X_FileNameProperty = DependencyProperty.Register("X_FileName", typeof(string), typeof(FileInportBox));
        public string X_FileName
        {
            get { return (string)GetValue(X_FileNameProperty); }
            set { SetValue(X_FileNameProperty, value); }
        }

        public static readonly DependencyProperty X_HasTextProperty = DependencyProperty.Register("X_HasText", typeof(bool), typeof(FileInportBox));
        public bool X_HasText
        {
            get { return (bool)GetValue(X_HasTextProperty); }
            set { SetValue(X_HasTextProperty, value); }
        }

        /// <summary>
        /// Defaults to false, so unless it is set the button shows a SaveFileDialog rather than an
        /// OpenFileDialog.
        /// </summary>
        public static readonly DependencyProperty X_IsOpenFileModeProperty = DependencyProperty.Register("X_IsOpenFileMode", typeof(bool), typeof(FileInportBox));
        public bool X_IsOpenFileMode
        {
            get { return (bool)GetValue(X_IsOpenFileModeProperty); }
            set { SetValue(X_IsOpenFileModeProperty, value); }
        }

        /// <summary>
        /// This and the next three wrappers are plain CLR properties over named child controls, so
        /// they cannot be data-bound or styled and rely on InitializeComponent having created those
        /// controls.
        /// </summary>
        public double X_TitleWidth
        {
            get { return this.txtTitle.Width; }
            set { this.txtTitle.Width = value; }
        }

        public object X_TitleHeader
        {
            get { return this.txtTitle.Content; }
            set { this.txtTitle.Content = value; }
        }

        public double X_TextBoxWidth
        {
            get { return this.txtFileInput.Width; }
            set { this.txtFileInput.Width = value; }
        }

        public object X_ButtonHeader
        {
            get { return this.butView.Content; }
            set { this.butView.Content = value; }
        }

        public double X_ButtonWidth
        {
            get { return this.butView.Width; }
            set { this.butView.Width = value; }
        }

        string _OpenFileDialogTitle = "Please select your file location";
        public string X_OpenFileDialogTitle
        {
            get { return this._OpenFileDialogTitle; }
            set { this._OpenFileDialogTitle = value; }
        }

        /// <summary>
        /// Display text and pattern are separated by a bar; the default single pair matches every
        /// file, and both dialog modes use it.
        /// </summary>
        string _OpenFileDialogFilter = "*.*(*.*)|*.*";
        public string X_OpenFileDialogFilter
        {
            get { return this._OpenFileDialogFilter; }
            set { this._OpenFileDialogFilter = value; }
        }
        #endregion
        public FileInportBox()
        {
            InitializeComponent();
						// At design time the handler is not attached, so the designer never
						// updates X_FileName or X_HasText.
						if(Utility.IsInDesign)return;
            this.txtFileInput.TextChanged += new TextChangedEventHandler(txtFileInput_TextChanged);
        }

        void txtFileInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.X_FileName = this.txtFileInput.Text;
            this.X_HasText = !string.IsNullOrEmpty(this.txtFileInput.Text);
        }
        /// <summary>
        /// Only the first assignment, from null, is allowed; any later replacement of Content
        /// throws, which keeps the named child controls in place.
        /// </summary>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            if (oldContent != null)
                throw new InvalidOperationException("You can't change Content");
        }

        #region OpenFile
        private void butView_Click(object sender, RoutedEventArgs e)
        {
            string filePath = string.Empty;
            if (this.X_IsOpenFileMode)
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = this.X_OpenFileDialogFilter;
                dlg.Title = this.X_OpenFileDialogTitle;
                if ((bool)dlg.ShowDialog() == true)
                {
                    filePath = dlg.FileName;
                }
            }
            else
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = this.X_OpenFileDialogFilter;
                dlg.Title = this.X_OpenFileDialogTitle;
                if (dlg.ShowDialog() == true)
                {
                    filePath = dlg.FileName;
                }
            }

            // A cancelled dialog leaves filePath empty, so the text box is cleared and the
            // TextChanged handler resets X_FileName to empty and X_HasText to false.
            this.txtFileInput.Text = filePath;
        }
        #endregion
    }
}
