/*
 * Registers two AutoMapper conversions that together turn video card data collected from the
 * machine into the application's PlacaDeVideo entity. VideoCardInformation is first copied into
 * PlacaDeVideoDTO member by member, and that DTO is then turned into PlacaDeVideo through its
 * constructor, with each English DTO member paired with a Portuguese constructor parameter. Both
 * maps are registered when the profile is constructed, and neither maps back in the reverse
 * direction.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Profiles {
	/// <summary>
	/// Guarda as regras de conversão do tipo VideoCard dos Gerenciadores para atributos
	/// do tipo PlacaDeVideo utilizados pela Aplicação.
	/// Utiliza o AutoMapper
	/// </summary>
	public class PlacaDeVideoProfile: Profile {

		/// <summary>
		/// Construtor do PlacaDeVideoProfile
		/// </summary>
		public PlacaDeVideoProfile() {
			// Source and destination share every member name here, so AutoMapper's name convention
			// would pair them anyway; the explicit ForMember lines keep each pairing fixed and
			// visible if either type renames a member.
			CreateMap<VideoCardInformation, PlacaDeVideoDTO>()
				.ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name))
				.ForMember(dest => dest.DeviceId, opt => opt.MapFrom(src => src.DeviceId))
				.ForMember(dest => dest.VideoProcessor, opt => opt.MapFrom(src => src.VideoProcessor))
				.ForMember(dest => dest.AdapterRAM, opt => opt.MapFrom(src => src.AdapterRAM))
				.ForMember(dest => dest.DACType, opt => opt.MapFrom(src => src.DACType))
				.ForMember(dest => dest.InstalledDisplayDrivers, opt => opt.MapFrom(src => src.InstalledDisplayDrivers))
				.ForMember(dest => dest.DriverVersion, opt => opt.MapFrom(src => src.DriverVersion))
				.ForMember(dest => dest.DriverDate, opt => opt.MapFrom(src => src.DriverDate))
				.ForMember(dest => dest.VideoArchitecture, opt => opt.MapFrom(src => src.VideoArchitecture))
				.ForMember(dest => dest.MaxRefreshRate, opt => opt.MapFrom(src => src.MaxRefreshRate))
				.ForMember(dest => dest.MinRefreshRate, opt => opt.MapFrom(src => src.MinRefreshRate))
				.ForMember(dest => dest.CurrentRefreshRate, opt => opt.MapFrom(src => src.CurrentRefreshRate))
				.ForMember(dest => dest.BitsPerPixel, opt => opt.MapFrom(src => src.BitsPerPixel))
				.ForMember(dest => dest.DeviceInstanceID, opt => opt.MapFrom(src => src.DeviceInstanceID))
				.ForMember(dest => dest.Manufacturer, opt => opt.MapFrom(src => src.Manufacturer))
				.ForMember(dest => dest.Resolution, opt => opt.MapFrom(src => src.Resolution));

			// The strings are matched by name against PlacaDeVideo's constructor parameters, so
			// their order here does not matter: MinRefreshRate reaches TaxaAtualizacaoMinima even
			// though it is listed before the maximum. A string that matches no parameter makes
			// AutoMapper raise a configuration error. BitsPerPixel keeps its English name on both
			// sides.
			CreateMap<PlacaDeVideoDTO, PlacaDeVideo>()
				.ForCtorParam("Nome", opt => opt.MapFrom(src => src.Name))
				.ForCtorParam("IdDispositivo", opt => opt.MapFrom(src => src.DeviceId))
				.ForCtorParam("ProcessadorVideo", opt => opt.MapFrom(src => src.VideoProcessor))
				.ForCtorParam("MemoriaRAM", opt => opt.MapFrom(src => src.AdapterRAM))
				.ForCtorParam("TipoDAC", opt => opt.MapFrom(src => src.DACType))
				.ForCtorParam("DriversInstalados", opt => opt.MapFrom(src => src.InstalledDisplayDrivers))
				.ForCtorParam("VersaoDriver", opt => opt.MapFrom(src => src.DriverVersion))
				.ForCtorParam("DataDriver", opt => opt.MapFrom(src => src.DriverDate))
				.ForCtorParam("ArquiteturaVideo", opt => opt.MapFrom(src => src.VideoArchitecture))
				.ForCtorParam("TaxaAtualizacaoMinima", opt => opt.MapFrom(src => src.MinRefreshRate))
				.ForCtorParam("TaxaAtualizacaoMaxima", opt => opt.MapFrom(src => src.MaxRefreshRate))
				.ForCtorParam("TaxaAtualizacaoAtual", opt => opt.MapFrom(src => src.CurrentRefreshRate))
				.ForCtorParam("BitsPerPixel", opt => opt.MapFrom(src => src.BitsPerPixel))
				.ForCtorParam("IdInstanciaDispositivo", opt => opt.MapFrom(src => src.DeviceInstanceID))
				.ForCtorParam("Fabricante", opt => opt.MapFrom(src => src.Manufacturer))
				.ForCtorParam("Resolucao", opt => opt.MapFrom(src => src.Resolution));
		}
	}
}
