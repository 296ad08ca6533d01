/*
 * Builds a description of the current machine for the assistant agent. It gathers host name,
 * network addresses, memory, storage, processor, motherboard and proxy settings into one
 * DispositivoInstalacao. Each value is queried when BuscaInformacoes runs, with nothing kept on
 * the class between calls.
 */
using Talsaria.Helpdesk.Dominio;
using Talsaria.Helpdesk.Infraestrutura.Sistema;
using Talsaria.Helpdesk.Model;
using System;

namespace Talsaria.Helpdesk.Agente.Assistente
{
    public class Dispositivo
    {
        /// <summary>
        /// Returns a new object on every call, so repeated calls probe the system again and can
        /// give different usage figures.
        /// </summary>
        public DispositivoInstalacao BuscaInformacoes()
        {
            return new DispositivoInstalacao
            {
                hostname = Environment.MachineName,
                TipoDispositivo = TipoDispositivo.Desktop,
                macaddres = Sistema.ObterEnderecoFisico(),
                tipo_agent_id = TipoAgent.Assistente,
                ip_interno = Sistema.ObterIpInterno(),
                ip_externo = Sistema.ObterIpExterno(),
                ram_total = Infraestrutura.Sistema.Dispositivo.ObterMemoriaRam() + " GB",
                ram_usage = Infraestrutura.Sistema.Dispositivo.ObterUsoMemoriaRam() + "%",
                versao_client = Processo.ObterVersao(),
                dominio = Sistema.ObterDominio(),
                is_vm = Sistema.RetornarMaquinaVirtual(),
                usuario_logado = Sistema.ObterNomeUsuario(),
                arquitetura_sistema_operacional = Sistema.ObterArquitetura(),

                mobile_storage_interno_total = Infraestrutura.Sistema.Dispositivo.ObterTotalArmazenamento() + " GB",
                mobile_storage_interno_disponivel = Infraestrutura.Sistema.Dispositivo.ObterTotalLivreArmazenamento() + " GB",
                mobile_storage_interno_utilizado = Infraestrutura.Sistema.Dispositivo.ObterTotalArmazenamentoUtilizado() + " GB",

                total_processadores = Infraestrutura.Sistema.Dispositivo.ObterNumeroNucleosProcessador(),
                processador = Infraestrutura.Sistema.Dispositivo.ObterProcessador(),

                placa_mae = PlacaMae.Manufacturer,
                placa_mae_serial = PlacaMae.SerialNumber,
                placa_mae_product = PlacaMae.Product,
                placa_mae_modelo = PlacaMae.Model,
                is_agent = true,

                proxy_endereco = Configuracao.Corrente.ProxyEndereco,
                proxy_porta = Configuracao.Corrente.ProxyPorta,
                proxy_usuario = Configuracao.Corrente.ProxyUsuario,
                proxy_senha = Configuracao.Corrente.ProxySenha,

                is_servidor = Sistema.IsServidor(),
                is_notebook = Sistema.IsNotebook()
            };
        }
    }
}
