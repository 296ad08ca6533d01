/*
 * Registers the platform's browser launcher as a singleton. The impersonating Windows launcher is
 * chosen only when impersonate is true and the process has no interactive user session, and on
 * other operating systems nothing is registered.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Helpers;

[ExcludeFromCodeCoverage]
public static class BrowserLauncherExtensions
{
    public static IServiceCollection AddBrowserLauncher(this IServiceCollection services, bool impersonate = false)
    {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            // Environment.UserInteractive is false for processes without a desktop, such as a
            // Windows service, so an interactive console run still gets the plain launcher even
            // when impersonate is true.
            if (impersonate && !Environment.UserInteractive)
            {
                services.AddSingleton<IBrowserLauncher, Infrastructure.Helpers.WindowsImpersonateBrowserLauncher>();
            }
            else
            {
                services.AddSingleton<IBrowserLauncher, Infrastructure.Helpers.WindowsBrowserLauncher>();
            }
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            services.AddSingleton<IBrowserLauncher, Infrastructure.Helpers.LinuxBrowserLauncher>();
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
        {
            services.AddSingleton<IBrowserLauncher, Infrastructure.Helpers.OSXBrowserLauncher>();
        }

        return services;
    }
}
