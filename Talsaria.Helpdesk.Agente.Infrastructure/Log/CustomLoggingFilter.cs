using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Http;
using Microsoft.Extensions.Http.Logging;
using Microsoft.Extensions.Logging;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Log;

/// <summary>
/// Logs each request of the server clients (method, address, status and time taken) under this
/// namespace and the client's name, apart from the framework's own "System.Net.Http" logging.
/// Header values are written redacted, since the "Token" header carries the device token.
/// </summary>
[ExcludeFromCodeCoverage]
public class CustomLoggingFilter : IHttpMessageHandlerBuilderFilter
{
    private readonly ILoggerFactory _loggerFactory;

    public CustomLoggingFilter(ILoggerFactory loggerFactory)
    {
        ArgumentNullException.ThrowIfNull(loggerFactory);

        _loggerFactory = loggerFactory;
    }

    public Action<HttpMessageHandlerBuilder> Configure(Action<HttpMessageHandlerBuilder> next)
    {
        ArgumentNullException.ThrowIfNull(next);

        return builder =>
        {
            next(builder);

            var logger = _loggerFactory.CreateLogger($"{typeof(CustomLoggingFilter).Namespace}.{builder.Name}");
            var options = new HttpClientFactoryOptions { ShouldRedactHeaderValue = _ => true };

            // Added last, so it sits next to the primary handler and logs the request as sent.
            builder.AdditionalHandlers.Add(new LoggingHttpMessageHandler(logger, options));
        };
    }
}
