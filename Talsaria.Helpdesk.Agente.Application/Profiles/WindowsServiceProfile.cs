/*
 * Registers AutoMapper maps from the Windows service model to the DTO and to the domain entity.
 * The entity map also registers the opposite direction. Model and DTO property names differ, for
 * example Apelido becomes display_name and Caminho becomes path_name. Because of this, each DTO
 * member is mapped explicitly rather than matched by name.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Profiles;

public class WindowsServiceProfile : Profile
{
    public WindowsServiceProfile()
    {
        // Mapeamento de WindowsServiceModel para WindowsServiceDTO
        CreateMap<WindowsServiceModel, WindowsServiceDTO>()
            .ForMember(dest => dest.nome, opt => opt.MapFrom(src => src.Nome))
            .ForMember(dest => dest.descricao, opt => opt.MapFrom(src => src.Descricao))
            .ForMember(dest => dest.display_name, opt => opt.MapFrom(src => src.Apelido))
            .ForMember(dest => dest.path_name, opt => opt.MapFrom(src => src.Caminho))
            .ForMember(dest => dest.StatusServiceWindows, opt => opt.MapFrom(src => src.Status))
            .ForMember(dest => dest.TipoInicializacao, opt => opt.MapFrom(src => src.TipoInicializacao))
            .ForMember(dest => dest.data_instalacao, opt => opt.MapFrom(src => src.DataInstalacao));

        // The entity is built through its constructor, with each named parameter filled from the
        // model property of the same name. ReverseMap then also registers a map from
        // WindowsService back to WindowsServiceModel.
        CreateMap<WindowsServiceModel, WindowsService>()
            .ForCtorParam("Nome", opt => opt.MapFrom(src => src.Nome))
            .ForCtorParam("Descricao", opt => opt.MapFrom(src => src.Descricao))
            .ForCtorParam("Apelido", opt => opt.MapFrom(src => src.Apelido))
            .ForCtorParam("Caminho", opt => opt.MapFrom(src => src.Caminho))
            .ForCtorParam("Status", opt => opt.MapFrom(src => src.Status))
            .ForCtorParam("TipoInicializacao", opt => opt.MapFrom(src => src.TipoInicializacao))
            .ForCtorParam("DataInstalacao", opt => opt.MapFrom(src => src.DataInstalacao))
            .ReverseMap();
    }
}
