/*
 * Extracts every entry of a zip archive into a directory with DotNetZip, overwriting existing
 * files without prompting. A password is set only when one is given and then applies to the
 * encrypted entries.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using System.Diagnostics.CodeAnalysis;
using Ionic.Zip;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Files
{
    [ExcludeFromCodeCoverage]
    public class ZipFile : IZipFile
    {
        public void ExtractAll(string source, string targetDirectory, string password = null)
        {
            using (Ionic.Zip.ZipFile file = Ionic.Zip.ZipFile.Read(source))
            {
                if(password is not null)
                    file.Password = password;

                file.ExtractAll(targetDirectory, ExtractExistingFileAction.OverwriteSilently);
            }
        }
    }
}
