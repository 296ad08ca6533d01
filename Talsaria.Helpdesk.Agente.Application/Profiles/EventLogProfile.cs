/*
 * Registers an AutoMapper conversion from EventLogInfo to the EventLog entity, filling the entity
 * through its constructor and then setting its Id member.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.EventViewer;

namespace Talsaria.Helpdesk.Agente.Application.Profiles;
public class EventLogProfile : Profile
{
    public EventLogProfile()
    {
        // Constructor parameters are matched by name strings, so renaming one on EventLog breaks
        // this map. The source Id goes only to EventId, while the entity's own Id is always set to
        // 0.
        CreateMap<EventLogInfo, EventLog>()
            .ForCtorParam("EventId",
                opt => opt.MapFrom(src => src.Id))
            .ForCtorParam("RecordId",
                opt => opt.MapFrom(src => src.RecordId))
            .ForCtorParam("Data",
                opt => opt.MapFrom(src => src.Data))
            .ForCtorParam("Source",
                opt => opt.MapFrom(src => src.Source))
            .ForCtorParam("Mensagem",
                opt => opt.MapFrom(src => src.Mensagem))
            .ForCtorParam("IsEnviado",
                opt => opt.MapFrom(src => src.Enviado))
            .ForMember("Id",
                 opt => opt.MapFrom(src => 0));
    }
}
