/*
 * Deletes a directory tree through IFileSystem from the bottom up. Files are first set to Normal
 * so read-only ones can be deleted, subdirectories are removed recursively, and then the directory
 * itself is deleted.
 */
using System.IO.Abstractions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Extensions
{
    public static class FileSystemExtensions
    {
        public static void DeleteDirectory(this IFileSystem fileSystem, string targetDir)
        {
            var files = fileSystem.Directory.GetFiles(targetDir);
            var dirs = fileSystem.Directory.GetDirectories(targetDir);

            foreach (var file in files)
            {
                fileSystem.File.SetAttributes(file, FileAttributes.Normal);
                fileSystem.File.Delete(file);
            }

            foreach (var dir in dirs)
            {
                fileSystem.DeleteDirectory(dir);             
            }
             
            // A non-recursive delete is enough because every child was removed above.
            fileSystem.Directory.Delete(targetDir, false);
        }
    }
}
