/*
 * xUnit tests for the DigitalTextBox controls. They check which keys DTextBox refuses and how
 * CombinedDTextBox clamps, parses and forwards keys. They also check how CombinedTextBoxWithButton
 * mirrors its inner box, how FlatChart lays out points on each paint, and how DirListControl
 * builds its tree and reports images. Private parts are reached by field name through Host.Part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DigitalTextBox;
using Xunit;

namespace Tests
{
    public class DigitalTextBoxTests
    {
        [Fact]
        public void DTextBoxFiltersKeys()
        {
            DTextBox box = new DTextBox();
            box.Text = "12";
            // Press gives false for digits, '.', '-' and backspace and true for a letter, so true
            // marks a refused key.
            Assert.False(Host.Press(box, '3'));
            Assert.False(Host.Press(box, '.'));
            Assert.False(Host.Press(box, '-'));
            Assert.False(Host.Press(box, '\b'));
            Assert.True(Host.Press(box, 'a'));

            box.Text = "1.5";
            // A second point is refused while X_OnlyOneDouHao is on, its starting state, and
            // accepted once it is cleared.
            Assert.True(Host.Press(box, '.'));
            box.X_OnlyOneDouHao = false;
            Assert.False(Host.Press(box, '.'));

            // With X_ControlGene 2, a digit after 1.5 is accepted but a third decimal after 1.55
            // is refused.
            box.X_ControlGene = 2;
            Assert.False(Host.Press(box, '7'));
            box.Text = "1.55";
            Assert.True(Host.Press(box, '7'));
        }

        [Fact]
        public void CombinedDTextBoxClampsParsesAndForwardsKeys()
        {
            CombinedDTextBox box = new CombinedDTextBox();
            Assert.Equal(new List<char> { '.', '-', '\b' }, box.dTextBox1.X_AppendixChar);
            box.X_MinValue = 0;
            box.X_MaxValue = 10;
            // The designer writes a zero limit into the form's code, so it holds when the form loads.
            System.ComponentModel.PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(box);
            Assert.True(properties["X_MinValue"].ShouldSerializeValue(box));

            box.X_TextBoxValue = 2.5;
            // The value is written with the current culture's ToString, so the expected text is
            // built the same way instead of as a literal.
            Assert.Equal(2.5.ToString(), box.dTextBox1.Text);
            Assert.Equal(2.5, box.X_TextBoxValue);
            // Values outside the limits are clamped: 20 becomes 10 and -3 becomes 0.
            box.X_TextBoxValue = 20;
            Assert.Equal(10, box.X_TextBoxValue);
            box.X_TextBoxValue = -3;
            Assert.Equal(0, box.X_TextBoxValue);

            // Text that does not parse, or empty text, reads back as 0.
            box.dTextBox1.Text = "abc";
            Assert.Equal(0, box.X_TextBoxValue);
            box.dTextBox1.Text = "";
            Assert.Equal(0, box.X_TextBoxValue);

            box.X_LabelText = "Price";
            Assert.Equal("Price", box.X_LabelText);

            List<char> forwarded = new List<char>();
            // Every key reaches TextBoxKeyPress in order, whether refused like 'x' or accepted
            // like '4'.
            box.TextBoxKeyPress = e => forwarded.Add(e.KeyChar);
            Assert.True(Host.Press(box.dTextBox1, 'x'));
            Host.Press(box.dTextBox1, '4');
            Assert.Equal(new List<char> { 'x', '4' }, forwarded);
        }

        [Fact]
        public void CombinedTextBoxWithButtonHoldsTextAndCaption()
        {
            CombinedTextBoxWithButton box = new CombinedTextBoxWithButton();
            TextBox textBox = Host.Part<TextBox>(box, "textBox1");
            Assert.Contains(textBox, box.Controls.Cast<Control>());
            Assert.Contains(Host.Part<Button>(box, "but"), box.Controls.Cast<Control>());

            box.X_TextBoxValue = "/tmp/file.txt";
            Assert.Equal("/tmp/file.txt", textBox.Text);
            // The value is read from the inner text box, so typing into it shows up directly.
            textBox.Text = "typed";
            Assert.Equal("typed", box.X_TextBoxValue);
            box.X_LabelText = "File";
            Assert.Equal("File", box.X_LabelText);
            Assert.Equal("*.*(*.*)|*.*", box.X_SettingFilter);
        }

        static Bitmap Paint(FlatChart chart)
        {
            Bitmap bitmap = new Bitmap(chart.Width, chart.Height);
            // DrawToBitmap forces a paint, and the layout the tests read is filled during that
            // paint.
            chart.DrawToBitmap(bitmap, new Rectangle(0, 0, chart.Width, chart.Height));
            return bitmap;
        }

        static SortedList<DateTime, double> Data(int count)
        {
            SortedList<DateTime, double> data = new SortedList<DateTime, double>();
            for (int i = 0; i < count; i++)
                data.Add(new DateTime(2024, 3, 1).AddDays(i), 10 + i);
            return data;
        }

        [Fact]
        public void FlatChartLaysOutEachPush()
        {
            FlatChart chart = new FlatChart();
            chart.PushData(Data(3));
            Paint(chart).Dispose();
            List<int> firstX = new List<int>(chart.X_Properties.SortedX.Values);
            Assert.Equal(3, firstX.Count);
            // Three points give three x positions and two y entries; six give six and five.
            Assert.Equal(2, chart.X_Properties.SortedY.Count);

            chart.PushData(Data(6));
            Bitmap bitmap = Paint(chart);
            Assert.Equal(6, chart.X_Properties.SortedX.Count);
            Assert.Equal(5, chart.X_Properties.SortedY.Count);
            // The second point's x differs after the six-point push, so positions are recomputed
            // rather than kept.
            Assert.NotEqual(firstX[1], chart.X_Properties.SortedX.Values[1]);

            // Counts pure red pixels; the chart is expected to draw some.
            int red = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb())
                        red++;
            Assert.True(red > 0);

            // Null and empty pushes are ignored and keep the six points.
            chart.PushData(null);
            chart.PushData(new SortedList<DateTime, double>());
            Assert.Equal(6, chart.X_Properties.SortedX.Count);

            // A fresh ControlProperties is refilled on the next paint, so the layout comes from
            // the pushed data.
            chart.X_Properties = new ControlProperties();
            Paint(chart).Dispose();
            Assert.Equal(6, chart.X_Properties.SortedX.Count);

            // Values 5, 0 and -5 cross zero; every computed y must still land between 0 and the
            // control's height.
            SortedList<DateTime, double> signed = Data(3);
            signed[signed.Keys[0]] = 5;
            signed[signed.Keys[1]] = 0;
            signed[signed.Keys[2]] = -5;
            chart.PushData(signed);
            Paint(chart).Dispose();
            Assert.All(chart.X_Properties.SortedY.Values, y => Assert.InRange(y, 0, chart.Height));
        }

        /// <summary>
        /// Makes a folder holding one real 40 by 20 PNG and one text file, and returns all three
        /// paths.
        /// </summary>
        static string ImageFolder(out string image, out string text)
        {
            string dir = Host.NewFolder();
            image = Path.Combine(dir, "photo.png");
            using (Bitmap bitmap = new Bitmap(40, 20))
                bitmap.Save(image, ImageFormat.Png);
            text = Path.Combine(dir, "notes.txt");
            File.WriteAllText(text, "not an image");
            return dir;
        }

        [Fact]
        public void DirListControlBuildsTree()
        {
            DirListControl control = new DirListControl();
            TreeView tree = Host.Part<TreeView>(control, "treeView1");
            // Local holds My Computer first, whose children include the root '/', and also holds
            // Desktop.
            Assert.Equal(new[] { "Local", "Network" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            TreeNode local = tree.Nodes["Local"];
            Assert.Equal("My Computer", local.Nodes[0].Text);
            Assert.Contains(local.Nodes["My Computer"].Nodes.Cast<TreeNode>(), n => n.Name == "/");
            Assert.Contains(local.Nodes.Cast<TreeNode>(), n => n.Text == "Desktop");

            // Turning off network and special folders and refreshing leaves Local as the only top
            // node, with a single child.
            control.imageProp.X_IsSupportNetwork = false;
            control.imageProp.X_ShowSpecialFolder = false;
            control.Refresh();
            Assert.Single(tree.Nodes);
            Assert.Single(tree.Nodes["Local"].Nodes);
        }

        [Fact]
        public void DirListControlListsSelectedFolder()
        {
            string image, text;
            string dir = ImageFolder(out image, out text);
            DirListControl control = new DirListControl();
            Form form = new Form();
            form.Controls.Add(control);
            // Showing the form creates the handles the tree needs to raise selection events.
            form.Show();
            string[] urls = null;
            control.ShowSelectedImageListInDir_LaterDisplay = u => urls = u;
            TreeView tree = Host.Part<TreeView>(control, "treeView1");

            TreeNode node = tree.Nodes["Local"].Nodes["My Computer"].Nodes["/"];
            string path = "";
            // Folder nodes are keyed by full path, so the walk selects each level before looking
            // up the next key: for /tmp/x it uses /tmp, then /tmp/x.
            foreach (string part in dir.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                tree.SelectedNode = node;
                path += "/" + part;
                node = node.Nodes[path];
            }
            tree.SelectedNode = node;

            // Only the PNG is reported as an image, while the tree lists both files as child
            // nodes.
            Assert.Equal(new[] { image }, urls);
            Assert.Equal(new[] { "notes.txt", "photo.png" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n).ToArray());

            // A throwing callback must not escape the selection change, or this test would fail.
            control.ShowSelectedImageListInDir_LaterDisplay = u => { throw new InvalidOperationException("host failed"); };
            tree.SelectedNode = node.Parent;
            tree.SelectedNode = node;

            tree.SelectedNode = tree.Nodes["Network"];
            Assert.Single(tree.Nodes["Network"].Nodes);
            form.Dispose();
        }

        [Fact]
        public void DirListControlTypedPath()
        {
            string image, text;
            string dir = ImageFolder(out image, out text);
            DirListControl control = new DirListControl();
            TextBox input = Host.Part<TextBox>(control, "txt_DirInput");

            string[] later = null;
            control.ShowSelectedImageListInDir_LaterDisplay = u => later = u;
            input.Text = dir;
            // Enter in the path box loads the typed folder just like a tree selection.
            Host.Press(input, '\r');
            Assert.Equal(new[] { image }, later);

            ImageList small = null, large = null;
            string[] urls = null;
            // With X_IslaterDisplayImage off, the folder goes to the callback that also receives
            // small and large image lists, one entry each; large previews are 96 by 59.
            control.imageProp.X_IslaterDisplayImage = false;
            control.ShowSelectedImageListInDir = (s, l, u) => { small = s; large = l; urls = u; };
            Host.Press(input, '\r');
            Assert.Equal(new[] { image }, urls);
            Assert.Single(small.Images);
            Assert.Single(large.Images);
            Assert.Equal(new Size(96, 59), large.ImageSize);

            string shown = null;
            control.ShowSelectedImage = f => shown = f;
            // A typed file path goes to ShowSelectedImage as given, even for a text file, while a
            // missing path calls nothing.
            input.Text = text;
            Host.Press(input, '\r');
            Assert.Equal(text, shown);

            shown = null;
            input.Text = Path.Combine(dir, "missing");
            Host.Press(input, '\r');
            Assert.Null(shown);
        }
    }
}
