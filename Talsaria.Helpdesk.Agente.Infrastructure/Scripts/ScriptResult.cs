using Talsaria.Helpdesk.Agente.Application.Interfaces.Scripts;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Scripts;

/// <summary>
/// What a script run gave back.
/// </summary>
public class ScriptResult : IScriptResult
{
    public ScriptResult(string output, string error, int? statusCode)
    {
        Output = output;
        Error = error;
        StatusCode = statusCode;
    }

    public string Error { get; }
    public string Output { get; }
    public int? StatusCode { get; }

    /// <summary>
    /// A run without a status code (timed out or not started), with a status other than 0, or that
    /// wrote to its error output has failed.
    /// </summary>
    public bool HasError() => StatusCode != 0 || !string.IsNullOrWhiteSpace(Error);
}
