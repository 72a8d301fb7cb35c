/*
 * Tests the DORLANIA runtime helpers: the name-keyed EventManager, service control through the net
 * command, CLR version and directory lookup, reflection on an assembly file, resource reading, a
 * header-based version probe, exception detail and the two singleton bases. EventSource,
 * ReflectTarget, Single and SafeSingle are small fixtures. The reflection helpers are given this
 * test assembly's path and ReflectTarget's full name, and they act on an instance they create
 * themselves unless one is passed in. Host supplies scratch folders and the stubbed net command.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using DORLANIA;
using DORLANIA.Common;
using DORLANIA.DesignPatterns;
using DORLANIA.Resources;
using DORLANIA.SelfReflect;
using DORLANIA.Sqlce;
using Microsoft.Win32;
using Xunit;
using ClrCommon = DORLANIA.CLR.Common;
using ReflectCommon = DORLANIA.SelfReflect.Common;

namespace Tests
{
    public class EventSource
    {
        public event EventHandler Fired;

        /// <summary>
        /// Raises Fired only when something is subscribed, so firing with no handlers does nothing.
        /// </summary>
        public void Fire()
        {
            if (Fired != null)
                Fired(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Loaded again from Tests.dll by the SelfReflect calls.
    /// </summary>
    public class ReflectTarget
    {
        /// <summary>
        /// The constructor sets Number to 5, which is how the reflection test tells a fresh
        /// instance from one it changed.
        /// </summary>
        public ReflectTarget()
        {
            Number = 5;
        }

        public int Number { get; set; }

        /// <summary>
        /// Static, so it is listed among the type's own static properties but not among its public
        /// instance ones.
        /// </summary>
        public static string Label { get { return "target"; } }

        public event EventHandler Changed;

        public void Write(string path, string text)
        {
            File.WriteAllText(path, text);
        }
    }

    /// <summary>
    /// Has a public constructor, which the singleton test uses to show that building another
    /// instance replaces Instance.
    /// </summary>
    public class Single : Singleton<Single>
    {
    }

    /// <summary>
    /// The private constructor means instances come only through the ThreadSafeSingleton base.
    /// </summary>
    public class SafeSingle : ThreadSafeSingleton<SafeSingle>
    {
        private SafeSingle()
        {
        }

        public override bool Initialize()
        {
            return true;
        }
    }

    public class DorlaniaRuntimeTests
    {
        [Fact]
        public void EventManagerHandlesBeforeAndAfterRegisterAndRemoves()
        {
            EventSource source = new EventSource();
            string calls = "";
            EventHandler early = (s, e) => calls += "early ";
            EventHandler dropped = (s, e) => calls += "dropped ";
            EventHandler late = (s, e) => calls += "late ";

            // Handlers may be attached before the event is registered. One removed before
            // registration is never called, and those added before and after registration both
            // run, in that order.
            EventManager.Handle("source.fired", early);
            EventManager.Handle("source.fired", dropped);
            EventManager.Remove("source.fired", dropped);
            EventManager.Register("source.fired", source, "Fired");
            EventManager.Handle("source.fired", late);
            source.Fire();
            Assert.Equal("early late ", calls);

            calls = "";
            // Nothing resets calls before the last fire, so the string gathers 'late ' from the
            // second fire and then 'late early '. This shows that a re-added handler runs after
            // those still attached.
            EventManager.Remove("source.fired", early);
            source.Fire();
            Assert.Equal("late ", calls);
            EventManager.Handle("source.fired", early);
            source.Fire();
            Assert.Equal("late late early ", calls);

            // Registration fails with ApplicationException for a null source or for an event name
            // the source lacks.
            Assert.Throws<ApplicationException>(() => EventManager.Register("other", null, "Fired"));
            Assert.Throws<ApplicationException>(() => EventManager.Register("other", source, "Missing"));
        }

        [Fact]
        public void NetStartsAndStopsServicesThroughNetExe()
        {
            Host.StubsOnPath();
            string log = Path.Combine(Host.NewFolder(), "net.log");
            // NET_EXE_LOG names the file where the stubbed net command logs its arguments; each
            // call's log is read once written and then removed.
            Environment.SetEnvironmentVariable("NET_EXE_LOG", log);
            Net.StartService("Spooler");
            Assert.Equal("start Spooler\n", Host.ReadWhenWritten(log));
            File.Delete(log);
            // The quotes around Spooler are consumed as command-line quoting, so the logged
            // arguments read stop Print Spooler.
            Net.StopService("Print \"Spooler\"");
            Assert.Equal("stop Print Spooler\n", Host.ReadWhenWritten(log));
        }

        [Fact]
        public void ClrCommonReadsRegistryAndRuntime()
        {
            // A key under a fresh GUID keeps this entry apart from any real one. Its default value
            // is the name and Version holds the version, expected back as 'name (version)'.
            string key = @"SOFTWARE\Microsoft\Active Setup\Installed Components\" + Guid.NewGuid().ToString("B");
            using (RegistryKey component = Registry.LocalMachine.CreateSubKey(key))
            {
                component.SetValue(null, "Microsoft .NET Framework 4.8");
                component.SetValue("Version", "4,8,0,0");
            }
            try
            {
                Assert.Contains("Microsoft .NET Framework 4.8 (4,8,0,0)", ClrCommon.GetCLRVerisonListFromRegistry());
            }
            finally
            {
                // The key is deleted in finally, so a failed assert does not leave it behind in
                // the registry.
                Registry.LocalMachine.DeleteSubKeyTree(key);
            }
            // The runtime list holds exactly Environment.Version. The runtime directory must
            // contain mscorlib.dll and equal the Win32 answer once trailing slashes are dropped.
            Assert.Equal(new[] { Environment.Version.ToString() }, ClrCommon.GetCLRVersionFromRunTimeEnvironment());
            Assert.StartsWith("v4", ClrCommon.GetCurrentRuntimeVersion());
            string runtimeDir = ClrCommon.GetCLRSystemDirFromEnvironment();
            Assert.True(File.Exists(Path.Combine(runtimeDir, "mscorlib.dll")));
            Assert.Equal(runtimeDir.TrimEnd('/'), ClrCommon.GetCLRSystemDirViaWin32().TrimEnd('/'));
        }

        [Fact]
        public void SelfReflectOnAssemblyFile()
        {
            string dll = typeof(ReflectTarget).Assembly.Location;
            const string type = "Tests.ReflectTarget";
            Assert.Contains(AssemblyMemberInfoClass.getTypeProperty(dll, type).Cast<PropertyInfo>(), p => p.Name == "Number");
            Assert.Contains(AssemblyMemberInfoClass.getTypeMethod(dll, type).Cast<MethodInfo>(), m => m.Name == "Write");
            Assert.Contains(AssemblyMemberInfoClass.getTypeEvent(dll, type).Cast<EventInfo>(), e => e.Name == "Changed");
            // ReflectTarget declares one constructor. It has no public fields, so a non-empty
            // field list means the default lookup includes non-public ones. With Public|Instance
            // only Number is found, because Label is static.
            Assert.Single(AssemblyMemberInfoClass.getTypeConstructor(dll, type));
            Assert.NotEmpty(AssemblyMemberInfoClass.getTypeField(dll, type));
            Assert.Single(AssemblyMemberInfoClass.getTypeProperty(dll, type, BindingFlags.Public | BindingFlags.Instance));

            // With true, the 7 set above is read back; with false, 5 comes back, which is the
            // constructor's value. So the flag picks between the instance the set used and a new
            // one. GetTypeAllProperty also reports 5, as a string.
            Assert.True(SetAndGetPropertyFromAssemblyClass.SetPropertyFromAssembly(dll, type, "Number", 7));
            Assert.Equal(7, SetAndGetPropertyFromAssemblyClass.GetPropertyFromAssembly(dll, type, "Number", true));
            Assert.Equal(5, SetAndGetPropertyFromAssemblyClass.GetPropertyFromAssembly(dll, type, "Number", false));
            Assert.Equal("5", SetAndGetPropertyFromAssemblyClass.GetTypeAllProperty(dll, type)["Number"]);
            // The ExternalTarget variants act on the object passed in, so target.Number itself
            // becomes 9.
            ReflectTarget target = new ReflectTarget();
            Assert.True(SetAndGetPropertyFromAssemblyClass.SetPropertyFromAssemblyUseExternalTarget(dll, type, "Number", 9, target));
            Assert.Equal(9, target.Number);
            Assert.Equal(9, SetAndGetPropertyFromAssemblyClass.GetPropertyFromAssemblyUseExternalTarget(dll, type, "Number", target));
            // An unknown type gives null, and for the real type only static properties are listed,
            // keyed by name.
            Assert.Null(SetAndGetPropertyFromAssemblyClass.GetTypeSelfProperty(dll, "Tests.Missing"));
            Hashtable self = SetAndGetPropertyFromAssemblyClass.GetTypeSelfProperty(dll, type);
            Assert.Equal("target", self["Label"]);
            Assert.False(self.ContainsKey("Name"));

            string dir = Host.NewFolder();
            // Each call variant runs Write on its own file, and reading the three files back in
            // order must give abc.
            Assert.True(CallMethodFromAssemblyClass.CallMethodFromAssembly(dll, type, "Write", new object[] { Path.Combine(dir, "a.txt"), "a" }));
            Assert.True(CallMethodFromAssemblyClass.CallMethodFromAssembly_2(dll, type, "Write", new object[] { Path.Combine(dir, "b.txt"), "b" }));
            Assert.True(CallMethodFromAssemblyClass.CallMethodFromAssemblyUseExternalTarget(dll, type, "Write", new object[] { Path.Combine(dir, "c.txt"), "c" }, target));
            Assert.Equal("abc", File.ReadAllText(Path.Combine(dir, "a.txt")) + File.ReadAllText(Path.Combine(dir, "b.txt")) + File.ReadAllText(Path.Combine(dir, "c.txt")));
            // An empty assembly path or an unknown type throws instead of returning false.
            Assert.ThrowsAny<Exception>(() => CallMethodFromAssemblyClass.CallMethodFromAssembly("", type, "Write", null));
            Assert.ThrowsAny<Exception>(() => CallMethodFromAssemblyClass.CallMethodFromAssembly(dll, "Tests.Missing", "Write", null));

            Assert.True(ReflectCommon.IsAssembly(dll));
            // A file with a .dll name but text content is not an assembly, and type lookup in it
            // returns null.
            File.WriteAllText(Path.Combine(dir, "plain.dll"), "not an assembly");
            Assert.False(ReflectCommon.IsAssembly(Path.Combine(dir, "plain.dll")));
            Assert.Equal("ReflectTarget", ReflectCommon.GetTypeByTypeName(dll, type).Name);
            Assert.Null(ReflectCommon.GetTypeByTypeName(Path.Combine(dir, "plain.dll"), type));
        }

        [Fact]
        public void ReadResourceFromResourcesFile()
        {
            string file = Path.Combine(Host.NewFolder(), "strings.resources");
            // ResourceWriter produces a binary .resources file, and disposing it writes the file
            // before the reads below.
            using (ResourceWriter writer = new ResourceWriter(file))
            {
                writer.AddResource("greeting", "hello");
                writer.AddResource("answer", 42);
            }
            Assert.Equal("hello", ReadResource.GetString_FromResource(file, "greeting"));
            Assert.Equal(42, ReadResource.GetObject_FromResource(file, "answer"));
            // Failures map to fixed strings: a missing or empty key gives SP.DefaultGUIError,
            // while reading the integer as a string or reading from a missing file gives
            // SP.GUIException.
            Assert.Equal(SP.DefaultGUIError, ReadResource.GetString_FromResource(file, "missing"));
            Assert.Equal(SP.DefaultGUIError, ReadResource.GetObject_FromResource(file, ""));
            Assert.Equal(SP.GUIException, ReadResource.GetString_FromResource(file, "answer"));
            Assert.Equal(SP.GUIException, ReadResource.GetString_FromResource(file + ".none", "greeting"));
        }

        [Fact]
        public void UndocumentedFunctionsReadVersionHeader()
        {
            string file = Path.Combine(Host.NewFolder(), "data.sdf");
            // The test places a four-byte value at offset 16 of a 32-byte header. BitConverter
            // writes it in the machine's byte order, which is little-endian on common platforms.
            byte[] header = new byte[32];
            BitConverter.GetBytes(0x00357B9D).CopyTo(header, 16);
            File.WriteAllBytes(file, header);
            Assert.Equal("3.5", UndocumentedFunctions.GetCeVersion(file));
            BitConverter.GetBytes(0x73616261).CopyTo(header, 16);
            File.WriteAllBytes(file, header);
            Assert.Equal("2.0", UndocumentedFunctions.GetCeVersion(file));
            // An all-zero header gives Unknown version, and a missing file surfaces as an
            // IOException.
            File.WriteAllBytes(file, new byte[32]);
            Assert.Equal("Unknown version", UndocumentedFunctions.GetCeVersion(file));
            Assert.ThrowsAny<IOException>(() => UndocumentedFunctions.GetCeVersion(file + ".none"));
        }

        [Fact]
        public void ProcessExceptionDetailInfo()
        {
            Assert.Equal("outer", ProcessException.GetExceptionDetailInfo(new Exception("outer")));
            // With two levels of nesting, the result is the first inner message, not the deepest
            // one.
            Assert.Equal("inner", ProcessException.GetExceptionDetailInfo(new Exception("outer", new Exception("inner", new Exception("deepest")))));
        }

        [Fact]
        public void Singletons()
        {
            Single first = Single.Instance;
            // Creating another Single makes Instance return the new object, so this base does not
            // prevent a second instance; SafeSingle keeps returning the same one.
            Assert.Same(first, Single.Instance);
            Single replaced = new Single();
            Assert.Same(replaced, Single.Instance);
            Assert.Same(SafeSingle.Instance, SafeSingle.Instance);
            Assert.True(SafeSingle.Instance.Initialize());
        }
    }
}
