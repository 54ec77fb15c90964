/*
 * Recursive directory helpers built on System.IO. ForceDeleteDirectory removes a whole tree
 * depth-first and resets attributes to Normal before each delete. DirectoryCopy copies a
 * directory's files, and optionally its subdirectories, to a destination. Copied files, and a
 * destination directory it has to create, are marked Normal.
 */
using System.Collections.Generic;
using System.IO;

namespace GalnoVex
{
    public class FileUtils
    {
        public static void ForceDeleteDirectory(string path)
        {
            var directory = new DirectoryInfo(path);
            DeleteFileSystemInfo(directory);
        }

        /// <summary>
        /// Children are deleted before their parent, so each directory is already empty when its
        /// own Delete runs. Resetting attributes to Normal clears ReadOnly, which would otherwise
        /// make Delete throw.
        /// </summary>
        private static void DeleteFileSystemInfo(FileSystemInfo fileSystemInfo)
        {
            var directoryInfo = fileSystemInfo as DirectoryInfo;
            if (directoryInfo != null)
            {
                foreach (FileSystemInfo childInfo in directoryInfo.GetFileSystemInfos())
                {
                    DeleteFileSystemInfo(childInfo);
                }
            }

            fileSystemInfo.Attributes = FileAttributes.Normal;
            fileSystemInfo.Delete();
        }

        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            // If the destination directory doesn't exist, create it. 
            if (!Directory.Exists(destDirName))
            {
                // Attributes are set only on a directory created here; an existing destination
                // keeps its own.
                Directory.CreateDirectory(destDirName);
                File.SetAttributes(destDirName, FileAttributes.Normal);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                // With overwrite false, a file of the same name already at the destination makes
                // CopyTo throw IOException.
                file.CopyTo(temppath, false);
                File.SetAttributes(temppath, FileAttributes.Normal);
            }

            // If copying subdirectories, copy them and their contents to new location. 
            if (copySubDirs)
            {
                // Recursion passes copySubDirs along, so true copies the whole tree and false
                // copies only the top-level files.
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }
    }
}
