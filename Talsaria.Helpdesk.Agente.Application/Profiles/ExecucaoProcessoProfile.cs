/*
 * Registers three AutoMapper conversions whose types line up into a chain: MACProcessStart to
 * ProcessStart, ProcessStart to the ExecucaoProcesso entity, and that entity to ProcessStartDTO.
 * The first two maps fill their targets through constructor parameters, while the last copies into
 * DTO members. Each map pairs fields one to one between the English names and the entity's
 * Portuguese names.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;

namespace Talsaria.Helpdesk.Agente.Application.Profiles;

public class ExecucaoProcessoProfile : Profile
{
    public ExecucaoProcessoProfile()
    {
        // Parameter names are given as strings, so each must match an ExecucaoProcesso constructor
        // parameter exactly, or the map fails.
        CreateMap<ProcessStart, ExecucaoProcesso>()
            .ForCtorParam("Nome"
                , opt => opt.MapFrom(src => src.ProcessName))
            .ForCtorParam("DataInicio"
                , opt => opt.MapFrom(src => src.StartedTime))
            .ForCtorParam("Descricao"
                , opt => opt.MapFrom(src => src.ProcessDescription))
            .ForCtorParam("Caminho"
                , opt => opt.MapFrom(src => src.ProcessPath))
            .ForCtorParam("Versao"
                , opt => opt.MapFrom(src => src.ProcessVersion))
        ;

        // Reverses the naming from the previous map, member for member, into the DTO.
        CreateMap<ExecucaoProcesso, Application.DTOs.ProcessStartDTO>()
            .ForMember(dest => dest.ProcessName,
                       opt => opt
                       .MapFrom(src => src.Nome))
            .ForMember(dest => dest.StartedTime,
                       opt => opt.MapFrom(src => src.DataInicio))
            .ForMember(dest => dest.ProcessDescription,
                       opt => opt.MapFrom(src => src.Descricao))
            .ForMember(dest => dest.ProcessPath,
                        opt => opt.MapFrom(src => src.Caminho))
            .ForMember(dest => dest.ProcessVersion,
                        opt => opt.MapFrom(src => src.Versao));

        // MACProcessStart supplies no version or description here, so both are set to empty
        // strings. A ProcessStart built this way and mapped on to ExecucaoProcesso and then to the
        // DTO ends with ProcessVersion and ProcessDescription both empty.
        CreateMap<MACProcessStart, ProcessStart>()
            .ForCtorParam("ProcessName"
         , opt => opt.MapFrom(src => src.ProcessName))
            .ForCtorParam("ProcessPath"
                , opt => opt.MapFrom(src => src.ProcessPath))
            .ForCtorParam("StartedTime"
                , opt => opt.MapFrom(src => src.StartedTime))
            .ForCtorParam("ProcessVersion"
                , opt => opt.MapFrom(src => string.Empty))
            .ForCtorParam("ProcessDescription"
                , opt => opt.MapFrom(src => string.Empty))
            ;
    }
}
