/*
 * Configures AutoMapper to turn monitoring parameter DTOs, whose properties use snake_case names,
 * into ParametroMonitoramento domain entities along with their list of PassoMonitoramento steps.
 * Both entities are built through their constructors, so each DTO field is bound to a constructor
 * parameter by its name as a string. The steps are then filled in through the Passos member using
 * the second map.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Profiles
{
    /// <summary>
    /// Maps declared here take effect only once this profile is added to an AutoMapper
    /// configuration.
    /// </summary>
    public class ParametroMonitoramentoProfile : Profile
    {
        public ParametroMonitoramentoProfile()
        {
            // Constructor parameter names are matched as strings, so renaming one in the entity
            // breaks this map when AutoMapper builds or validates it. Finalizado is always false
            // for a newly mapped parameter, whatever the DTO holds.
            CreateMap<ParametroDispositivoDTO, ParametroMonitoramento>()
                .ForCtorParam("TipoCondicaoId", opt => opt.MapFrom(src => src.tipo_condicao_id))
                .ForCtorParam("NomeServico", opt => opt.MapFrom(src => src.servico_nome))
                .ForCtorParam("GatilhoAcaoPadraoId", opt => opt.MapFrom(src => src.gatilho_acao_padrao_id))
                .ForCtorParam("TipoAcaoId", opt => opt.MapFrom(src => src.tipo_acao_id))
                .ForCtorParam("Script", opt => opt.MapFrom(src => src.script))
                .ForCtorParam("Finalizado", opt => opt.MapFrom(src => false))
                .ForCtorParam("CategoriaPrimariaId", opt => opt.MapFrom(src => src.categoria_primaria_id))
                .ForCtorParam("CategoriaSecundariaId", opt => opt.MapFrom(src => src.categoria_secundaria_id))
                .ForCtorParam("TecnicoId", opt => opt.MapFrom(src => src.tecnico_id))
                .ForCtorParam("ExtensaoScript", opt => opt.MapFrom(src => src.script_extensao))
                .ForCtorParam("EmailEnvio", opt => opt.MapFrom(src => src.email_envio))
                .ForMember("Passos", opt => opt.MapFrom(src => src.passos));
            
            // AutoMapper applies this map to each element when Passos is mapped above. Unlike the
            // parameter map, Finalizado here is copied from the DTO's finalizado field, so a step
            // keeps its reported state.
            CreateMap<PassoMonitoramentoDTO, PassoMonitoramento>()
                .ForCtorParam("QuantidadeExecucao", opt => opt.MapFrom(src => src.quantidade_execucao))
                .ForCtorParam("TipoPeriodoId", opt => opt.MapFrom(src => src.tipo_periodo_id))
                .ForCtorParam("QuantidadePeriodo", opt => opt.MapFrom(src => src.quantidade_periodo))
                .ForCtorParam("TipoAcaoId", opt => opt.MapFrom(src => src.tipo_acao_id))
                .ForCtorParam("GatilhoAcaoId", opt => opt.MapFrom(src => src.gatilho_acao_id))
                .ForCtorParam("Script", opt => opt.MapFrom(src => src.script))
                .ForCtorParam("TotalVerificacao", opt => opt.MapFrom(src => src.total_verificacao))
                .ForCtorParam("InicioVerificacao", opt => opt.MapFrom(src => src.inicio_verificacao))
                .ForCtorParam("Finalizado", opt => opt.MapFrom(src => src.finalizado))
                .ForCtorParam("ExtensaoScript", opt => opt.MapFrom(src => src.script_extensao))
                .ForCtorParam("CategoriaPrimariaId", opt => opt.MapFrom(src => src.categoria_primaria_id))
                .ForCtorParam("CategoriaSecundariaId", opt => opt.MapFrom(src => src.categoria_secundaria_id))
                .ForCtorParam("TecnicoId", opt => opt.MapFrom(src => src.tecnico_id))
                .ForCtorParam("EmailEnvio", opt => opt.MapFrom(src => src.email_envio)); ;

        }
    }
}
