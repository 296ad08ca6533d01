/*
 * Registers with AutoMapper how a monitoring-configuration DTO becomes a ConfiguracaoMonitoramento
 * entity, so AutoMapper builds the entity through its constructor from the DTO's snake_case
 * fields.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Profiles
{
    public class ConfiguracaoMonitoramentoProfile : Profile
    {
        public ConfiguracaoMonitoramentoProfile()
        {
            // AutoMapper matches each string to a constructor parameter by name, so these must
            // stay in step with ConfiguracaoMonitoramento's parameter names.
            CreateMap<ConfiguracaoMonitoramentoDTO, ConfiguracaoMonitoramento>()
                   .ForCtorParam("Tipo", opt => opt.MapFrom(src => src.tipo_monitoramento_id))
                   .ForCtorParam("ValorInicial", opt => opt.MapFrom(src => src.valor_inicial))
                   .ForCtorParam("ValorPico", opt => opt.MapFrom(src => src.valor_pico))
                   .ForCtorParam("ParametroMonitoramento", opt => opt.MapFrom(src => src.parametro_monitoramento));
        }
    }
}
