/*
 * Facts about the running agent process: its root and desktop directories, version, admin status
 * and architecture, plus lookup of environment variables.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo
{
    public interface ICurrentProcess
    {
        string RootDirectory { get; }
        string Version { get; }
        string DesktopDirectory { get; }
        bool RunningAsAdmin { get; }

        string GetProcessArchitecture();
        string GetEnvironmentVariable(string variable);
    }
}
