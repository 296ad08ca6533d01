/*
 * Declares one method that returns the command-line arguments as a string array.
 */
namespace Talsaria.Helpdesk.Agente.Application.CommandLine
{
    public interface ICommandLineInterface
    {
        string[] GetCommandLineArgs();
    }
}
