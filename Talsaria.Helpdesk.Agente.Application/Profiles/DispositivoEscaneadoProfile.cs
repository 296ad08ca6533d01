/*
 * Registers a one-way AutoMapper map from a scanned-device model to its DTO, pairing each
 * PascalCase model property with the DTO's lower-case or snake_case field. No map from the DTO
 * back to the model is declared here.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Profiles
{
    public class DispositivoEscaneadoProfile : Profile
    {
        public DispositivoEscaneadoProfile()
        {
            // Each member is mapped explicitly, so pairs such as escaneamento_id and
            // EscaneamentoId do not depend on AutoMapper's naming conventions; a new DTO field
            // needs its own ForMember line here.
            CreateMap<DispositivoEscaneado, DispositivoEscaneadoDTO>()
                .ForMember(dest => dest.escaneamento_id, opt => opt.MapFrom(src => src.EscaneamentoId))
                .ForMember(dest => dest.ip, opt => opt.MapFrom(src => src.IP))
                .ForMember(dest => dest.macaddress, opt => opt.MapFrom(src => src.MacAddress))
                .ForMember(dest => dest.hostname, opt => opt.MapFrom(src => src.HostName))
                .ForMember(dest => dest.tipo_dispositivo, opt => opt.MapFrom(src => src.TipoDispositivo))
                .ForMember(dest => dest.mascara, opt => opt.MapFrom(src => src.Mascara))
                .ForMember(dest => dest.ttl, opt => opt.MapFrom(src => src.TTL));
        }
    }
}
