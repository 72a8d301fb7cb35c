/*
 * A text-input dialog: the constructor shows the given prompt and closes the window on Escape. OK
 * copies the text box into X_GetInputedValue and sets DialogResult to true, and Cancel sets it to
 * false. Callers read the value after ShowDialog returns true.
 */
namespace DALVORIX.MyControls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;



    /// <summary>
    /// InputValueWindows.xaml 的互動邏輯
    /// </summary>
    public partial class InputValueWindows : BaseFadeDialog
    {
        public int X_MaxLength
        {
            get
            {
                return (int)GetValue(X_MaxLengthProperty);
            }
            set
            {
                SetValue(X_MaxLengthProperty, value);
            
                // The text box limit follows only assignments made through this setter, so the
                // registered default of 80 is not copied to it here.
                txtValue.MaxLength = value;
            }
        }

       public static readonly DependencyProperty X_MaxLengthProperty =
            DependencyProperty.Register("X_MaxLength", typeof(int), typeof(InputValueWindows), new FrameworkPropertyMetadata(80));

        /// <summary>
        /// Stays null until OK is clicked, then holds the text box string.
        /// </summary>
        public object X_GetInputedValue { get; set; }


        public InputValueWindows(string tilte)
        {
            InitializeComponent();

            // Escape closes the window without setting DialogResult, so ShowDialog returns false.
            this.PreviewKeyDown += new KeyEventHandler((sender,e)=>
                {
                    if (e.Key == Key.Escape)
                    {
                        this.Close();
                    }
                });
            txtLabel.Content = tilte;
            
        }

        private void butCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void butOK_Click(object sender, RoutedEventArgs e)
        {
            X_GetInputedValue = txtValue.Text;
            this.DialogResult = true;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which this event guarantees.
            this.DragMove();
        }


        

    }


  
}
