using System.Runtime.Versioning;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Registry;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs.Facade
{
    /// <summary>
    /// Reads the logged-in user's http handler (its ProgId, e.g. "ChromeHTML") and saves it as the
    /// configuration's Browser when it changed; with no handler set, the saved one is kept.
    /// </summary>
    [SupportedOSPlatform("Windows")]
    public class WindowsDefaultBrowserVerifierFacade : IDefaultBrowserVerifierFacade
    {
        //HKEY_CURRENT_USER\Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice
        private const string REG_KEY = @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice";
        private const string REG_VALUE = "Progid";

        private readonly ICurrentUserRegistry _currentUserRegistry;
        private readonly IConfiguracaoService _configuracaoService;
        private readonly ILogger<WindowsDefaultBrowserVerifierFacade> _logger;

        public WindowsDefaultBrowserVerifierFacade(ICurrentUserRegistry currentUserRegistry,
                                                   IConfiguracaoService configuracaoService,
                                                   ILogger<WindowsDefaultBrowserVerifierFacade> logger)
        {
            ArgumentNullException.ThrowIfNull(currentUserRegistry);
            ArgumentNullException.ThrowIfNull(configuracaoService);
            ArgumentNullException.ThrowIfNull(logger);

            _currentUserRegistry = currentUserRegistry;
            _configuracaoService = configuracaoService;
            _logger = logger;
        }

        public async Task VerifyDefaultBrowserAsync()
        {
            try
            {
                var browser = _currentUserRegistry.GetValue<string>(REG_KEY, REG_VALUE);
                if (string.IsNullOrEmpty(browser))
                {
                    _logger.LogInformation(Resources.MSG_DEFAULT_BROWSER_NOT_FOUND);
                    return;
                }

                var configuracao = await _configuracaoService.GetAsync();
                if (configuracao?.Browser != browser)
                {
                    _logger.LogInformation(Resources.MSG_DEFAULT_BROWSER_CHANGED, browser);
                    await _configuracaoService.UpdateBrowserAsync(browser);
                }
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_GET_DEFAULT_BROWSER);
            }
        }
    }
}
