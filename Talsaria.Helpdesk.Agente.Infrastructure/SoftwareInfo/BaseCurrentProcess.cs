using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo;

/// <summary>
/// What every platform answers alike about the agent's own process.
/// </summary>
public abstract class BaseCurrentProcess : ICurrentProcess
{
    /// <summary>
    /// The folder the agent was started from, which holds its database, logs and tools.
    /// </summary>
    public string RootDirectory => AppContext.BaseDirectory;

    /// <summary>
    /// Version of the program that was started, not of this library.
    /// </summary>
    public string Version => (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();

    /// <summary>
    /// The desktop of the user the agent runs as, given even when the folder does not exist yet.
    /// </summary>
    public virtual string DesktopDirectory => Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory, Environment.SpecialFolderOption.DoNotVerify);

    /// <summary>
    /// Root on Linux and macOS, an elevated administrator on Windows.
    /// </summary>
    public bool RunningAsAdmin => Environment.IsPrivilegedProcess;

    /// <summary>
    /// Lower case, e.g. "x64" or "arm64", as the system architecture is given.
    /// </summary>
    public string GetProcessArchitecture() => RuntimeInformation.ProcessArchitecture.ToString().ToLowerInvariant();

    public string GetEnvironmentVariable(string variable) => Environment.GetEnvironmentVariable(variable);
}
