/*
 * Refreshes the stored Getscreen installed flag on macOS during option handling, but only while no
 * token has been stored. The arguments are ignored, and the exit code is always 0.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Linguagem;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareOptions
{
    [SupportedOSPlatform("MacOS")]
    public class MACSoftwareOptionsHandler : ISoftwareOptionsHandler
    {
        private readonly IConfiguracaoService _configuracaoService;
        private readonly IMACGetscreenOperations _macGetscreenOperations;

        public MACSoftwareOptionsHandler(IConfiguracaoService configuracaoService, IMACGetscreenOperations macGetscreenOperations)
        {
            ArgumentNullException.ThrowIfNull(configuracaoService);
            ArgumentNullException.ThrowIfNull(macGetscreenOperations);

            _configuracaoService = configuracaoService;
            _macGetscreenOperations = macGetscreenOperations;
        }

        public async Task<int> HandleOptionsAsync(string[] args)
        {
            var exitCode = 0;
            var lastConfiguration = await _configuracaoService.GetAsync();
            var currentToken = lastConfiguration?.Token;
            // Queried on every call, even when a token is stored and the result goes unused.
            var isGetscreenInstalled = await _macGetscreenOperations.IsInstalledAsync();

            // Only null counts as no token here: a missing configuration or a null Token triggers
            // the update, while an empty string does not.
            if (currentToken is null)
                await _configuracaoService.UpdateGetscreenStatusAsync(isGetscreenInstalled);

            return exitCode;
        }
    }
}
