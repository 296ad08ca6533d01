/*
 * Applies an agent update given a package path and a log path.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Update
{
    public interface IAgentUpdate
    {
        void Update(string path, string logPath);
    }
}
