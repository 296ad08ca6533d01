/*
 * Declares one method that returns a version string for a given file name.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.File
{
    public interface IFileVersionInfo
    {
        string GetVersion(string fileName);
    }
}
