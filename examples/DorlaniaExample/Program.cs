/*
 * Prints what a few DORLANIA helpers return for fixed inputs, then draws a background bitmap and a
 * close bitmap into a temp folder and hands their paths to DoTaskBar.aboutUs. A message loop then
 * runs until a polling timer finds no visible TaskbarNotifier and calls Application.Exit. The
 * process ends once the popup has sunk away or been closed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DORLANIA.Common;
using DORLANIA.Security;
using DORLANIA.UI;

namespace DorlaniaExample
{
    /// <summary>
    /// Calls a few DORLANIA helpers on input it makes, prints what they return, then shows the
    /// about popup of DoTaskBar.aboutUs until it has sunk away.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Console.WriteLine("Filter: " + Filter.filter("a<b>, 'c'"));
            string secret, plain;
            // Encrypts and decrypts with the same level and key, then prints both so the round
            // trip can be compared.
            SelfDefinedEncrypt.SecStrBySelf("Hello", "3", "k", out secret);
            SelfDefinedEncrypt.DeSecStrBySelf(secret, "3", "k", out plain);
            Console.WriteLine("SelfDefinedEncrypt level 3: " + secret + " -> " + plain);
            string aes = SymmetircEncryptionMethodsFull.Encrypt("Hello", "password", "salt value");
            Console.WriteLine("AES: " + aes + " -> " + SymmetircEncryptionMethodsFull.Decrypt(aes, "password", "salt value"));
            Console.WriteLine("Random key: " + GetRadomData.GetRandomNumber());
            string nato;
            Self_DateTime.CreateStringFromDateTime(DateTime.UtcNow, out nato);
            Console.WriteLine("NATO time: " + nato);
            Console.WriteLine("Pi in hex: 3." + Pi.Calculate(0, 20));

            string dir = Path.Combine(Path.GetTempPath(), "dorlania-example");
            Directory.CreateDirectory(dir);
            string background = Path.Combine(dir, "background.bmp");
            string close = Path.Combine(dir, "close.bmp");
            using (Bitmap bitmap = new Bitmap(320, 160))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // The whole image is first filled with one solid color; a 280 by 120 block from
                // (40, 40) to the bottom-right corner is then painted over it. BMP stores these
                // colors exactly.
                g.Clear(Color.FromArgb(255, 0, 255));
                g.FillRectangle(Brushes.LightSteelBlue, 40, 40, 280, 120);
                bitmap.Save(background, ImageFormat.Bmp);
            }
            using (Bitmap bitmap = new Bitmap(12, 12))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.FromArgb(255, 0, 255));
                g.DrawLine(Pens.DarkRed, 1, 1, 10, 10);
                g.DrawLine(Pens.DarkRed, 10, 1, 1, 10);
                bitmap.Save(close, ImageFormat.Bmp);
            }

            DoTaskBar.aboutUs(background, close, "DORLANIA", "A utility library for WinForms programs.");
            // This is the WinForms Timer, so its Tick runs on the UI thread every 200 ms and may
            // safely look through Application.OpenForms.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                if (!Application.OpenForms.OfType<TaskbarNotifier>().Any(f => f.Visible))
                {
                    Console.WriteLine("About popup closed.");
                    Application.Exit();
                }
            };
            timer.Start();
            // Run without a form keeps the message loop going until the timer calls
            // Application.Exit.
            Application.Run();
        }
    }
}
