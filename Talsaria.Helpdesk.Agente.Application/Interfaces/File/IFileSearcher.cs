/*
 * Declares one lookup that maps a file name to a full path string.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.File
{
    public interface IFileSearcher
    {
        string GetFullPath(string fileName);
    }
}
