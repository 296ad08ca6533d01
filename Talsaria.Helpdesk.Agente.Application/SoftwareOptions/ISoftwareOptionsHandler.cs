namespace Talsaria.Helpdesk.Agente.Application.SoftwareOptions
{
    /// <summary>
    /// Handles the agent's command-line options before the service starts.
    /// </summary>
    public interface ISoftwareOptionsHandler
    {
        /// <summary>
        /// 0 means carry on and start the service, and so does Milestones.SUCCESS (1), a token just
        /// installed with -t on Linux; any other value ends the program with it as the exit code.
        /// </summary>
        Task<int> HandleOptionsAsync(string[] args);
    }
}
