/*
 * Builds a WPF window whose top bar holds a drop-down button, an input button, a notify button and
 * a shared output text, with an image viewer filling the rest. It runs that window as a
 * DalvorixWPFApplication, and each clickable item reports itself by writing into the same
 * TextBlock.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DALVORIX;
using DALVORIX.Commands;
using DALVORIX.DropdownButton;
using DALVORIX.MyControls;
using DALVORIX.TaskNotifier;

namespace DalvorixExample
{
    /// <summary>
    /// Example of the DALVORIX library (Windows only): a DropDownButton with two menu items, an
    /// ImageViewer, and buttons that open InputValueWindows and a TaskbarNotifierWindow.
    /// </summary>
    public class ExampleApplication : DalvorixWPFApplication
    {
        public override string ShortApplicationName
        {
            get { return "DalvorixExample"; }
        }

        /// <summary>
        /// WPF needs its UI thread to be a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // OnMainWindowClose ends the application when this window closes, even if a notifier
            // window is still open.
            new ExampleApplication { ShutdownMode = ShutdownMode.OnMainWindowClose }.Run(CreateMainWindow());
        }

        private static Window CreateMainWindow()
        {
            TextBlock output = new TextBlock { Margin = new Thickness(5) };

            // The menu headers are themselves DropDownButtons from CreateItem, so Save and Print
            // run their own default commands and write their own titles.
            DropDownButton dropDown = CreateItem("Open", output);
            dropDown.DropDownContextMenu = new ContextMenu();
            dropDown.DropDownContextMenu.Items.Add(new MenuItem { Header = CreateItem("Save", output) });
            dropDown.DropDownContextMenu.Items.Add(new MenuItem { Header = CreateItem("Print", output) });

            Button input = new Button { Content = "Input value..." };
            input.Click += (sender, e) =>
            {
                InputValueWindows dialog = new InputValueWindows("Your name:");
                // ShowDialog returns a nullable bool; comparing with true treats false and null
                // alike as cancelled.
                if (dialog.ShowDialog() == true)
                {
                    output.Text = "Input: " + dialog.X_GetInputedValue;
                }
            };

            Button notify = new Button { Content = "Notify" };
            notify.Click += (sender, e) =>
            {
                TaskbarNotifierWindow notifier = new TaskbarNotifierWindow();
                notifier.NotifyContent.Add(new NotifyObject("The example is running.", "DALVORIX"));
                notifier.Show();
            };

            StackPanel bar = new StackPanel { Orientation = Orientation.Horizontal };
            bar.Children.Add(dropDown);
            bar.Children.Add(input);
            bar.Children.Add(notify);
            bar.Children.Add(output);

            DockPanel root = new DockPanel();
            DockPanel.SetDock(bar, Dock.Top);
            root.Children.Add(bar);
            // Added last, so the DockPanel's default last-child fill gives it all the space below
            // the bar.
            root.Children.Add(new DALVORIX.ImageViewer.ImageViewer
            {
                RootPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)
            });

            return new Window { Title = "DALVORIX example", Width = 900, Height = 600, Content = root };
        }

        private static DropDownButton CreateItem(string title, TextBlock output)
        {
            return new DropDownButton
            {
                Title = title,
                DefaultCommand = new DelegateCommand(parameter => output.Text = title + " clicked")
            };
        }
    }
}
