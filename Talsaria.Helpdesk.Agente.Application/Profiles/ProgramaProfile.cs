/*
 * Defines the AutoMapper maps for installed-program records. ProgramaModel maps to ProgramaDTO,
 * with its fields renamed and the install date turned into text by ConvertDate. ProgramaModel also
 * maps to the Programa entity, whose constructor is filled through named parameters, and
 * ReverseMap registers the opposite direction of that second map.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;

namespace Talsaria.Helpdesk.Agente.Application.Profiles
{
    public class ProgramaProfile : Profile
    {
        public ProgramaProfile()
        {
            // The DTO names differ from the model's: Nome becomes descricao and
            // ComandoDesinstalacao becomes uninstalString. DataInstalacao goes through
            // ConvertDate, so the DTO carries a string rather than a DateTime.
            CreateMap<ProgramaModel, ProgramaDTO>()
                .ForMember(dest => dest.descricao, opt => opt.MapFrom(src => src.Nome))
                .ForMember(dest => dest.versao, opt => opt.MapFrom(src => src.Versao))
                .ForMember(dest => dest.localInstalacao, opt => opt.MapFrom(src => src.LocalInstalacao))
                .ForMember(dest => dest.dataInstalacao, opt => opt.MapFrom(src => this.ConvertDate(src.DataInstalacao)))
                .ForMember(dest => dest.empresa, opt => opt.MapFrom(src => src.Empresa))
                .ForMember(dest => dest.uninstalString, opt => opt.MapFrom(src => src.ComandoDesinstalacao))
                .ForMember(dest => dest.chaveRegistro, opt => opt.MapFrom(src => src.ChaveRegistro))
                .ForMember(dest => dest.key_licenca, opt => opt.MapFrom(src => src.ChaveLicenca))
                .ForMember(dest => dest.chave_parcial, opt => opt.MapFrom(src => src.ChaveParcial))
                .ForMember(dest => dest.id_winget_ms, opt => opt.MapFrom(src => src.IdWinget))
                .ForMember(dest => dest.versao_disponivel, opt => opt.MapFrom(src => src.VersaoDisponivel));

            // Each string must match a parameter name of a Programa constructor, so renaming such
            // a parameter requires changing the string here too. DataInstalacao is passed through
            // unformatted in this map.
            CreateMap<ProgramaModel, Programa>()
                .ForCtorParam("Nome", opt => opt.MapFrom(src => src.Nome))
                .ForCtorParam("Versao", opt => opt.MapFrom(src => src.Versao))
                .ForCtorParam("LocalInstalacao", opt => opt.MapFrom(src => src.LocalInstalacao))
                .ForCtorParam("DataInstalacao", opt => opt.MapFrom(src => src.DataInstalacao))
                .ForCtorParam("Empresa", opt => opt.MapFrom(src => src.Empresa))
                .ForCtorParam("ComandoDesinstalacao", opt => opt.MapFrom(src => src.ComandoDesinstalacao))
                .ForCtorParam("ChaveRegistro", opt => opt.MapFrom(src => src.ChaveRegistro))
                .ForCtorParam("ChaveLicenca", opt => opt.MapFrom(src => src.ChaveLicenca))
                .ForCtorParam("ChaveParcial", opt => opt.MapFrom(src => src.ChaveParcial))
                .ForCtorParam("IdWinget", opt => opt.MapFrom(src => src.IdWinget))
                .ForCtorParam("VersaoDisponivel", opt => opt.MapFrom(src => src.VersaoDisponivel))
                .ReverseMap();
        }

        /// <summary>
        /// A missing date yields null instead of text. Otherwise the result is a two-digit day, a
        /// two-digit month and a four-digit year, joined by the current culture's date separator,
        /// because "/" in a custom format stands for that separator.
        /// </summary>
        private string ConvertDate(DateTime? dataInstalacao)
        {
            if (!dataInstalacao.HasValue)
            {
                return null;
            }

            return dataInstalacao.Value.ToString("dd/MM/yyyy");
        }
    }
}
