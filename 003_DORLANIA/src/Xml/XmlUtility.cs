/*
 * Fills a ComboBox with string values that OldSelfDefined.retriveObjForMulti reads for a named
 * node of an XML file.
 */
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace DORLANIA.Xml
{
    public static class XmlUtility
    {
        /// <summary>
        /// Dynamicatlly Generated For Combo Box
        /// </summary>
        public static void DynamicalGenForCombo(string filename, string nodename, ComboBox comboInstance)
        {
            // Clearing comes before the file check, so a missing file leaves the combo empty.
            comboInstance.Items.Clear();
            if (!File.Exists(filename)) { MessageBox.Show("No Such File"); return; }
            string[] compValues;
            OldSelfDefined.retriveObjForMulti(filename, nodename, out compValues);
            foreach (string item in compValues) { comboInstance.Items.Add(item); }
        }
    }
}
