/*
 * Preconfigures the base dispatcher with two handlers from dependency injection, mapping the
 * messages "glxinfo" and "xrandr" to their handler types.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Pipes.Handlers;
using Microsoft.Extensions.DependencyInjection;

namespace Talsaria.Helpdesk.Agente.Application.Pipes
{
    [ExcludeFromCodeCoverage]
    public class VideoCardPipeMessageProcessor : PipeMessageProcessor
    {
        /// <summary>
        /// GetRequiredService throws if either handler type is unregistered, so construction fails
        /// instead of leaving a key unmapped.
        /// </summary>
        public VideoCardPipeMessageProcessor(IServiceProvider serviceProvider)
        {
            SetHandler("glxinfo", serviceProvider.GetRequiredService<GlxPipeMessageHandler>());
            SetHandler("xrandr", serviceProvider.GetRequiredService<XRandrPipeMessageHandler>());
        }
    }
}
