/*
 * Declares P/Invoke entry points into winmm.dll: mciSendString sends a textual MCI command, and
 * two PlaySound overloads play a sound given by name or held in memory, passed as a reference to
 * its first byte.
 */
using System.Runtime.InteropServices;

namespace DORLANIA.Audio
{ 
    public static class Native_Sound
    {
        [DllImport("winmm.dll", EntryPoint = "mciSendString")]
        public static extern int mciSendString
            (string lpstrCommand, string lpstrReturnstring,
                    int uReturnLength, int hwndCallback);

        [DllImport("winmm.dll")]
        public static extern int PlaySound(string lpszName, int hModule, int dwFlags);

        [DllImport("winmm.dll")]
        public static extern bool PlaySound(ref byte snd, System.IntPtr hmod, int fdwSound);
    
    }
}
