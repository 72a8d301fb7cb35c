/*
 * xUnit tests for DALVORIX. They cover the XML configuration store through save, reload, removal,
 * version mismatch, truncated and missing files, and the disk-backed category items of the image
 * viewer with their background subfolder reads, search and filters. They also check performance
 * event labels, single-instance detection, and Dump writing through a notepad stub on the PATH.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using DALVORIX;
using DALVORIX.Configuration;
using DALVORIX.Diagnostics;
using DALVORIX.ImageViewer;
using DALVORIX.ImageViewer.DiskItems;
using Xunit;

namespace Tests
{
    public class DalvorixTests
    {
        [Fact]
        public void ConfigurationServiceSavesAndLoads()
        {
            // Neither folder level exists yet; after Save, user.config is read from inside them.
            string dir = Path.Combine(Host.NewFolder(), "Company", "App");
            ConfigurationService service = new ConfigurationService(dir);
            Assert.Equal(dir, service.ConfigurationPath);
            // An unset name reads null, and merely indexing a section, as with empty below, is
            // enough for Save to write an empty element for it.
            Assert.Null(service["window"]["width"]);
            service["window"]["width"] = "800";
            // Quotes, angle brackets and an ampersand must come back unchanged through the XML
            // round trip.
            service["window"]["title"] = "Main <1> & \"2\"";
            service["window"]["gone"] = "x";
            // Assigning null removes the value, so after reloading it reads null.
            service["window"]["gone"] = null;
            service["recent"]["file"] = "a.txt";
            IConfigurationObject empty = service["empty"];
            service.Save();

            string file = Path.Combine(dir, "user.config");
            Assert.Contains("<ConfigurationObject Name=\"empty\" />", File.ReadAllText(file));
            IConfigurationService loaded = new ConfigurationService(dir);
            Assert.Equal("800", loaded["window"]["width"]);
            Assert.Equal("Main <1> & \"2\"", loaded["window"]["title"]);
            Assert.Null(loaded["window"]["gone"]);
            Assert.Equal("a.txt", loaded["recent"]["file"]);

            // Setting a whole section to null drops it; after Save and Load its values read null
            // while other sections stay.
            loaded["recent"] = null;
            loaded.Save();
            loaded.Load();
            Assert.Null(loaded["recent"]["file"]);
            Assert.Equal("800", loaded["window"]["width"]);

            // A different stored Version makes a new service ignore the file, so a known value
            // reads null.
            File.WriteAllText(file, File.ReadAllText(file).Replace("Version=\"0.1.0.0\"", "Version=\"2.0.0.0\""));
            Assert.Null(new ConfigurationService(dir)["window"]["width"]);

            // The file breaks off inside the second section; the section completed before the
            // break still loads.
            File.WriteAllText(file, "<ConfigurationService Version=\"0.1.0.0\"><ConfigurationObject Name=\"a\"><Value Name=\"k\">v</Value></ConfigurationObject><ConfigurationObject Name=\"b\"><Value");
            ConfigurationService broken = new ConfigurationService(dir);
            Assert.Equal("v", broken["a"]["k"]);

            Assert.Null(new ConfigurationService(Path.Combine(dir, "none"))["window"]["width"]);

            ConfigurationService mixed = new ConfigurationService(dir);
            // Sorted first, so the cast fails before any object is written.
            mixed["0"] = new OtherConfiguration();
            Assert.Throws<InvalidCastException>(() => mixed.Save());
            Assert.Equal("v", new ConfigurationService(dir)["a"]["k"]);
        }

        /// <summary>
        /// A section type other than the service's own, used to make Save's cast fail.
        /// </summary>
        class OtherConfiguration : IConfigurationObject
        {
            public string this[string name] { get { return null; } set { } }
        }

        static string[] Names(System.Collections.Generic.IEnumerable<ContentItem> items)
        {
            return items.Select(i => i.DisplayName).ToArray();
        }

        [Fact]
        public void DiskCategoryItemBrowsesFolders()
        {
            string dir = Host.NewFolder();
            Directory.CreateDirectory(Path.Combine(dir, "a", "sub"));
            Directory.CreateDirectory(Path.Combine(dir, "b"));
            foreach (string file in new[] { "a/Xmas.jpg", "a/yard.png", "a/notes.txt", "a/sub/winter.jpg" })
                File.WriteAllText(Path.Combine(dir, file), "");

            DiskCategoryItem root = new DiskCategoryItem { Path = dir, FileTypes = "*.jpg|*.png" };
            // Only subfolders become categories; their order is not asserted, so the names are
            // sorted.
            Assert.Equal(new[] { "a", "b" }, Names(root.CategoryChildren).OrderBy(n => n).ToArray());
            DiskCategoryItem a = (DiskCategoryItem)root.CategoryChildren.First(c => c.DisplayName == "a");
            Assert.Same(root, a.Parent);
            // The root's read builds each child's subfolders on the thread pool; until that is
            // stored, the child answers the empty placeholder.
            for (int i = 0; i < 50 && a.CategoryChildren.Count == 0; i++)
                Thread.Sleep(100);
            Assert.Equal(new[] { "sub" }, Names(a.CategoryChildren));
            // Only direct files matching a pattern count: notes.txt fails the filter and
            // winter.jpg is one level down.
            Assert.Equal(new[] { "Xmas.jpg", "yard.png" }, Names(a.ContentChildren));
            // AllContents also takes files from subfolders; sorting ignores case because ordinal
            // order would put Xmas before winter.
            Assert.Equal(new[] { "winter.jpg", "Xmas.jpg", "yard.png" }, Names(a.AllContents).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray());
            Assert.Equal(Path.Combine(dir, "a", "Xmas.jpg"), ((DiskImageItem)a.ContentChildren[0]).DiskPath);

            // With no keyword the search result is the very same list as AllContents.
            Assert.Same(a.AllContents, a.SearchResult);
            // Matching ignores case and covers the extension, so .jpg later finds both Xmas.jpg
            // and winter.jpg.
            a.SearchKeyword = "XMAS";
            Assert.Equal(new[] { "Xmas.jpg" }, Names(a.SearchResult));
            a.SearchKeyword = ".jpg";
            Assert.Equal(2, a.SearchResult.Count);
            a.SearchKeyword = "none";
            Assert.Empty(a.SearchResult);

            // Changing FileTypes or Path re-reads at once. A null FileTypes lets all three files
            // of a through, and a missing folder gives empty lists rather than an error.
            a.FileTypes = "*.txt";
            Assert.Equal(new[] { "notes.txt" }, Names(a.ContentChildren));
            a.FileTypes = null;
            Assert.Equal(3, a.ContentChildren.Count);
            a.Path = Path.Combine(dir, "a", "sub");
            Assert.Equal(new[] { "winter.jpg" }, Names(a.ContentChildren));
            Assert.Empty(a.CategoryChildren);
            a.Path = Path.Combine(dir, "missing");
            Assert.Empty(a.ContentChildren);
            Assert.Empty(a.CategoryChildren);

            // Without a Path, the children are three fixed entries.
            DiskCategoryItem top = new DiskCategoryItem();
            Assert.Equal(new[] { "/", "Desktop", "My Documents" }, Names(top.CategoryChildren));
            // DisplayName keeps only its first 20 characters.
            a.DisplayName = "a name longer than twenty characters";
            Assert.Equal("a name longer than t", a.DisplayName);
        }

        [Fact]
        public void PerformanceEventLabels()
        {
            Assert.Equal("Open Document", PerformanceEventParser.GetMessageForEvent(PerformanceEvent.OpenDocument));
            Assert.Equal("Show MainWindow", PerformanceEventParser.GetMessageForEvent(PerformanceEvent.ShowMainWindow));
            // These two labels are asserted exactly as returned, without spaces; an undefined
            // value falls back to its number.
            Assert.Equal("AppluResource", PerformanceEventParser.GetMessageForEvent(PerformanceEvent.ApplyResource));
            Assert.Equal("CreateReportView", PerformanceEventParser.GetMessageForEvent(PerformanceEvent.CreateReportView));
            Assert.Equal("999", PerformanceEventParser.GetMessageForEvent((PerformanceEvent)999));
        }

        [Fact]
        public void ApplicationInstanceFindsRunningCopy()
        {
            // A fresh name per run keeps leftovers from other runs from counting. The second check
            // runs on another thread while the first instance is still alive.
            string name = "tests-" + Guid.NewGuid().ToString("N");
            Assert.False(new ApplicationInstance(name).IsAlreadyRunning());
            bool other = false;
            Thread thread = new Thread(() => other = new ApplicationInstance(name).IsAlreadyRunning());
            thread.Start();
            thread.Join();
            Assert.True(other);
        }

        [Fact]
        public void DumpShowsTextInNotepad()
        {
            Host.StubsOnPath();
            string log = Path.Combine(Host.NewFolder(), "notepad.log");
            // Set before Dump.Write so the notepad stub put on the PATH sees it; the test then
            // expects the text plus a newline in that log.
            Environment.SetEnvironmentVariable("NOTEPAD_EXE_LOG", log);
            Dump.Write("dumped text");
            Assert.Equal("dumped text\n", Host.ReadWhenWritten(log));
        }
    }
}
