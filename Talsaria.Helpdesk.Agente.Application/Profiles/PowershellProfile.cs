/*
 * Registers AutoMapper mappings that turn incoming PowerShell DTOs into a domain connection object
 * and a command object, filling constructor parameters by name rather than setting properties.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Powershell.Commands;
using Talsaria.Helpdesk.Agente.Application.Powershell.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Profiles
{
    public class PowershellProfile : Profile
    {
        public PowershellProfile()
        {
            // Each string must match a constructor parameter name of PowershellConnection, since
            // AutoMapper binds these source values by that name.
            CreateMap<PowershellConnectionDTO, PowershellConnection>()
                .ForCtorParam("id", opt => opt.MapFrom(src => src.id))
                .ForCtorParam("inputTimeout", opt => opt.MapFrom(src => src.timeout))
                .ForCtorParam("websocketAddress", opt => opt.MapFrom(src => src.endereco_websocket))
                .ForCtorParam("continueSession", opt => opt.MapFrom(src => src.continuar_sessao))
                .ForCtorParam("maximumReconnectionAttempts", opt => opt.MapFrom(src => src.tentativas_maximas_reconexao));

            // Only the id parameter is named here, so the DTO's CommandId becomes the command's
            // id.
            CreateMap<PowershellCredentialResponseCommandDTO, PowershellCredentialResponseCommand>()
                .ForCtorParam("id", opt => opt.MapFrom(src => src.CommandId));
        }
    }
}
