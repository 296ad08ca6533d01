/*
 * Defines the two-way AutoMapper configuration between the ConexaoRede entity and ConexaoRedeDTO.
 * The entity-to-DTO map sets DTO properties by name. The reverse map builds the entity by feeding
 * its constructor parameters. Both directions carry the same sixteen fields, several of which are
 * named differently on each side.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Profiles
{
    public class ConexaoRedeProfile : Profile
    {
        /// <summary>
        /// The maps are registered once, when AutoMapper constructs this profile while building its
        /// configuration, not on each mapping call.
        /// </summary>
        public ConexaoRedeProfile()
        {
            // Several pairs have different names and must be mapped explicitly: EnderecoIpv6 goes
            // to Ipv6, EnderecoIpv4 to Ipv4, DHCP to ServidorDHCP, EnderecoFisico to MAC and
            // GatewayPadrao to GatewayDefault.
            CreateMap<ConexaoRede, ConexaoRedeDTO>()
                .ForMember(dest => dest.Sid, opt => opt.MapFrom(src => src.Sid))
                .ForMember(dest => dest.Nome, opt => opt.MapFrom(src => src.Nome))
                .ForMember(dest => dest.Descricao, opt => opt.MapFrom(src => src.Descricao))
                .ForMember(dest => dest.Tipo, opt => opt.MapFrom(src => src.Tipo))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.Status))
                .ForMember(dest => dest.Ipv6, opt => opt.MapFrom(src => src.EnderecoIpv6))
                .ForMember(dest => dest.Ipv4, opt => opt.MapFrom(src => src.EnderecoIpv4))
                .ForMember(dest => dest.MascaraIpv4, opt => opt.MapFrom(src => src.MascaraIpv4))
                .ForMember(dest => dest.Velocidade, opt => opt.MapFrom(src => src.Velocidade))
                .ForMember(dest => dest.ServidorDHCP, opt => opt.MapFrom(src => src.DHCP))
                .ForMember(dest => dest.DHCPHabilitado, opt => opt.MapFrom(src => src.DHCPHabilitado))
                .ForMember(dest => dest.MAC, opt => opt.MapFrom(src => src.EnderecoFisico))
                .ForMember(dest => dest.Gateway, opt => opt.MapFrom(src => src.Gateway))
                .ForMember(dest => dest.GatewayDefault, opt => opt.MapFrom(src => src.GatewayPadrao))
                .ForMember(dest => dest.Dns1, opt => opt.MapFrom(src => src.Dns1))
                .ForMember(dest => dest.Dns2, opt => opt.MapFrom(src => src.Dns2));

            // ConexaoRede is created through its constructor, so each value is bound to a
            // parameter named by a string. These strings must match the constructor's parameter
            // names exactly, and the compiler will not catch a rename. The pairs mirror the
            // forward map, so MAC goes back into EnderecoFisico and GatewayDefault into
            // GatewayPadrao.
            CreateMap<ConexaoRedeDTO, ConexaoRede>()
                .ForCtorParam("Sid", opt => opt.MapFrom(src => src.Sid))
                .ForCtorParam("Nome", opt => opt.MapFrom(src => src.Nome))
                .ForCtorParam("Tipo", opt => opt.MapFrom(src => src.Tipo))
                .ForCtorParam("Status", opt => opt.MapFrom(src => src.Status))
                .ForCtorParam("Descricao", opt => opt.MapFrom(src => src.Descricao))
                .ForCtorParam("EnderecoIpv4", opt => opt.MapFrom(src => src.Ipv4))
                .ForCtorParam("EnderecoIpv6", opt => opt.MapFrom(src => src.Ipv6))
                .ForCtorParam("MascaraIpv4", opt => opt.MapFrom(src => src.MascaraIpv4))
                .ForCtorParam("Velocidade", opt => opt.MapFrom(src => src.Velocidade))
                .ForCtorParam("DHCP", opt => opt.MapFrom(src => src.ServidorDHCP))
                .ForCtorParam("DHCPHabilitado", opt => opt.MapFrom(src => src.DHCPHabilitado))
                .ForCtorParam("EnderecoFisico", opt => opt.MapFrom(src => src.MAC))
                .ForCtorParam("Gateway", opt => opt.MapFrom(src => src.Gateway))
                .ForCtorParam("GatewayPadrao", opt => opt.MapFrom(src => src.GatewayDefault))
                .ForCtorParam("Dns1", opt => opt.MapFrom(src => src.Dns1))
                .ForCtorParam("Dns2", opt => opt.MapFrom(src => src.Dns2));
        }
    }
}
