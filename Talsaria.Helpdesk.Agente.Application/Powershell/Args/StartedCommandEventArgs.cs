/*
 * Immutable holder for the text of a command that has started. The value is stored without
 * validation.
 */
namespace Talsaria.Helpdesk.Agente.Application.Powershell.Args
{
    public class StartedCommandEventArgs
    {
        public string Command { get; }
        
        public StartedCommandEventArgs(string command)
        {
            this.Command = command;
        }
    }
}
