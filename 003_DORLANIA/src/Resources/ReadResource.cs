/*
 * Reads one named string or object from a compiled .resources file, which ResourceSet opens on
 * each call and disposes after the lookup. Null or empty arguments and missing entries return
 * SP.DefaultGUIError, and any exception returns SP.GUIException, so neither method throws.
 */
using System.Diagnostics;
using System.Resources;

namespace DORLANIA.Resources
{
    /// <summary>
    /// Since bind resources to .net assembly does not configure the local contexted resouce file like ".en-US.resx"
    /// This work will be done manually
    /// </summary>
    public static class ReadResource
    {
        public static string GetString_FromResource(string resFile, string ObjectName)
        {
            try
            {
                Debug.WriteLine("Start ReadResource.GetString_FromResource function.");
                if (resFile == null || resFile.Length == 0)
                    return SP.DefaultGUIError;
                if (ObjectName == null || ObjectName.Length == 0)
                    return SP.DefaultGUIError;
                string resFileStr = null;
                using (ResourceSet xreader = new ResourceSet(resFile))
                {
                    // GetString throws when the named entry is not a string, which sends the call
                    // to the catch and yields SP.GUIException rather than SP.DefaultGUIError.
                    resFileStr = xreader.GetString(ObjectName);
                    return resFileStr == null ? SP.DefaultGUIError : resFileStr;
                }
            }
            catch
            {
                return SP.GUIException;
            }
        }

        /// <summary>
        /// Uses the same fallback values as the string version, so a caller may get one of those SP
        /// values in place of the stored object and should check it before casting.
        /// </summary>
        public static object GetObject_FromResource(string resFile, string ObjectName)
        {
            try
            {
                Debug.WriteLine("Start ReadResource.GetObject_FromResource function.");
                if (resFile == null || resFile.Length == 0)
                    return SP.DefaultGUIError;
                if (ObjectName == null || ObjectName.Length == 0)
                    return SP.DefaultGUIError;
                object resFileStr = null;
                using (ResourceSet xreader = new ResourceSet(resFile))
                {
                    resFileStr = xreader.GetObject(ObjectName);
                    return resFileStr == null ? SP.DefaultGUIError : resFileStr;
                }
            }
            catch
            {
                return SP.GUIException;
            }
        }
    }
}
