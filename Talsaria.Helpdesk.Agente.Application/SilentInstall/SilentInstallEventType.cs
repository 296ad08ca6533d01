namespace Talsaria.Helpdesk.Agente.Application.SilentInstall
{
    /// <summary>
    /// Winget operation the server asks for (operacao_winget_id); the numbers are sent on the wire.
    /// </summary>
    public enum SilentInstallEventType
    {
        InstallWingetPackage = 1,
        UpdateWingetPackage = 2
    }
}
