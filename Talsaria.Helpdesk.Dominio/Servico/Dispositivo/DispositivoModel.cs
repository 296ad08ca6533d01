/*
 * Response shapes for device data: InventarioResponse, wrapped in retorno, bundles the device's
 * identity, client branding, language, remote-access flag, removable-media block type,
 * personalization and monitoring settings.
 */
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Model.Enums;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Dominio.Servico.Dispositivo
{
    public class InformacoesDispositivoResponse: BaseResponse
    {
        public InventarioResponse retorno { get; set; }
    }

    public class InventarioResponse
    {

        public string cliente_nome_fantasia { get; set; }
        public bool is_servidor { get; set; }
        public string logo_empresa { get; set; }
        public int idioma { get; set; }
        public int dispositivo_id { get; set; }
        public string identificador { get; set; }
        public bool utiliza_acesso_remoto { get; set; }
        public TipoBloqueioMidiaRemovivel tipo_bloqueio { get; set; }
        public PersonalizacaoModel personalizacao { get; set; }
        public List<Model.ConfiguracaoMonitoramento> configuracoes_monitoramento { get; set; }
    }
    /// <summary>
    /// Here personalization arrives as personalizacaoAgente, while InventarioResponse carries the
    /// same PersonalizacaoModel type as personalizacao.
    /// </summary>
    public class PersonalizacaoResponse: BaseResponse
    {
        public PersonalizacaoModel personalizacaoAgente { get; set; }       
    }

    /// <summary>
    /// Despite its name this is a response type: BaseResponse plus whether the device is active.
    /// </summary>
    public class StatusDispositivo: BaseResponse
    {
        public bool is_ativo { get; set; }
    }

    
}
