/*
 * Registers AutoMapper maps in both directions between the memory-device entity and its DTO over
 * the same seven fields. Entity to DTO assigns the DTO's properties, while DTO to entity passes
 * the values into the entity's constructor instead of setting properties.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Profiles
{
    public class DispositivoMemoriaProfile : Profile
    {
        public DispositivoMemoriaProfile()
        {
            // Source and destination names are identical here, so these lines keep the field list
            // explicit rather than change any pairing.
            CreateMap<DispositivoMemoria, DispositivoMemoriaDTO>()
                .ForMember(dest => dest.TipoId, opt => opt.MapFrom(src => src.TipoId))
                .ForMember(dest => dest.Capacidade, opt => opt.MapFrom(src => src.Capacidade))
                .ForMember(dest => dest.Fabricante, opt => opt.MapFrom(src => src.Fabricante))
                .ForMember(dest => dest.Numero, opt => opt.MapFrom(src => src.Numero))
                .ForMember(dest => dest.Local, opt => opt.MapFrom(src => src.Local))
                .ForMember(dest => dest.Serial, opt => opt.MapFrom(src => src.Serial))
                .ForMember(dest => dest.Velocidade, opt => opt.MapFrom(src => src.Velocidade));

            // Values reach the entity only through constructor parameters named by these strings,
            // so a renamed constructor parameter or an added field must be reflected here and in
            // the map above.
            CreateMap<DispositivoMemoriaDTO, DispositivoMemoria>()
                .ForCtorParam("TipoId", opt => opt.MapFrom(src => src.TipoId))
                .ForCtorParam("Capacidade", opt => opt.MapFrom(src => src.Capacidade))
                .ForCtorParam("Fabricante", opt => opt.MapFrom(src => src.Fabricante))
                .ForCtorParam("Numero", opt => opt.MapFrom(src => src.Numero))
                .ForCtorParam("Local", opt => opt.MapFrom(src => src.Local))
                .ForCtorParam("Serial", opt => opt.MapFrom(src => src.Serial))
                .ForCtorParam("Velocidade", opt => opt.MapFrom(src => src.Velocidade));
        }
    }
}
