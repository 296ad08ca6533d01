using System;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Pipes;

namespace Talsaria.Helpdesk.Agente.Application.Pipes.Handlers
{
    /// <summary>
    /// Answers "glxinfo" with the video cards that glxinfo lists in the user's session.
    /// </summary>
    public class GlxPipeMessageHandler : IPipeMessageHandler
    {
        private readonly IGlxInfoParser _glxInfoParser;

        public GlxPipeMessageHandler(IGlxInfoParser glxInfoParser)
        {
            ArgumentNullException.ThrowIfNull(glxInfoParser);

            _glxInfoParser = glxInfoParser;
        }

        public Task<object> HandleRequest(string command)
        {
            return Task.FromResult<object>(_glxInfoParser.ParseGlxInfo());
        }
    }
}
