namespace Talsaria.Helpdesk.Agente.CrossCutting.HostBuilder
{
    /// <summary>
    /// Second stage of the host: its log.
    /// </summary>
    public interface IServiceHostLogBuilder
    {
        IServiceHostBuilder AddLog();
    }
}
