/*
 * Registers AutoMapper maps from alert domain models to their DTOs, with the disk alert map
 * chained under the base alert map.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Profiles
{
    public class AlertaProfile : Profile
    {
        public AlertaProfile()
        {
            // Include makes an AlertaDisco mapped through this base map come out as an
            // AlertaDiscoDTO that also gets these member rules.
            CreateMap<Alerta, AlertaDTO>()
                .ForMember(dest => dest.descricao, opt => opt.MapFrom(src => src.descricao))
                .ForMember(dest => dest.gravidade_id, opt => opt.MapFrom(src => src.gravidade_id))
                .ForMember(dest => dest.titulo, opt => opt.MapFrom(src => src.titulo))
                .ForMember(dest => dest.alerta_tipo_id, opt => opt.MapFrom(src => src.alerta_tipo_id))
                .Include<AlertaDisco, AlertaDiscoDTO>();

            // The Include above relies on this derived map being registered, and its own members
            // map by matching names.
            CreateMap<AlertaDisco, AlertaDiscoDTO>();
        }
    }
}
