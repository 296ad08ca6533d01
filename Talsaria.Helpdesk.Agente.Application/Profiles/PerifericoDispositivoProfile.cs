/*
 * Registers the AutoMapper conversions for peripheral device data. The model maps to a DTO, with
 * each lowercase or underscored member assigned by hand. It also maps to the domain entity, which
 * is built through its constructor and can be mapped back to the model.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Profiles
{
    public class PerifericoDispositivoProfile : Profile
    {
        public PerifericoDispositivoProfile()
        {
            // Each DTO member is set from the model property of the same meaning, for example
            // TipoId to tipo_id.
            CreateMap<PerifericoDispositivoModel, PerifericoDispositivoDTO>()
                .ForMember(dest => dest.fabricante, opt => opt.MapFrom(src => src.Fabricante))
                .ForMember(dest => dest.modelo, opt => opt.MapFrom(src => src.Modelo))
                .ForMember(dest => dest.tipo_id, opt => opt.MapFrom(src => src.TipoId))
                .ForMember(dest => dest.nome, opt => opt.MapFrom(src => src.Nome));

            // The parameter names come from the entity's property names through nameof, so the
            // constructor parameters must carry those names. ReverseMap adds the entity-to-model
            // direction, which these constructor settings do not configure.
            CreateMap<PerifericoDispositivoModel, PerifericoDispositivo>()
                .ForCtorParam(nameof(PerifericoDispositivo.Fabricante), opt => opt.MapFrom(src => src.Fabricante))
                .ForCtorParam(nameof(PerifericoDispositivo.Modelo), opt => opt.MapFrom(src => src.Modelo))
                .ForCtorParam(nameof(PerifericoDispositivo.TipoId), opt => opt.MapFrom(src => src.TipoId))
                .ForCtorParam(nameof(PerifericoDispositivo.Nome), opt => opt.MapFrom(src => src.Nome))
                .ReverseMap();
        }
    }
}
