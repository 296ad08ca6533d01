/*
 * Returns the FileVersion string of a file's version resource; it is null when the file carries no
 * version information.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using System.Diagnostics.CodeAnalysis;
using VersionInfo = System.Diagnostics.FileVersionInfo;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Files
{
    [ExcludeFromCodeCoverage]
    public class FileVersionInfo : IFileVersionInfo
    {
        public string GetVersion(string fileName)
        {
            return VersionInfo.GetVersionInfo(fileName).FileVersion;
        }
    }
}
