/*
 * Declares extracting an archive into a directory, with password defaulting to null.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.File
{
    public interface IZipFile
    {
        void ExtractAll(string source, string targetDirectory, string password = null);
    }
}
