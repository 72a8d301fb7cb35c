namespace DALVORIX.PrintControls
{
    using System.Drawing.Printing;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Print setup control is control for printer setting.
    /// </summary>
    public partial class PrintSetupControl : UserControl
    {
        /// <summary> Owner window dependency property. </summary>
        public static readonly DependencyProperty OwnerWindowProperty =
            DependencyProperty.Register(
                "OwnerWindow", typeof(Window), typeof(PrintSetupControl));

        /// <summary> Gets or sets owner window for setting properties of printer. </summary>
        public Window OwnerWindow
        {
            get { return (Window)GetValue(OwnerWindowProperty); }
            set { SetValue(OwnerWindowProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintSetupControl"/> class.
        /// </summary>
        public PrintSetupControl()
        {
            InitializeComponent();

            // Exit if in design mode.
            if (Utility.IsInDesign)
            {
                return;
            }

            // Printers are listed on Loaded rather than in the constructor, and never in design
            // mode, so the designer does not enumerate printers.
            Loaded += new RoutedEventHandler(PrintSetupControl_Loaded);
        }

        /// <summary>
        /// Handles the Loaded event of the PrintSetupControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void PrintSetupControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Set printer list.
            cmbPrinterList.Items.Clear();
            Utility.GetPrinterList().ForEach(item =>
            {
                cmbPrinterList.Items.Add(item);
            });

            // Select first printer
            if (cmbPrinterList.Items.Count > 0)
            {
                // Setting the index raises SelectionChanged, which fills the detail fields for the
                // first printer. With no printers nothing is selected and the fields stay blank.
                cmbPrinterList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Handles the Click event of the butProperty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void butProperty_Click(object sender, RoutedEventArgs e)
        {
            // Text is empty when no printer is selected, and then the button does nothing.
            string name = cmbPrinterList.Text;
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            // Create PrintDocument class and set printer name.
            PrintDocument doc = new PrintDocument();
            // The dialog opens on this printer's settings rather than on the default printer's.
            doc.PrinterSettings.PrinterName = name;
            try
            {
                // Pass owner window's handle to printer setting dialog.
                System.Windows.Interop.WindowInteropHelper helper =
                    new System.Windows.Interop.WindowInteropHelper(OwnerWindow);

                // Invoke printer setting dialog.
                PrinterSettingsDialog.OpenPrinterPropertiesDialog(helper.Handle, doc.PrinterSettings);
            }
            catch (System.ComponentModel.Win32Exception wex)
            {
                // Because Win32 api was failed.
                throw wex;
            }
            catch (InvalidPrinterException)
            {
                throw;
            }
        }

        /// <summary>
        /// Handles the SelectionChanged event of the cmbPrinterList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void cmbPrinterList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection adds no items, so the previous printer's details stay on screen.
            if (e.AddedItems.Count < 1)
            {
                return;
            }

            // The item's text is used as the printer name for the detail lookup.
            string name = e.AddedItems[0].ToString();

            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            // get printer detail
            PrinterDetailInfo info = PrinterInfo.GetPrinterDetailInfo(name);
            txtStatus.Text = info.Status;
            txtType.Text = info.Type;
            txtComment.Text = info.Comment;
            txtWhere.Text = info.Location;
        }
    }
}
