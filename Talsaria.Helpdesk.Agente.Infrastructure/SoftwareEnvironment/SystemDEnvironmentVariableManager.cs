/*
 * Reads the current process's environment variables and writes them to a file as one KEY=value
 * line each. The file is written through the injected file system abstraction.
 */
using System.Collections;
using System.IO.Abstractions;
using Talsaria.Helpdesk.Agente.Application.SoftwareEnvironment;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareEnvironment;

public class SystemDEnvironmentVariableManager : IEnvironmentVariableManager
{
    private readonly IFileSystem _fileSystem;

    public SystemDEnvironmentVariableManager(IFileSystem fileSystem)
    {
        ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));

        _fileSystem = fileSystem;
    }

    public void Export(string path)
    {
        // CreateText creates the file or overwrites an existing one. The writer is disposed,
        // flushing the text, when the block ends.
        using (var streamWriter = _fileSystem.File.CreateText(path))
        {
            // Lines follow the dictionary's enumeration order, not sorted order.
            foreach (DictionaryEntry keyValuePair in GetAll())
                streamWriter.WriteLine($"{keyValuePair.Key}={keyValuePair.Value}");
        }
    }

    public IDictionary GetAll()
    {
        return Environment.GetEnvironmentVariables();
    }
}
