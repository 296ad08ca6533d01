/*
 * Defines how AutoMapper builds an AcessoRemoto entity from an EventoWebSocketDTO. The entity is
 * created only through its constructor: each ForCtorParam names one constructor parameter and
 * supplies its value, mostly copied straight from the DTO's snake_case fields. A few values are
 * set by the mapping itself instead of the source, and the VNC ini-file parameters are turned into
 * text.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Application.Enums;
using AutoMapper;
using System.Text.Json;

namespace Talsaria.Helpdesk.Agente.Application.Profiles
{
    public class AcessoRemotoProfile : Profile
    {
        /// <summary>
        /// The constructor parameters are matched by their string names, so renaming a parameter of
        /// AcessoRemoto without updating this list breaks the map.
        /// </summary>
        public AcessoRemotoProfile()
        {
            // Created once here and captured by the mapping lambda, so every mapping reuses this
            // one options instance. Default settings keep property names as declared and write
            // compact JSON.
            JsonSerializerOptions defaultJsonSerializer = new();
            // Every record starts as AgAceitacao and is stamped with local time at mapping; Tempo
            // and ClienteVnc start null. Only conexao_remota yields VNC, any other event type
            // yields GetScreen. The viewer ini-file parameters are stored as a JSON string.
            CreateMap<EventoWebSocketDTO, AcessoRemoto>()
                .ForCtorParam("IdSessao", opt => opt.MapFrom(src => src.id))
                .ForCtorParam("Usuario", opt => opt.MapFrom(src => src.usuario))
                .ForCtorParam("Data", opt => opt.MapFrom(src => DateTime.Now))
                .ForCtorParam("AcessaAposExpiracaoTempo", opt => opt.MapFrom(src => src.acessa_apos_expiracao_tempo))
                .ForCtorParam("Token", opt => opt.MapFrom(src => src.token_sessao))
                .ForCtorParam("Status", opt => opt.MapFrom(src => Domain.Enums.StatusSessaoRemota.AgAceitacao))
                .ForCtorParam("Foto", opt => opt.MapFrom(src => src.foto))
                .ForCtorParam("Empresa", opt => opt.MapFrom(src => src.empresa))
                .ForCtorParam("Tipo", opt => opt.MapFrom(src => src.tipo_evento_id == TipoEvento.conexao_remota ? Domain.Enums.TipoSessaoRemota.VNC : Domain.Enums.TipoSessaoRemota.GetScreen))
                .ForCtorParam("EnderecoRepeater", opt => opt.MapFrom(src => src.endereco_repeater))
                .ForCtorParam("PortaRepeater", opt => opt.MapFrom(src => src.porta_repeater))
                .ForCtorParam("Tempo", opt => opt.MapFrom(src => (string?)null))
                .ForCtorParam("ClienteVnc", opt => opt.MapFrom(src => (string?)null))
                .ForCtorParam("ParametrosIniFile", opt => opt.MapFrom(src => JsonSerializer.Serialize(src.parametros_vnc_inifile, defaultJsonSerializer)))
                .ForCtorParam("NomeUsuario", opt => opt.MapFrom(src => src.nome_usuario))
                .ForCtorParam("NomeComputador", opt => opt.MapFrom(src => src.nome_computador))
                .ForCtorParam("UrlTelaSolicitacao", opt => opt.MapFrom(src => src.url_tela_solicitacao))
                ;
        }
    }
}
