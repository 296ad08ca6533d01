/*
 * Groups the settings of one installation: customer and contact details, company, client and
 * device ids, token, language, proxy and browser, plus life-cycle flags. It has no behavior, so
 * callers keep the values consistent.
 */
using Talsaria.Helpdesk.Model.Enums;
using System;

namespace Talsaria.Helpdesk.Model
{
    public class ConfiguracaoModel
    {
        public string NomeCliente { get; set; }
        public string NomeContato { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        public int IdEmpresa { get; set; }
        public int IdCliente { get; set; }
        public string UrlLogoCliente { get; set; }
        public string Token { get; set; }
        public int Idioma { get; set; }
        public int IdDispositivo { get; set; }
        /// <summary>
        /// The proxy port is a string, so its format is not checked here.
        /// </summary>
        public string ProxyPorta { get; set; }
        public string ProxyEndereco { get; set; }
        public string ProxyUsuario { get; set; }
        public string ProxySenha { get; set; }
        /// <summary>
        /// Null until assigned, which tells "never checked" apart from a real time.
        /// </summary>
        public DateTime? UltimaVerificacaoEventos { get; set; }
        public string Browser { get; set; }
        public string Identificador { get; set; }
        /// <summary>
        /// These four record the removable-media blocking states and the VNC and GetScreen flags as
        /// they stood before installation.
        /// </summary>
        public TipoBloqueioMidiaRemovivel EstadoBloqueioUSBAntesInstalacao { get; set; }
        public TipoBloqueioMidiaRemovivel EstadoBloqueioDriveAntesInstalacao { get; set; }
        public bool VNCInstaladoAntesInstalacao { get; set; }
        public bool GetScreenInstaladoAntesInstalacao { get; set; }
        public bool Desinstalado { get; set; }
        public bool Atualizando { get; set; }
    }
}
