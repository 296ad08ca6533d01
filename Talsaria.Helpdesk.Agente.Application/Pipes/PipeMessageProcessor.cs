/*
 * Routes a text message to the handler registered under that exact string and returns the
 * handler's asynchronous result. One dictionary holds the handlers, so SetHandler must run before
 * ProcessAsync for a given message.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Exceptions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Pipes;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Pipes
{
    public class PipeMessageProcessor : IPipeMessageProcessor
    {
        /// <summary>
        /// Keys use the default ordinal, case-sensitive comparison, so "glxinfo" and "GLXINFO" are
        /// distinct entries.
        /// </summary>
        private readonly Dictionary<string, IPipeMessageHandler> _handlers = new Dictionary<string, IPipeMessageHandler>();

        public void SetHandler(string message, IPipeMessageHandler handler)
        {
            ArgumentNullException.ThrowIfNull(message);
            ArgumentNullException.ThrowIfNull(handler);

            // Indexer assignment replaces an existing handler for the same message instead of
            // throwing on a duplicate.
            _handlers[message] = handler;
        }

        public bool RemoveHandler(string message)
        {
            // A null key is reported as "not removed" rather than throwing.
            if (message == null) return false;

            return _handlers.Remove(message);
        }

        public Task<object> ProcessAsync(string message)
        {
            if (_handlers.ContainsKey(message))
            {
                // The handler receives the message string itself as its request.
                return _handlers[message].HandleRequest(message);
            }

            // A message with no handler throws NoPipeHandlerException instead of returning a null
            // task.
            throw new NoPipeHandlerException(message);
        }
    }
}
