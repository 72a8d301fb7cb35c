using System;
using System.IO;

namespace DORLANIA.Sqlce
{
    public class UndocumentedFunctions
    {
        /// <summary>
        /// It return version 2.0 or 3.0 or 3.5 or 3.5 Sp1
        /// </summary>
        /// <param name="strFileName">strFileName is full name of your database,It's suffix must be sdf </param>
        public static string GetCeVersion(string strFileName)
        {
            string Version = "Unknown";
            using FileStream file = new FileStream(strFileName, FileMode.Open);
            using BinaryReader br = new BinaryReader(file);
            //it must be this value, layout file byte
            file.Seek(16, SeekOrigin.Begin);
            int signature = br.ReadInt32();
            switch (signature)
            {
                case 0x73616261: //version 2.0
                    Version = "2.0";
                    break;
                case 0x002DD714: //version 3.0
                    Version = "3.0";
                    break;
                case 0x00357B9D: //version 3.5
                    Version = "3.5";
                    break;
                case 0x00357DD9: //version 3.5 Sp1
                    Version = "3.5 Sp1";
                    break;
                default:
                    Version = "Unknown version";
                    break;
            }

            br.Close();
            file.Close();
            return Version;
        }



    }
}
