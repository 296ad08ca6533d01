/*
 * Defines the AutoMapper configuration that copies a MonitoramentoLog domain object into a
 * MonitoramentoLogDTO. The constructor registers one map in which each listed snake_case DTO
 * member is filled explicitly from its PascalCase source property, while any member not listed is
 * left to AutoMapper's own name matching.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Profiles
{
    public class MonitoramentoLogProfile : Profile
    {
        public MonitoramentoLogProfile()
        {
            // The explicit ForMember calls are needed because AutoMapper's default convention
            // pairs members by name, and a pair such as TotalTemperatura and total_temperatura
            // differs by underscores, so without these lines the listed DTO fields would not be
            // filled from these properties. A property added on either side needs its own line
            // here.
            CreateMap<MonitoramentoLog, MonitoramentoLogDTO>()
                .ForMember(dest => dest.tipo_monitoramento, opt => opt.MapFrom(src => src.TipoMonitoramento))
                .ForMember(dest => dest.disco_nome, opt => opt.MapFrom(src => src.DiscoNome))
                .ForMember(dest => dest.total_espaco_utilizado, opt => opt.MapFrom(src => src.TotalEspacoUtilizado))
                .ForMember(dest => dest.total_porcentagem_utilizado, opt => opt.MapFrom(src => src.TotalPorcentagemUtilizado))
                .ForMember(dest => dest.total_temperatura, opt => opt.MapFrom(src => src.TotalTemperatura))
                .ForMember(dest => dest.top_consumo_programas, opt => opt.MapFrom(src => src.TopConsumoProgramas))
                .ForMember(dest => dest.total_memoria_utilizado, opt => opt.MapFrom(src => src.TotalMemoriaUtilizado))
                .ForMember(dest => dest.total_espaco_livre, opt => opt.MapFrom(src => src.TotalEspacoLivre))
                .ForMember(dest => dest.total_setores_defeituosos, opt => opt.MapFrom(src => src.TotalSetoresDefeituosos))
                .ForMember(dest => dest.total_tentativas_spin_up, opt => opt.MapFrom(src => src.TotalTentativasSpinUp))
                .ForMember(dest => dest.total_eventos_realocacao, opt => opt.MapFrom(src => src.TotalEventosRealocacao))
                .ForMember(dest => dest.total_correcoes_pendentes, opt => opt.MapFrom(src => src.TotalCorrecoesPendentes))
                .ForMember(dest => dest.total_falhas_escrita_leitura, opt => opt.MapFrom(src => src.TotalFalhasEscritaLeitura));
        }
    }
}
