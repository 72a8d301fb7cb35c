/*
 * Static file system helpers for Windows-style paths: they collect file paths into a caller's
 * list, copy a stream, copy directory trees, and take names out of paths by splitting at the last
 * backslash. The collecting and copying methods call themselves for each subdirectory, passing the
 * same list or a destination path built from the subdirectory's name, so results build up
 * depth-first.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DORLANIA.Common
{
    public static class IO
    {
        /// <summary>
        /// Adds the full path of each file directly in dir. When IsRecurise is true, it then
        /// recurses into each subdirectory with the same list, so a parent's files come before its
        /// subdirectories' files.
        /// </summary>
        public static void GetFileCountInDirectory(string dir, List<string> fileList, bool IsRecurise)
        {
            if (fileList == null) fileList = new List<string>();
            foreach (string s in Directory.GetFiles(dir)) fileList.Add(s);
            if (IsRecurise)
            {
                foreach (string directory in Directory.GetDirectories(dir))
                    GetFileCountInDirectory(directory, fileList, true);
            }
        }
        public static void PushData(Stream input, Stream output)
        {
            // The buffer is as large as the whole input, so the stream must report Length. Reading
            // starts at the current position and stops when Read returns 0, so an empty input
            // writes nothing.
            byte[] bytes = new byte[input.Length];
            int byteRead;
            while ((byteRead = input.Read(bytes, 0, bytes.Length)) != 0)
                output.Write(bytes, 0, byteRead);
        }

        public static void GetAllFile(string path, string searchPattern, List<string> t)
        {
            // A missing path adds nothing and raises no error. searchPattern filters files at
            // every level, but all subdirectories are searched whatever the pattern.
            if (Directory.Exists(path))
            {
                foreach (string f in Directory.GetFiles(path, searchPattern)) t.Add(f);
                foreach (string d in Directory.GetDirectories(path)) GetAllFile(d, searchPattern, t);
            }
        }

        public static string GetParentDirName(string fileFullPath)
        {
            string rt = string.Empty;
            if (!File.Exists(fileFullPath)) throw new ArgumentException("file not existed");
            string dir = Path.GetDirectoryName(fileFullPath);
            // Only backslashes split the path. For C:\a\b\c.txt, dir is C:\a\b and the result is
            // b. For a file at a drive root, dir ends in a backslash, so the result is empty.
            int Pos = dir.LastIndexOf("\\");
            rt = dir.Substring(Pos + 1, dir.Length - Pos - 1);
            return rt;
        }

        /// @brief this method will get the folder name
        /// for example, dirPath is D:\a\b, will return b
        /// 
        /// NOTE: 这是一个平台相关的符号. 当前为windows平台
        /// 
        /// @param[in] dirPath a existed directory
        /// @return the last folder's name
        /// 
        public static string GetFolderName(string dirPath)
        {
            string rt = string.Empty;
            if (!Directory.Exists(dirPath)) throw new ArgumentException("directory not existed");
            // A trailing backslash, as in D:\a\b\, gives an empty name. A path with no backslash
            // comes back whole, because Pos is -1.
            int Pos = dirPath.LastIndexOf("\\");
            rt = dirPath.Substring(Pos + 1, dirPath.Length - Pos - 1);
            return rt;
        }

        /// <summary>
        /// Copy just files in the dir.
        /// </summary>
        /// <param name="SrcDir">Source Directory</param>
        /// <param name="DestDir">Dest Directory</param>
        /// <param name="Recursive">Recursively search all subdirs.</param>
        public static void FileCopy(string SrcDir, string DestDir, bool Recursive)
        {
            string objFileName = null;

            // The destination is created before the source is checked, so a missing source still
            // leaves an empty DestDir behind.
            if (Directory.Exists(DestDir) == false)
            {
                Directory.CreateDirectory(DestDir);
            }

            DirectoryInfo objSrcDir = new DirectoryInfo(SrcDir);

            if (!objSrcDir.Exists) throw new ArgumentException("source  dir  doesn't  exist  ->  " + SrcDir);

            FileInfo[] objFiles = objSrcDir.GetFiles();

            foreach (FileInfo objFile in objFiles)
            {
                objFileName = System.IO.Path.Combine(DestDir, objFile.Name);
                // Files of the same name already in DestDir are overwritten.
                objFile.CopyTo(objFileName, true);
            }

            objFiles = null;

            if (Recursive)
            {
                System.IO.DirectoryInfo[] objDirs = objSrcDir.GetDirectories();

                foreach (DirectoryInfo subDir in objDirs)
                {
                    // Each subdirectory is mirrored by name under DestDir. The recursive call
                    // creates it, so empty subdirectories become empty folders.
                    objFileName = System.IO.Path.Combine(DestDir, subDir.Name);
                    FileCopy(subDir.FullName, objFileName, Recursive);
                }
                objDirs = null;
            }
            objSrcDir = null;
        }
        public static void FileCopy(string SrcDir, string DestDir, bool Recursive, bool withPattern, string patternName)
        {
            string objFileName = null;

            if (Directory.Exists(DestDir) == false)
            {
                Directory.CreateDirectory(DestDir);
            }

            DirectoryInfo objSrcDir = new DirectoryInfo(SrcDir);

            if (!objSrcDir.Exists) throw new ArgumentException("source  dir  doesn't  exist  ->  " + SrcDir);
            FileInfo[] objFiles;
            // The pattern filters files at every level, but each subdirectory is still recreated
            // under DestDir even when nothing in it matches.
            if (withPattern) objFiles = objSrcDir.GetFiles(patternName);
            else objFiles = objSrcDir.GetFiles();

            foreach (FileInfo objFile in objFiles)
            {
                objFileName = System.IO.Path.Combine(DestDir, objFile.Name);
                objFile.CopyTo(objFileName, true);
            }

            objFiles = null;

            if (Recursive)
            {
                System.IO.DirectoryInfo[] objDirs = objSrcDir.GetDirectories();

                foreach (DirectoryInfo subDir in objDirs)
                {
                    objFileName = System.IO.Path.Combine(DestDir, subDir.Name);
                    FileCopy(subDir.FullName, objFileName, Recursive, withPattern, patternName);
                }
                
                objDirs = null;
            }
            objSrcDir = null;
        }

        public static string GetFileNameFromAbsPath(string fullname)
        {
            // For C:\a\b.txt, pos is 4 and the result is b.txt. With no backslash, pos is -1 and
            // the whole string comes back.
            int pos = fullname.LastIndexOf("\\");
            string str = string.Empty;
            try
            {
                str = fullname.Substring(pos + 1, fullname.Length - pos - 1);
            }
            catch (Exception ex) { throw ex; }
                        
            return str;
        }

        public static bool IsDirectory(string path)
        {
            // An existing file gives false and an existing directory gives true; a path that is
            // neither throws.
            if (File.Exists(path)) return false;
            if (Directory.Exists(path)) return true;
            else throw new Exception("can't judge");
        }
    }
}
