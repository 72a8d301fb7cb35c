using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// What a host or a user does to a control: key presses, private parts, a fresh folder.
    /// </summary>
    static class Host
    {
        public static bool Press(Control control, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
            return e.Handled;
        }

        public static T Part<T>(object owner, string name)
        {
            for (System.Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        public static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Puts the stand-ins of stubs/bin first on PATH, as the README's commands do.
        /// </summary>
        public static void StubsOnPath()
        {
            string bin = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Host).Assembly.Location), "../../../../stubs/bin"));
            string path = Environment.GetEnvironmentVariable("PATH");
            if (!path.StartsWith(bin))
                Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
        }

        /// <summary>
        /// Waits for a file that another process writes, at most five seconds.
        /// </summary>
        public static string ReadWhenWritten(string file)
        {
            for (int i = 0; i < 50 && !File.Exists(file); i++)
                System.Threading.Thread.Sleep(100);
            System.Threading.Thread.Sleep(100);
            return File.ReadAllText(file);
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tests-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
