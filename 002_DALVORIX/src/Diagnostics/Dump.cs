/*
 * Writes a string to a new temporary file and opens that file in Notepad for viewing; the private
 * constructor leaves only the static Write method for use.
 */
using System.IO;
using System.Diagnostics;
using System.Security.Permissions;
namespace DALVORIX.Diagnostics
{
   /// <summary>
   /// 将文本输出到文本编辑器
   /// </summary>
    public sealed class Dump
    {
        private Dump()
        { 
        
        }
        public static void Write(string text)
        {
            string tempFilePath = Path.GetTempFileName();           
            using (StreamWriter sw = File. AppendText(tempFilePath))
            {
                sw.WriteLine(text);
            }
            Process.Start("notepad.exe", tempFilePath); //Notepad.exe
        }
    }
}
