/*
 * Maps the category tree onto the file system: an item with an empty Path lists the logical drives
 * plus the Desktop and Documents folders, and any other item lists its subdirectories. Direct
 * contents come from the folder's own files and AllContents from the whole subtree, each as
 * DiskImageItem entries filtered by the '|'-separated wildcard patterns in FileTypes. Search
 * filters AllContents by item keywords. Every build swallows failures and returns whatever it had
 * gathered, so an unreadable or vanished folder yields a short or empty list rather than an error.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows;

namespace DALVORIX.ImageViewer.DiskItems
{
    public class DiskCategoryItem : CategoryItem
    {
        private string fileTypes;

        public override ObservableCollection<CategoryItem> BuildCategoryChildrenOverride()
        {
            var result = new ObservableCollection<CategoryItem>();
            try
            {
                // An empty Path marks the root. Drive names lose their backslashes for display, so
                // "C:\" is shown as "C:". Each child gets this item as Parent and inherits
                // FileTypes.
                if (string.IsNullOrEmpty(Path))
                {
                    var rootDirs = Directory.GetLogicalDrives();
                    foreach (string d in rootDirs)
                    {
                        var folder = new DiskCategoryItem();
                        folder.Parent = this;
                        folder.Path = d;
                        folder.DisplayName = d.Trim('\\');
                        folder.FileTypes = FileTypes;
                        result.Add(folder);
                    }

                    string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    var desktopFolder = new DiskCategoryItem();
                    desktopFolder.Parent = this;
                    desktopFolder.Path = desktopPath;
                    desktopFolder.DisplayName = "Desktop";
                    desktopFolder.FileTypes = FileTypes;
                    result.Add(desktopFolder);

                    string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    var documentsFolder = new DiskCategoryItem();
                    documentsFolder.Parent = this;
                    documentsFolder.Path = documentsPath;
                    documentsFolder.DisplayName = "My Documents";
                    documentsFolder.FileTypes = FileTypes;
                    result.Add(documentsFolder);
                }
                else if (Directory.Exists(Path))
                {
                    var dir = new DirectoryInfo(Path);
                    var subDirs = dir.GetDirectories();
                    foreach (var sDir in subDirs)
                    {
                        var folder = new DiskCategoryItem();
                        folder.Parent = this;
                        folder.Path = sDir.FullName;
                        folder.DisplayName = sDir.Name;
                        folder.FileTypes = FileTypes;
                        result.Add(folder);
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        public override ObservableCollection<ContentItem> BuildContentChildrenOverride()
        {
            var result = new ObservableCollection<ContentItem>();
            try
            {
                if (System.IO.Directory.Exists(Path))
                {
                    var dir = new System.IO.DirectoryInfo(Path);
                    foreach (var searchPattern in GetAllFileType())
                    {
                        // TopDirectoryOnly is used because files in subfolders belong to those
                        // subfolders' own items, not to this one.
                        foreach (var file in dir.GetFiles(searchPattern, System.IO.SearchOption.TopDirectoryOnly))
                        {
                            var image = new DiskImageItem();
                            image.Parent = this;
                            image.DiskPath = file.FullName;
                            image.DisplayName = file.Name;
                            result.Add(image);
                        }
                    }
                    contentChildren = result;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        public override ObservableCollection<ContentItem> BuildAllContentsOverride()
        {
            var result = new ObservableCollection<ContentItem>();
            try
            {
                if (System.IO.Directory.Exists(Path))
                {
                    var dir = new System.IO.DirectoryInfo(Path);
                    // Patterns are searched one after another, so results come grouped by pattern
                    // in FileTypes order.
                    foreach (var searchPattern in GetAllFileType())
                    {
                        // The whole subtree is walked; a folder that cannot be read is skipped.
                        foreach (var file in GetReadableFiles(dir, searchPattern))
                        {
                            // Files from the whole subtree are all parented to this folder, not to
                            // the subfolder that holds them.
                            var image = new DiskImageItem();
                            image.Parent = this;
                            image.DiskPath = file.FullName;
                            image.DisplayName = file.Name;
                            result.Add(image);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Files matching the pattern in the folder and its subfolders, leaving out the folders
        /// that cannot be read.
        /// </summary>
        static System.Collections.Generic.List<FileInfo> GetReadableFiles(DirectoryInfo dir, string searchPattern)
        {
            var files = new System.Collections.Generic.List<FileInfo>();
            try
            {
                // Files are added before subfolders are listed, so a folder whose file list is
                // readable but whose subfolder list is not still contributes its own files. A
                // denied subfolder is caught in its own recursive call, which leaves its siblings
                // unaffected; other exception types pass up to the caller's catch.
                files.AddRange(dir.GetFiles(searchPattern));
                foreach (var subDir in dir.GetDirectories())
                {
                    files.AddRange(GetReadableFiles(subDir, searchPattern));
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
            return files;
        }

        public override ObservableCollection<ContentItem> BuildSearchResultOverride()
        {
            ObservableCollection<ContentItem> result = new ObservableCollection<ContentItem>();

            // The keyword is lower-cased and matched as an ordinal substring of each item's
            // keywords; the break adds an item only once even if several of its keywords match.
            string keyword = SearchKeyword.ToLower();

            // Reading AllContents builds it first if needed. Every item in it is created as a
            // DiskImageItem by this class, which the foreach cast relies on.
            foreach (DiskImageItem item in this.AllContents)
            {
                foreach (string s in item.Keywords)
                {
                    if (s.Contains(keyword))
                    {
                        result.Add(item);
                        break;
                    }
                }
            }

            return result;
        }

        public string FileTypes
        {
            get
            {
                return fileTypes;
            }
            set
            {
                // Only the two file lists depend on the patterns, so only they are reset;
                // subfolder children stay cached.
                if (fileTypes != value)
                {
                    fileTypes = value;
                    contentChildren = null;
                    allContents = null;
                }
            }
        }

        protected string[] GetAllFileType()
        {
            // No patterns means every file; otherwise "*.jpg|*.png" becomes the two patterns
            // "*.jpg" and "*.png".
            if (string.IsNullOrEmpty(fileTypes))
            {
                return new string[] { "*.*" };
            }
            else
            {
                return fileTypes.Split('|');
            }
        }
    }
}
