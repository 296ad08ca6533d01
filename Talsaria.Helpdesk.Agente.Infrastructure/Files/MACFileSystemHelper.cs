/*
 * Builds a new, uniquely named path under /tmp on each call; the directory itself is not created
 * here.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Files
{
    [SupportedOSPlatform("MacOS")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class MACFileSystemHelper : IFileSystemHelper
    {
        public string GetTempFolder() => $"/tmp/{Guid.NewGuid()}";
    }
}
