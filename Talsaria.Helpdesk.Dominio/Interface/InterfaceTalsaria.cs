/*
 * Opens the Talsaria interface in a browser: it adds the identifier as a token query and starts
 * the browser named in Configuracao, falling back to the bare URL if that launch throws.
 */
namespace Talsaria.Helpdesk.Dominio.Interface
{
    using Talsaria.Helpdesk.Infraestrutura.Log;
    using System;
    using System.Diagnostics;

    public class InterfaceTalsaria
    {
        private static readonly ILoggerWrapper _log = LoggerFactory.LogFunc();

        /// <summary>
        /// E.g. url "base" and identificador "abc" give "base/?token=abc".
        /// </summary>
        private String MontarUrl(String url, String identificador)
        {
            return $"{url}/?token={identificador}";
        }

        public Process IniciarInterface(String url, String identificador)
        {
            Process retorno;
            var urlApp = MontarUrl(url, identificador);
            try
            {
                var browser = Configuracao.Corrente.Browser;
                // Used when no browser is configured or the name matches none below.
                var bwTexto = "iexplore.exe";
                var bwUrl = urlApp;
                if (!string.IsNullOrEmpty(browser))
                {
                    // Case-insensitive substring tests in fixed order, so the first match wins,
                    // e.g. "Google Chrome" picks chrome.exe; only Chrome and Edge get --app.
                    if (browser.ToString().ToLower().Contains("chrome"))
                    {
                        bwTexto = "chrome.exe";
                        bwUrl = $"--app=\"{urlApp}\"";
                    }
                    else if (browser.ToString().ToLower().Contains("firefox"))
                    {
                        bwTexto = "firefox.exe";
                    }
                    else if (browser.ToString().ToLower().Contains("safari"))
                    {
                        bwTexto = "safari.exe";
                    }
                    else if (browser.ToString().ToLower().Contains("opera"))
                    {
                        bwTexto = "opera.exe";
                    }
                    else if (browser.ToString().ToLower().Contains("edge"))
                    {
                        bwTexto = "msedge.exe";
                        bwUrl = $"--app=\"{urlApp}\"";
                    }
                }
                _log.Debug("Browser: " + bwTexto);

                retorno = Process.Start(new ProcessStartInfo(bwTexto, bwUrl));
            }
            catch (Exception e)
            {
                _log.Error(e, true);
                // After logging, the bare URL goes to Process.Start; a failure here escapes to the
                // caller.
                retorno = Process.Start(urlApp);
            }
            return retorno;
        }
    }
}
