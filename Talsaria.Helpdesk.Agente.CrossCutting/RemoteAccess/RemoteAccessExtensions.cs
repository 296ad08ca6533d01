/*
 * Registers the remote-access components for the current operating system, plus the factory that
 * is added on every platform. Windows gets file helpers, VNC installation and operations,
 * Getscreen operations, two IRemoteAccess implementations and the VNC uninstall helpers. Linux and
 * macOS get Getscreen-based access and their own uninstallers. Every non-Windows OS gets a null
 * old-VNC uninstaller. Because a platform can register several IRemoteAccess implementations,
 * consumers can receive all of them as a collection.
 */
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.VNC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Infrastructure.Files;
using Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess;
using Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Authorization;
using Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Getscreen;
using Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Uninstall;
using Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.VNC;
using Talsaria.Helpdesk.Agente.Infrastructure.Services;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Talsaria.Helpdesk.Agente.CrossCutting.RemoteAccess;

[ExcludeFromCodeCoverage]
public static class RemoteAccessExtensions
{
    public static IServiceCollection AddRemoteAccess(this IServiceCollection services)
    {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            // Files
            services.AddSingleton<IIniFile, IniFile>();
            services.AddSingleton<IZipFile, Talsaria.Helpdesk.Agente.Infrastructure.Files.ZipFile>();

            // RemoteAccess - VNC
            services.AddSingleton<IVncInstaller, VncInstaller>();
            services.AddTransient<IVncOperations, VncOperations>();
            services.AddTransient<IRemoteAccessAuthorizer, WindowsRemoteAccessAuthorizer>();
            // AddSystemServiceDependencies registers IWindowsServiceManager as a singleton. When
            // both methods run, resolving a single IWindowsServiceManager uses whichever
            // registration was added last.
            services.AddTransient<IWindowsServiceManager, WindowsServiceManager>();

            // RemoteAccess - Getscreen
            services.AddTransient<IWindowsGetscreenOperations, WindowsGetscreenOperations>();

            // RemoteAccess - Accesses
            services.AddTransient<IRemoteAccess, VncRemoteAccess>();
            // Both entries stay registered. Injecting IEnumerable<IRemoteAccess> yields
            // VncRemoteAccess followed by WindowsGetscreenRemoteAccess, while resolving a single
            // IRemoteAccess returns the last one.
            services.AddTransient<IRemoteAccess, WindowsGetscreenRemoteAccess>();

            // RemoteAccess - Uninstall
            services.AddTransient<IOldVncUninstaller, OldVncUninstaller>();
            services.AddTransient<IVncSessionChecker, VncSessionChecker>();
            services.AddTransient<IRemoteAccessUninstaller, WindowsRemoteAccessUninstaller>();
        }
        else
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                services.AddTransient<ILinuxGetscreenOperations, LinuxGetscreenOperations>();
                // Forwards IGetscreenOperations to the ILinuxGetscreenOperations registration, so
                // both interfaces resolve to LinuxGetscreenOperations. Because it is transient,
                // each resolution still creates a new instance.
                services.AddTransient<IGetscreenOperations>(s => s.GetRequiredService<ILinuxGetscreenOperations>());
                services.AddTransient<IRemoteAccess, X11RemoteAccess>();
                services.AddTransient<IRemoteAccess, LinuxGetscreenRemoteAccess>();

                services.AddTransient<IRemoteAccessUninstaller, LinuxRemoteAccessUninstaller>();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                services.AddTransient<IFileSystemHelper, MACFileSystemHelper>();
                services.AddTransient<IMACGetscreenOperations, MACGetscreenOperations>();
                // Forwards IGetscreenOperations to the macOS registration in the same way.
                services.AddTransient<IGetscreenOperations>(s => s.GetRequiredService<IMACGetscreenOperations>());

                services.AddTransient<IRemoteAccess, MACGetscreenRemoteAccess>();

                services.AddTransient<IRemoteAccessUninstaller, MACRemoteAccessUninstaller>();
            }
            // This runs on Linux, macOS and any other non-Windows OS, so IOldVncUninstaller
            // resolves to null there and its consumers must accept null.
            services.AddTransient<IOldVncUninstaller>(s => null);
        }

        // This sits outside the platform branches. On an OS that is neither Windows, Linux nor
        // macOS, only this factory and the null uninstaller are registered.
        services.AddTransient<IRemoteAccessFactory, RemoteAccessFactory>();
        return services;
    }
}
