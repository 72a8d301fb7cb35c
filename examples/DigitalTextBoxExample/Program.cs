/*
 * Builds a WinForms window with one of each DigitalTextBox control and routes what they report
 * into a list box. That covers the file picked through the button box and the single image or
 * image lists DirListControl hands over for a chosen file or folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DigitalTextBox;

namespace DigitalTextBoxExample
{
    /// <summary>
    /// A form with one of each DigitalTextBox control; what DirListControl hands its callbacks is
    /// listed below the chart.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            Form form = new Form { Text = "DigitalTextBox example", ClientSize = new Size(1000, 640) };
            ListBox received = new ListBox { Location = new Point(220, 430), Size = new Size(770, 200) };

            DTextBox dTextBox = new DTextBox { Location = new Point(10, 10), Width = 200, X_ControlGene = 2 };
            // The limits are set in the initializer before X_TextBoxValue, so 12.5 is checked
            // against the range 0 to 100.
            CombinedDTextBox combined = new CombinedDTextBox { Location = new Point(10, 40), X_LabelText = "Price", X_MinValue = 0, X_MaxValue = 100 };
            combined.X_TextBoxValue = 12.5;
            CombinedTextBoxWithButton withButton = new CombinedTextBoxWithButton { Location = new Point(10, 80), X_LabelText = "File" };
            withButton.AfterOpenFileDialogOK += (sender, e) => received.Items.Add("File: " + withButton.X_TextBoxValue);

            FlatChart chart = new FlatChart { Location = new Point(220, 10) };
            SortedList<DateTime, double> data = new SortedList<DateTime, double>();
            double[] values = { 12, 15, 11, 18, 16 };
            for (int i = 0; i < values.Length; i++)
            {
                // Keys run from five days ago to yesterday: i 0 gives Today minus 5 and i 4 gives
                // Today minus 1, one point per day.
                data.Add(DateTime.Today.AddDays(i - values.Length), values[i]);
            }
            chart.PushData(data);

            DirListControl dirList = new DirListControl { Location = new Point(10, 120), Size = new Size(200, 510) };
            dirList.ShowSelectedImage = file => received.Items.Add("Image: " + file);
            // Which folder callback fires depends on imageProp.X_IslaterDisplayImage; both are set
            // so either mode shows up in the list.
            dirList.ShowSelectedImageListInDir_LaterDisplay = urls => received.Items.Add("Images in folder: " + urls.Length);
            dirList.ShowSelectedImageListInDir = (small, large, urls) => received.Items.Add("Previews: " + large.Images.Count);

            form.Controls.AddRange(new Control[] { dTextBox, combined, withButton, chart, dirList, received });
            Application.Run(form);
        }
    }
}
