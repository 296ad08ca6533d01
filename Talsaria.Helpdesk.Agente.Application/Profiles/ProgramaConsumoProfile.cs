/*
 * Defines the AutoMapper mapping that copies a ProgramaConsumo domain object into its DTO, whose
 * fields use snake_case names.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Profiles
{
    public class ProgramaConsumoProfile : Profile
    {
        public ProgramaConsumoProfile()
        {
            // The mapping runs from domain to DTO only, and this profile configures no reverse
            // map; each DTO field is read from the matching PascalCase property.
            CreateMap<ProgramaConsumo, ProgramaConsumoDTO>()
                .ForMember(dest => dest.nome_programa, opt => opt.MapFrom(src => src.NomePrograma))
                .ForMember(dest => dest.consumo_memoria, opt => opt.MapFrom(src => src.ConsumoMemoria))
                .ForMember(dest => dest.consumo_processamento, opt => opt.MapFrom(src => src.ConsumoProcessamento))
                .ForMember(dest => dest.consumo_memoria_porcentagem, opt => opt.MapFrom(src => src.ConsumoMemoriaPorcentagem));
        }
    }
}
