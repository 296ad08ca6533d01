namespace Talsaria.Helpdesk.Agente.Application.SilentInstall.Winget
{
    /// <summary>
    /// Access to the winget package manager, where the platform has one.
    /// </summary>
    public interface IWingetPackageManagerAdapter
    {
        bool IsInstalled();
    }
}
