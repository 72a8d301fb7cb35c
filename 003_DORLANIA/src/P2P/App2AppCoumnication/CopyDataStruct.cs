using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace P2P.App2AppCoumnication
{
    /// <summary>
    /// CopyDataStruct class, which is identical to the 
    /// WIN32 API COPYDATASTRUCT structure.
    /// C# 数据类型与 Win32 数据类型对照
    //    在下表中，当 C# 和 Win32 中如果具有相同的数据类型不同名字，括号中带有 Win32 数据类型名称。例如，'int（或者UINT）'中的'UINT' 就是Win32 中的数据类型。
    //    C#                Win32
    //    bool              BOOL
    //    byte              BYTE( 或者 unsigned char)
    //    char              WCHAR
    //    int               int (or UINT)
    //    short             short（或者wchar_t)
    //    long              INT64
    //    uint              DWORD
    //    float             FLOAT
    //    string            WCHAR*（或者char*)
    //    ushort            WORD
    //    ulong             unsigned __int64
    //    object            VARIANT 或者 LPVOID
    //    decimal           DECIMAL
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CopyDataStruct
    {
        /// <summary>
        /// user defines
        /// </summary>
        public IntPtr dwData;
        /// <summary>
        /// length of our content
        /// </summary>
        public Int32 cbData;

        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }


}
