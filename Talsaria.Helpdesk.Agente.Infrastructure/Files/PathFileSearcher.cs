/*
 * Resolves a file name to a full path. A file that exists as given, relative to the current
 * directory or absolute, wins; otherwise each PATH entry is tried in order and the first match is
 * returned, or null if none exists.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using System.IO.Abstractions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Files
{
    public class PathFileSearcher : IFileSearcher
    {
        private readonly IFileSystem _fileSystem;

        public PathFileSearcher(IFileSystem fileSystem)
        {
            ArgumentNullException.ThrowIfNull(fileSystem);
            _fileSystem = fileSystem;
        }

        public string GetFullPath(string fileName)
        {
            if (_fileSystem.File.Exists(fileName))
            {
                return _fileSystem.Path.GetFullPath(fileName);
            }

            var values = Environment.GetEnvironmentVariable("PATH");
            foreach (var path in values.Split(Path.PathSeparator))
            {
                // An empty PATH entry combines to the bare file name, which is relative to the
                // current directory.
                var fullPath = _fileSystem.Path.Combine(path, fileName);
                if (_fileSystem.File.Exists(fullPath))
                {
                    return fullPath;
                }
            }

            return null;
        }
    }
}
