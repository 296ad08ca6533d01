using System;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Pipes;

namespace Talsaria.Helpdesk.Agente.Application.Pipes.Handlers
{
    /// <summary>
    /// Answers "xrandr" with the displays that xrandr lists in the user's session.
    /// </summary>
    public class XRandrPipeMessageHandler : IPipeMessageHandler
    {
        private readonly IXRandrParser _xRandrParser;

        public XRandrPipeMessageHandler(IXRandrParser xRandrParser)
        {
            ArgumentNullException.ThrowIfNull(xRandrParser);

            _xRandrParser = xRandrParser;
        }

        public Task<object> HandleRequest(string command)
        {
            return Task.FromResult<object>(_xRandrParser.GetDisplaysInfo());
        }
    }
}
