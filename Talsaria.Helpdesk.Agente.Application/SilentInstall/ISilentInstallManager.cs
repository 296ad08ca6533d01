namespace Talsaria.Helpdesk.Agente.Application.SilentInstall
{
    /// <summary>
    /// Queues the silent installs the server asks for and processes them one after the other.
    /// </summary>
    public interface ISilentInstallManager
    {
        void AddEvent(SilentInstallEvent silentInstallEvent);
        void StartProcessEvents();
        void StopProcessEvents();
    }
}
