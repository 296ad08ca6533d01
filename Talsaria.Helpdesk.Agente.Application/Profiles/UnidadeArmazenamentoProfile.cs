/*
 * Converts storage-unit data between three shapes with AutoMapper. The entity Armazenamento
 * becomes the model UnidadeArmazenamentoModel, the model converts back into the entity, and the
 * model becomes UnidadeArmazenamentoDTO for output. The model is built through its constructor,
 * while the entity and the DTO are filled through their members. The model therefore sits between
 * the other two, and data reaches the DTO only after passing through it. Renaming a property on
 * any of the three types means updating the name strings or expressions here too.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Profiles;

/// <summary>
/// Holds no state. All three maps are declared in the constructor, which AutoMapper runs when the
/// profile is added to a mapper configuration.
/// </summary>
public class UnidadeArmazenamentoProfile : Profile
{
    public UnidadeArmazenamentoProfile()
    {
        // The model is created through its constructor, so each ForCtorParam name must match one
        // of its parameter names. Reusing the entity's member names through nameof works only
        // where both types use the same name. SerialNumber and Caption are written as literal
        // strings because the model names them differently from the entity's NumeroSerial and
        // NomeExibicao. SmartAttributes has no entity counterpart. It is built from the negated
        // IsOk flag, so an entity with IsOk true passes false to BooleanSmartAttribute.
        CreateMap<Armazenamento, UnidadeArmazenamentoModel>()
            .ForCtorParam(nameof(Armazenamento.Sid), opt => opt.MapFrom(src => src.Sid))
            .ForCtorParam(nameof(Armazenamento.TipoInterface), opt => opt.MapFrom(src => src.TipoInterface))
            .ForCtorParam(nameof(Armazenamento.Fabricante), opt => opt.MapFrom(src => src.Fabricante))
            .ForCtorParam(nameof(Armazenamento.TipoMedia), opt => opt.MapFrom(src => src.TipoMedia))
            .ForCtorParam(nameof(Armazenamento.Modelo), opt => opt.MapFrom(src => src.Modelo))
            .ForCtorParam(nameof(Armazenamento.Nome), opt => opt.MapFrom(src => src.Nome))
            .ForCtorParam(nameof(Armazenamento.Particoes), opt => opt.MapFrom(src => src.Particoes))
            .ForCtorParam("SerialNumber", opt => opt.MapFrom(src => src.NumeroSerial))
            .ForCtorParam(nameof(Armazenamento.Descricao), opt => opt.MapFrom(src => src.Descricao))
            .ForCtorParam("Caption", opt => opt.MapFrom(src => src.NomeExibicao))
            .ForCtorParam(nameof(Armazenamento.VersaoFirmware), opt => opt.MapFrom(src => src.VersaoFirmware))
            .ForCtorParam(nameof(Armazenamento.Tamanho), opt => opt.MapFrom(src => src.Tamanho))
            .ForCtorParam(nameof(Armazenamento.Status), opt => opt.MapFrom(src => src.Status))
            .ForCtorParam(nameof(Armazenamento.NomeSistema), opt => opt.MapFrom(src => src.NomeSistema))
            .ForCtorParam(nameof(Armazenamento.TotalCilindros), opt => opt.MapFrom(src => src.TotalCilindros))
            .ForCtorParam(nameof(Armazenamento.TotalSetores), opt => opt.MapFrom(src => src.TotalSetores))
            .ForCtorParam(nameof(Armazenamento.TotalTrilhas), opt => opt.MapFrom(src => src.TotalTrilhas))
            .ForCtorParam(nameof(Armazenamento.TrilhasPorCilindros), opt => opt.MapFrom(src => src.TrilhasPorCilindros))
            .ForCtorParam(nameof(Armazenamento.TipoDisco), opt => opt.MapFrom(src => src.TipoDisco))
            .ForCtorParam(nameof(Armazenamento.Rotulo), opt => opt.MapFrom(src => src.Rotulo))
            .ForCtorParam(nameof(Armazenamento.SistemaDiscoId), opt => opt.MapFrom(src => src.SistemaDiscoId))
            .ForCtorParam("SmartAttributes", opt => opt.MapFrom(src => new BooleanSmartAttribute(!src.IsOk)));

        // Fills the entity's properties from the model. Only NumeroSerial, taken from
        // SerialNumber, and NomeExibicao, taken from Caption, rename anything; every other line
        // pairs same-named members. Entity members not listed fall back to AutoMapper's same-name
        // convention. No entity member is set from SmartAttributes.
        CreateMap<UnidadeArmazenamentoModel, Armazenamento>()
            .ForMember(nameof(Armazenamento.Sid), opt => opt.MapFrom(src => src.Sid))
            .ForMember(nameof(Armazenamento.TipoInterface), opt => opt.MapFrom(src => src.TipoInterface))
            .ForMember(nameof(Armazenamento.Fabricante), opt => opt.MapFrom(src => src.Fabricante))
            .ForMember(nameof(Armazenamento.TipoMedia), opt => opt.MapFrom(src => src.TipoMedia))
            .ForMember(nameof(Armazenamento.Modelo), opt => opt.MapFrom(src => src.Modelo))
            .ForMember(nameof(Armazenamento.Nome), opt => opt.MapFrom(src => src.Nome))
            .ForMember(nameof(Armazenamento.Particoes), opt => opt.MapFrom(src => src.Particoes))
            .ForMember(nameof(Armazenamento.NumeroSerial), opt => opt.MapFrom(src => src.SerialNumber))
            .ForMember(nameof(Armazenamento.Descricao), opt => opt.MapFrom(src => src.Descricao))
            .ForMember(nameof(Armazenamento.VersaoFirmware), opt => opt.MapFrom(src => src.VersaoFirmware))
            .ForMember(nameof(Armazenamento.Tamanho), opt => opt.MapFrom(src => src.Tamanho))
            .ForMember(nameof(Armazenamento.Status), opt => opt.MapFrom(src => src.Status))
            .ForMember(nameof(Armazenamento.NomeSistema), opt => opt.MapFrom(src => src.NomeSistema))
            .ForMember(nameof(Armazenamento.TotalCilindros), opt => opt.MapFrom(src => src.TotalCilindros))
            .ForMember(nameof(Armazenamento.TotalSetores), opt => opt.MapFrom(src => src.TotalSetores))
            .ForMember(nameof(Armazenamento.TotalTrilhas), opt => opt.MapFrom(src => src.TotalTrilhas))
            .ForMember(nameof(Armazenamento.TrilhasPorCilindros), opt => opt.MapFrom(src => src.TrilhasPorCilindros))
            .ForMember(nameof(Armazenamento.TipoDisco), opt => opt.MapFrom(src => src.TipoDisco))
            .ForMember(nameof(Armazenamento.NomeExibicao), opt => opt.MapFrom(src => src.Caption))
            .ForMember(nameof(Armazenamento.Rotulo), opt => opt.MapFrom(src => src.Rotulo))
            .ForMember(nameof(Armazenamento.SistemaDiscoId), opt => opt.MapFrom(src => src.SistemaDiscoId));

        // Produces the DTO, whose members mix snake_case Portuguese names with English ones, so
        // every member is mapped explicitly. EspacoUtilizado and EspacoLivre pass through
        // FormattedByteToGB before assignment, so those two DTO fields hold its converted result
        // rather than the model's raw value. Attributes is taken from inside SmartAttributes.
        // Because MapFrom is given an expression here, AutoMapper evaluates it null-safely: a null
        // SmartAttributes leaves Attributes at its default instead of throwing.
        CreateMap<UnidadeArmazenamentoModel, UnidadeArmazenamentoDTO>()
            .ForMember(dest => dest.sid, opt => opt.MapFrom(src => src.Sid))
            .ForMember(dest => dest.tipo_interface, opt => opt.MapFrom(src => src.TipoInterface))
            .ForMember(dest => dest.fabricante, opt => opt.MapFrom(src => src.Fabricante))
            .ForMember(dest => dest.tipo_media, opt => opt.MapFrom(src => src.TipoMedia))
            .ForMember(dest => dest.modelo, opt => opt.MapFrom(src => src.Modelo))
            .ForMember(dest => dest.nome, opt => opt.MapFrom(src => src.Nome))
            .ForMember(dest => dest.particoes, opt => opt.MapFrom(src => src.Particoes))
            .ForMember(dest => dest.serial_number, opt => opt.MapFrom(src => src.SerialNumber))
            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.Descricao))
            .ForMember(dest => dest.Caption, opt => opt.MapFrom(src => src.Caption))
            .ForMember(dest => dest.FirmwareRevision, opt => opt.MapFrom(src => src.VersaoFirmware))
            .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Tamanho))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.Status))
            .ForMember(dest => dest.SystemName, opt => opt.MapFrom(src => src.NomeSistema))
            .ForMember(dest => dest.TotalCylinders, opt => opt.MapFrom(src => src.TotalCilindros))
            .ForMember(dest => dest.TotalHeads, opt => opt.MapFrom(src => src.TotalHeads))
            .ForMember(dest => dest.TotalSectors, opt => opt.MapFrom(src => src.TotalSetores))
            .ForMember(dest => dest.TotalTracks, opt => opt.MapFrom(src => src.TotalTrilhas))
            .ForMember(dest => dest.TracksPerCylinder, opt => opt.MapFrom(src => src.TrilhasPorCilindros))
            .ForMember(dest => dest.espaco_utilizado, opt => opt.MapFrom(src => src.EspacoUtilizado.FormattedByteToGB()))
            .ForMember(dest => dest.espaco_livre, opt => opt.MapFrom(src => src.EspacoLivre.FormattedByteToGB()))
            .ForMember(dest => dest.formato, opt => opt.MapFrom(src => src.Formato))
            .ForMember(dest => dest.tipo_drive, opt => opt.MapFrom(src => src.TipoDrive))
            .ForMember(dest => dest.Index, opt => opt.MapFrom(src => src.Index))
            .ForMember(dest => dest.is_ok, opt => opt.MapFrom(src => src.IsOk))
            .ForMember(dest => dest.tipo_disco, opt => opt.MapFrom(src => src.TipoDisco))
            .ForMember(dest => dest.rotulo, opt => opt.MapFrom(src => src.Rotulo))
            .ForMember(dest => dest.sistema_disco_id, opt => opt.MapFrom(src => src.SistemaDiscoId))
            .ForMember(dest => dest.Attributes, opt => opt.MapFrom(src => src.SmartAttributes.Attributes));
    }
}
