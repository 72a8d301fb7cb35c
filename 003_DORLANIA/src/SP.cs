/*
 * Shared GUI error captions, kept as writable static fields.
 */
using System;

namespace DORLANIA
{
    public static class SP
    {
        public static string DefaultGUIError = "GUI Error";
        public static string GUIException = "GUI Exception";
    }
}
