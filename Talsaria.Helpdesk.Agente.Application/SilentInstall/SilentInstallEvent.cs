namespace Talsaria.Helpdesk.Agente.Application.SilentInstall
{
    /// <summary>
    /// One queued winget operation on one package.
    /// </summary>
    public class SilentInstallEvent
    {
        public SilentInstallEventType Type { get; }
        public string WingetId { get; }

        public SilentInstallEvent(SilentInstallEventType type, string wingetId)
        {
            Type = type;
            WingetId = wingetId;
        }
    }
}
