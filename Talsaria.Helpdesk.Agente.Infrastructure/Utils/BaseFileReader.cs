/*
 * Base for file readers that gives subclasses file and directory access through an injected
 * IFileSystem, so the real disk can be replaced by another implementation. Reads go straight to
 * that abstraction, apart from one line reader that turns any failure into an empty result.
 */
using System.IO.Abstractions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Utils;

public abstract class BaseFileReader
{
    protected readonly IFileSystem _fileSystem;
    public BaseFileReader(IFileSystem fileSystem)
    {
        ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));
        _fileSystem = fileSystem;
    }

    protected bool FileExists(string path) => _fileSystem.File.Exists(path);

    protected string[] GetDirectories(string path) => _fileSystem.Directory.GetDirectories(path);
    protected string ReadAllText(string path) => _fileSystem.File.ReadAllText(path);

    /// <summary>
    /// Any exception from the read, such as a missing file or denied access, yields an empty array,
    /// so callers cannot tell an unreadable file from an empty one.
    /// </summary>
    protected string[] TryReadLinesFromFile(string path)
    {
        try
        {
            return _fileSystem.File.ReadAllLines(path);
        }
        catch
        {
            return Array.Empty<string>();
        }
    }
}
