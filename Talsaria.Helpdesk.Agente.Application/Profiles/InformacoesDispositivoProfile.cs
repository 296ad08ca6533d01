/*
 * Defines the AutoMapper conversions between the device-information entity and its DTO, in both
 * directions. From entity to DTO, AutoMapper fills members by matching their names. From DTO to
 * entity, the entity is built through its constructor, with each named parameter bound to a DTO
 * member. CPU and RAM usage come in as text and go through ConvertUsage to become nullable
 * integers. Every other parameter takes its value straight from the DTO member it names.
 */
using System.Linq;
using AutoMapper;
using AutoMapper.Configuration.Annotations;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Profiles
{

    /// <summary>
    /// Perfil de mapeamento
    /// </summary>
    public class InformacoesDispositivoProfile : Profile
    {
        /// <summary>
        /// Mapea o objeto informações dispositogo
        /// </summary>
        public InformacoesDispositivoProfile()
        {
            // No member rules are given here, so each DTO member is filled only by AutoMapper's
            // name matching against the entity.
            CreateMap<InformacoesDispositivo, InformacoesDispositivoDTO>();
            // The quoted names must equal the entity constructor's parameter names. The compiler
            // does not check these strings, so renaming a parameter breaks its binding. Hostname
            // is read from the DTO member hostname.
            CreateMap<InformacoesDispositivoDTO, InformacoesDispositivo>()
                .ForCtorParam("Hostname", opt => opt.MapFrom(src => src.hostname))
                .ForCtorParam("SistemaOperacional", opt => opt.MapFrom(src => src.SistemaOperacional))
                .ForCtorParam("RamTotal", opt => opt.MapFrom(src => src.RamTotal))
                .ForCtorParam("VersaoClient", opt => opt.MapFrom(src => src.VersaoClient))
                .ForCtorParam("MobileStorageInternoTotal", opt => opt.MapFrom(src => src.MobileStorageInternoTotal))
                .ForCtorParam("MobileStorageInternoDisponivel", opt => opt.MapFrom(src => src.MobileStorageInternoDisponivel))
                .ForCtorParam("MacAddress", opt => opt.MapFrom(src => src.MacAddress))
                .ForCtorParam("TotalProcessadores", opt => opt.MapFrom(src => src.TotalProcessadores))
                .ForCtorParam("ArquiteturaSistemaOperacional", opt => opt.MapFrom(src => src.ArquiteturaSistemaOperacional))
                .ForCtorParam("IpInterno", opt => opt.MapFrom(src => src.IpInterno))
                .ForCtorParam("IpExterno", opt => opt.MapFrom(src => src.IpExterno))
                .ForCtorParam("SistemaOperacionalLicenca", opt => opt.MapFrom(src => src.SistemaOperacionalLicenca))
                .ForCtorParam("SistemaOperacionalServicePack", opt => opt.MapFrom(src => src.SistemaOperacionalServicePack))
                .ForCtorParam("Processador", opt => opt.MapFrom(src => src.Processador))
                .ForCtorParam("UsoCpu", opt => opt.MapFrom(src => ConvertUsage(src.UsoCpu)))
                .ForCtorParam("UsoRam", opt => opt.MapFrom(src => ConvertUsage(src.UsoRam)))
                .ForCtorParam("TemperaturaCpu", opt => opt.MapFrom(src => src.TemperaturaCpu))
                .ForCtorParam("TeamViewerId", opt => opt.MapFrom(src => src.TeamViewerId))
                .ForCtorParam("Dominio", opt => opt.MapFrom(src => src.Dominio))
                .ForCtorParam("PlacaMae", opt => opt.MapFrom(src => src.PlacaMae))
                .ForCtorParam("PlacaMaeSerial", opt => opt.MapFrom(src => src.PlacaMaeSerial))
                .ForCtorParam("UsuarioLogado", opt => opt.MapFrom(src => src.UsuarioLogado))
                .ForCtorParam("UsuarioEmailLogado", opt => opt.MapFrom(src => src.UsuarioEmailLogado))
                .ForCtorParam("NumeroSerial", opt => opt.MapFrom(src => src.NumeroSerial))
                .ForCtorParam("SistemaOperacionalDisco", opt => opt.MapFrom(src => src.SistemaOperacionalDisco))
                .ForCtorParam("SistemaOperacionalVersaoBuild", opt => opt.MapFrom(src => src.SistemaOperacionalVersaoBuild))
                .ForCtorParam("PlacaMaeProduct", opt => opt.MapFrom(src => src.PlacaMaeProduct))
                .ForCtorParam("PlacaMaeModelo", opt => opt.MapFrom(src => src.PlacaMaeModelo))
                .ForCtorParam("ModeloNotebook", opt => opt.MapFrom(src => src.ModeloNotebook))
                .ForCtorParam("FirewallAtivo", opt => opt.MapFrom(src => src.FirewallAtivo))
                .ForCtorParam("SistemaOperacionalAtualizado", opt => opt.MapFrom(src => src.SistemaOperacionalAtualizado))
                .ForCtorParam("UpdateAtivo", opt => opt.MapFrom(src => src.UpdateAtivo))
                .ForCtorParam("WingetInstalado", opt => opt.MapFrom(src => src.WingetInstalado))
                .ForCtorParam("IdentificadorUnico", opt => opt.MapFrom(src => src.IdentificadorUnico));
        }

        /// <summary>
        /// Serves both the CPU and the RAM usage text. It returns null for null or empty input and
        /// whenever no number can be read. For example, "12,5%" is cut at the comma to "12", which
        /// gives 12.
        /// </summary>
        private int? ConvertUsage(string usoCpu)
        {
            // Stays null on every path that does not reach a successful parse.
            int? uso = null;
            if (!string.IsNullOrEmpty(usoCpu))
            {
                // Text from the first decimal separator on is ignored and every other non-digit is
                // dropped: "45%" becomes 45, "45.7" becomes 45 and "-3" becomes 3.
                usoCpu = new string(usoCpu.TakeWhile(x => x != '.' && x != ',').Where(x => char.IsDigit(x)).ToArray());
                // TryParse fails on an empty string, which is what "%" or ".5" leave behind after
                // filtering. It also fails on a digit run beyond int range, such as "99999999999".
                // In both cases the result is null rather than an exception.
                if (int.TryParse(usoCpu, out int x))
                {
                    uso = x;
                }
            }
            // An unreadable value gives null, not zero, so missing usage stays distinct from a
            // reading of 0.
            return uso;
        }
    }
}
