using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess
{

    /// <summary>
    /// Picks the implementation for the current OS and requested type from all registered
    /// IRemoteAccess instances.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RemoteAccessFactory : IRemoteAccessFactory
    {
        private readonly IEnumerable<IRemoteAccess> _remoteAccessCollection;

        public RemoteAccessFactory(IEnumerable<IRemoteAccess> remoteAccessCollection)
        {
            ArgumentNullException.ThrowIfNull(remoteAccessCollection);

            _remoteAccessCollection = remoteAccessCollection;
        }

        public IRemoteAccess GetRemoteAccess(string type)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // Type is compared case-insensitively; null or any value other than VNC selects
                // Getscreen on Windows and Linux.
                if (type?.ToUpper() == "VNC")
                {
                    return GetRemoteAccess<VncRemoteAccess>();
                }
                else
                {
                    return GetRemoteAccess<WindowsGetscreenRemoteAccess>();
                }
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                if (type?.ToUpper() == "VNC")
                {
                    return GetRemoteAccess<X11RemoteAccess>();
                }
                else
                {
                    return GetRemoteAccess<LinuxGetscreenRemoteAccess>();
                }
            }

            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                // On macOS only GETSCREEN is accepted; any other type falls through to the
                // exception.
                if (type?.ToUpper() == "GETSCREEN")
                {
                    return GetRemoteAccess<MACGetscreenRemoteAccess>();
                }
            }
            throw new InvalidOperationException();
        }

        private IRemoteAccess GetRemoteAccess<T>()
        {
            // Matches the exact runtime type, so subclasses do not match; returns null when that
            // type is not registered.
            return _remoteAccessCollection.FirstOrDefault(x => x.GetType() == typeof(T));
        }
    }
}
