using System.Collections;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareEnvironment;

/// <summary>
/// Reads the process environment variables and writes them to a file.
/// </summary>
public interface IEnvironmentVariableManager
{
    /// <summary>
    /// Writes one "KEY=value" line per variable to the file at the path.
    /// </summary>
    void Export(string path);
    IDictionary GetAll();
}
