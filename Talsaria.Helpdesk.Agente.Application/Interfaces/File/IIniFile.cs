/*
 * Declares writing and reading an INI value, each addressed by file, section and key.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.File
{
    public interface IIniFile
    {
        void WriteValue(string fileName, string section, string key, string value);
        string ReadValue(string filename, string section, string key);
    }
}
