/*
 * Supplies the client token for the shared installation step by prompting on the console.
 */
using Talsaria.Helpdesk.Agente.Application.Console;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Token;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    public class InstallTokenCommandLine : BaseInstallTokenCommandLine
    {
        public InstallTokenCommandLine(
            IConsole console,
            IConfiguracaoService configuracaoService,
            ITokenValidator tokenValidator,
            IHttpTokenRequest httpTokenRequest,
            ILogger<InstallTokenCommandLine> logger) : base(console, configuracaoService, tokenValidator, httpTokenRequest, logger)
        {
        }

        /// <summary>
        /// Shows the prompt and returns whatever CancelableReadLine yields, unchanged; checking the
        /// token is left to the base class.
        /// </summary>
        protected override async Task<string> GetToken()
        {
            Console.Write(Resources.MSG_ENTER_TOKEN);
            var token = await Console.CancelableReadLine();
            return token;
        }
    }
}
