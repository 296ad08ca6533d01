/*
 * Agent configuration record: client and contact data, company and client ids, a logo URL, a
 * token, a language, a device id, proxy settings, the last event check time, a browser, an
 * identifier, removable media block states and install flags. The four block states start as
 * Liberado. Equals first runs the BaseEntity check (null, reference, type, Id) and then compares a
 * fixed list of fields. GetHashCode adds the same list after the base hash, so equal
 * configurations hash alike.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class Configuracao : BaseEntity<Configuracao>
    {
        public string NomeCliente { get; set; }
        public string NomeContato { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        /// <summary>
        /// Nullable, so "no company" is null rather than 0; the lifted == in Equals treats two
        /// nulls as equal and null versus 0 as different.
        /// </summary>
        public int? EmpresaId { get; set; }
        public int? ClienteId { get; set; }
        public string UrlLogo { get; set; }
        public string Token { get; set; }
        public int Idioma { get; set; }
        /// <summary>
        /// Plain int, so an unset device reads 0 rather than null, unlike EmpresaId and ClienteId.
        /// </summary>
        public int DispositivoId { get; set; }
        public string ProxyPorta { get; set; }
        public string ProxyEndereco { get; set; }
        public string ProxyUsuario { get; set; }
        public string ProxySenha { get; set; }
        /// <summary>
        /// Nullable; Equals uses lifted ==, which compares exact ticks when both sides have values
        /// and treats two nulls as equal.
        /// </summary>
        public DateTime? UltimaVerificaoEventos { get; set; }
        public string Browser { get; set; }
        public string Identificador { get; set; }
        public TipoBloqueioMidiaRemovivel EstadoBloqueioUsb { get; set; } = TipoBloqueioMidiaRemovivel.Liberado;
        public TipoBloqueioMidiaRemovivel EstadoBloqueioDrive { get; set; } = TipoBloqueioMidiaRemovivel.Liberado;
        public TipoBloqueioMidiaRemovivel EstadoBloqueioUsbAntesInstalacao { get; set; } = TipoBloqueioMidiaRemovivel.Liberado;
        public TipoBloqueioMidiaRemovivel EstadoBloqueioDriveAntesInstalacao { get; set; } = TipoBloqueioMidiaRemovivel.Liberado;
        /// <summary>
        /// The install flags default to false, like any bool without an initializer.
        /// </summary>
        public bool VNCInstalado { get; set; }
        public bool GetScreenInstalado { get; set; }
        public bool Desinstalado { get; set; }

        public override bool Equals(Configuracao configuracao)
        {
            // False for null, another type or a different Id; Id is not compared again below
            // because the base has already done it.
            if (!base.Equals(configuracao)) return false;

            return NomeCliente == configuracao.NomeCliente
                && NomeContato == configuracao.NomeContato
                && Email == configuracao.Email
                && Telefone == configuracao.Telefone
                && EmpresaId == configuracao.EmpresaId
                && ClienteId == configuracao.ClienteId
                && UrlLogo == configuracao.UrlLogo
                && Token == configuracao.Token
                && Idioma == configuracao.Idioma
                && DispositivoId == configuracao.DispositivoId
                && ProxyPorta == configuracao.ProxyPorta
                && ProxyEndereco == configuracao.ProxyEndereco
                && ProxyUsuario == configuracao.ProxyUsuario
                && ProxySenha == configuracao.ProxySenha
                && UltimaVerificaoEventos == configuracao.UltimaVerificaoEventos
                && Browser == configuracao.Browser
                && Identificador == configuracao.Identificador
                && EstadoBloqueioUsbAntesInstalacao == configuracao.EstadoBloqueioUsbAntesInstalacao
                && EstadoBloqueioDriveAntesInstalacao == configuracao.EstadoBloqueioDriveAntesInstalacao
                && VNCInstalado == configuracao.VNCInstalado
                && GetScreenInstalado == configuracao.GetScreenInstalado
                && Desinstalado == configuracao.Desinstalado;
        }

        public override int GetHashCode()
        {
            // System.HashCode is seeded per process, so results differ between runs and are not
            // fit for storage.
            HashCode hash = new HashCode();
            hash.Add(base.GetHashCode());
            hash.Add(NomeCliente);
            hash.Add(NomeContato);
            hash.Add(Email);
            hash.Add(Telefone);
            hash.Add(EmpresaId);
            hash.Add(ClienteId);
            hash.Add(UrlLogo);
            hash.Add(Token);
            hash.Add(Idioma);
            hash.Add(DispositivoId);
            hash.Add(ProxyPorta);
            hash.Add(ProxyEndereco);
            hash.Add(ProxyUsuario);
            hash.Add(ProxySenha);
            hash.Add(UltimaVerificaoEventos);
            hash.Add(Browser);
            hash.Add(Identificador);
            hash.Add(EstadoBloqueioUsbAntesInstalacao);
            hash.Add(EstadoBloqueioDriveAntesInstalacao);
            hash.Add(VNCInstalado);
            hash.Add(GetScreenInstalado);
            hash.Add(Desinstalado);
            return hash.ToHashCode();
        }
    }
}
