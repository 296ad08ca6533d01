namespace Talsaria.Helpdesk.Agente.Application.OperatingSystem
{
    public interface IOperatingSystemInfo
    {
        bool IsWindows();
        bool IsWindows8OrHigher();
    }
}
