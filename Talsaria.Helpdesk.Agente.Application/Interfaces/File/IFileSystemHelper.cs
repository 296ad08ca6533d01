/*
 * Declares one method that returns the temporary folder path as a string.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.File
{
    public interface IFileSystemHelper
    {
        string GetTempFolder();
    }
}
