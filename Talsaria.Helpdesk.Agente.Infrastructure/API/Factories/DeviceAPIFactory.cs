using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.API.Factories;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API.Factories;

[ExcludeFromCodeCoverage]
public class DeviceAPIFactory : IDeviceAPIFactory
{
    private readonly IServiceProvider _serviceProvider;

    public DeviceAPIFactory(IServiceProvider serviceProvider)
    {
        ArgumentNullException.ThrowIfNull(serviceProvider);

        _serviceProvider = serviceProvider;
    }

    /// <summary>
    /// The typed client is resolved on each call, so its "Token" header is the token stored at
    /// that moment, such as one saved just before.
    /// </summary>
    public IDeviceAPI GetDeviceAPI()
    {
        return _serviceProvider.GetRequiredService<IDeviceAPI>();
    }
}
