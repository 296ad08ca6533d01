/*
 * Gathers a one-time snapshot of the local machine and agent (computer, user, client name,
 * network, hardware, Windows data and assembly version) and exposes it as string properties. The
 * first read of Instancia runs the private constructor, which queries the Sistema and Dispositivo
 * helpers in turn. Later reads return that same object, so the values are not refreshed.
 */
using System;
using System.Reflection;

using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Infraestrutura.Sistema;
using Talsaria.Helpdesk.Linguagem;

using Dispositivo = Talsaria.Helpdesk.Infraestrutura.Sistema.Dispositivo;
using Sistema = Talsaria.Helpdesk.Infraestrutura.Sistema.Sistema;

namespace Talsaria.Helpdesk.Agente.Interface
{
    public class InformacaoSistema
    {
        private static InformacaoSistema instancia;

        /// <summary>
        /// Any exception from a query is logged and swallowed. Properties assigned after the
        /// failing step stay null, while earlier ones keep their values.
        /// </summary>
        private InformacaoSistema()
        {
            try
            {
                string computador = Sistema.ObterNomeComputador();
                string cliente = Talsaria.Helpdesk.Dominio.Configuracao.Corrente.NomeCliente;
                // Only a non-empty name is uppercased; null or empty is stored as is.
                if (!string.IsNullOrEmpty(cliente))
                {
                    cliente = cliente.ToUpper();
                }

                NomeDispositivo = computador;
                Cliente = cliente;
                var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

                Usuario = Sistema.ObterNomeUsuario();
                SistemaOperacional = Sistema.ObterSistemaOperacional();
                Ip = Sistema.ObterIpInterno();

                var nomeDominio = Sistema.ObterDominio();
                // A null or empty domain is replaced by a localized message, so Dominio is never
                // empty once this step runs.
                if (string.IsNullOrEmpty(nomeDominio))
                {
                    Dominio = Resources.MSG_DOMINIO_NAO_ENCONTRADO;
                }
                else
                {
                    Dominio = nomeDominio;
                }

                MacAddress = Sistema.ObterEnderecoFisico();
                // A returned 8 is stored as "8 GB".
                MemoriaRam = Dispositivo.ObterMemoriaRam() + " GB";
                Processador = Dispositivo.ObterProcessador();
                PlacaMae = Talsaria.Helpdesk.Infraestrutura.Sistema.PlacaMae.Manufacturer;
                IdTeamViewer = Dispositivo.ObtertIdTeamViewer();
                SerialWindows = Sistema.ObterChaveWindows();
                TipoMaquina = Sistema.ObterTipoSistema();
                Versao = version.ToString();
            }
            catch (Exception erro)
            {
                Logger.Corrente.Erro(erro);
            }
        }

        #region PROPRIEDADES
        /// <summary>
        /// Builds the instance on first access and returns it on every later access.
        /// </summary>
        public static InformacaoSistema Instancia
        {
            get
            {
                if (instancia == null)
                {
                    instancia = new InformacaoSistema();
                }

                return instancia;
            }
        }

        /// <summary>
        /// Public setters let callers overwrite any collected value.
        /// </summary>
        public string NomeDispositivo { get; set; }

        public string Cliente { get; set; }

        public string Usuario { get; set; }

        public string SistemaOperacional { get; set; }

        public string Ip { get; set; }

        public string Dominio { get; set; }

        public string MacAddress { get; set; }

        public string MemoriaRam { get; set; }

        public string Processador { get; set; }

        public string PlacaMae { get; set; }

        public string IdTeamViewer { get; set; }

        public string SerialWindows { get; set; }

        public string TipoMaquina { get; set; }

        public string Versao { get; set; }
        #endregion
    }
}
