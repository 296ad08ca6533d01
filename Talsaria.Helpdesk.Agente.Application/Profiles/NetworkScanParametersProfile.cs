/*
 * Configures how AutoMapper builds a NetworkScanParameters from a BuscarEscaneamentoResponseDTO,
 * feeding four constructor parameters from the DTO's snake_case fields.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Profiles
{
    public class NetworkScanParametersProfile: Profile
    {
        public NetworkScanParametersProfile()
        {
            // ForCtorParam is used because the target receives these values through its
            // constructor. Each nameof result must equal a constructor parameter's name, so
            // renaming a property without its matching parameter breaks this map.
            CreateMap<BuscarEscaneamentoResponseDTO, NetworkScanParameters>()
                .ForCtorParam(nameof(NetworkScanParameters.EscaneamentoId), opt => opt.MapFrom(src => src.escaneamento_id))
                .ForCtorParam(nameof(NetworkScanParameters.IcmpTimeout), opt => opt.MapFrom(src => src.icmp_timeout))
                .ForCtorParam(nameof(NetworkScanParameters.ProgressNotificacao), opt => opt.MapFrom(src => src.progresso_notificacao))
                .ForCtorParam(nameof(NetworkScanParameters.QuantidadeDispositivosPorRequisicao), opt => opt.MapFrom(src => src.quantidade_dispositivos_por_requisicao));
        }
    }
}
