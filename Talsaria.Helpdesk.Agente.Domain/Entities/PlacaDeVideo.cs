/*
 * Describes a video adapter: its name, adapter ids, video processor, memory, DAC type, driver
 * details, architecture, refresh rates, colour depth, maker and resolution. Only the name is
 * validated, through SetNome; every other value is copied in as given. Properties with private
 * setters change only through the constructor. Equals compares all sixteen properties after the
 * base check, and GetHashCode mixes the same set.
 */
using System;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Domain.Entities;

public class PlacaDeVideo : BaseEntity<PlacaDeVideo>
{
  public string Nome { get; private set; }
  public string IdDispositivo { get; set; }
  public string ProcessadorVideo { get; private set; }
  /// <summary>
  /// This is an unsigned 64-bit value, so a negative size cannot be stored; the unit is whatever
  /// the caller supplies.
  /// </summary>
  public ulong MemoriaRAM { get; private set; }
  public string TipoDAC { get; private set; }
  public string DriversInstalados { get; set; }
  public string VersaoDriver { get; set; }
  /// <summary>
  /// Kept as text rather than DateTime, so it is stored and compared exactly as supplied.
  /// </summary>
  public string DataDriver { get; set; }
  /// <summary>
  /// Starts as Other until the constructor assigns the given architecture.
  /// </summary>
  public VideoArchitecture ArquiteturaVideo { get; private set; } = VideoArchitecture.Other;
  /// <summary>
  /// The three refresh rates are unsigned and unchecked, and nothing here enforces that the minimum
  /// is no more than the current rate and the current rate no more than the maximum.
  /// </summary>
  public uint TaxaAtualizacaoMaxima { get; private set; }
  public uint TaxaAtualizacaoMinima { get; private set; }
  public uint TaxaAtualizacaoAtual { get; private set; }
  public uint BitsPerPixel { get; private set; }
  public string IdInstanciaDispositivo { get; private set; }
  public string Fabricante { get; set; }
  public string Resolucao { get; set; }

  // EF Constructor
  private PlacaDeVideo() { }

  /// <summary>
  /// The optional string parameters default to null and are stored as null, even where the property
  /// type is non-nullable.
  /// </summary>
  public PlacaDeVideo(string nome, string processadorVideo, ulong memoriaRAM, string tipoDAC,
    VideoArchitecture arquiteturaVideo, uint taxaAtualizacaoMaxima, uint taxaAtualizacaoMinima, uint taxaAtualizacaoAtual,
    uint bitsPerPixel, string idInstanciaDispositivo, string? idDispositivo = null, string? driversInstalados = null,
    string? versaoDriver = null, string? dataDriver = null, string? fabricante = null, string? resolucao = null)
  {
    // SetNome runs first, so an empty name stops construction before any other value is copied.
    SetNome(nome);
    ProcessadorVideo = processadorVideo;
    IdDispositivo = idDispositivo;
    ProcessadorVideo = processadorVideo;
    MemoriaRAM = memoriaRAM;
    TipoDAC = tipoDAC;
    DriversInstalados = driversInstalados;
    VersaoDriver = versaoDriver;
    DataDriver = dataDriver;
    ArquiteturaVideo = arquiteturaVideo;
    TaxaAtualizacaoMaxima = taxaAtualizacaoMaxima;
    TaxaAtualizacaoMinima = taxaAtualizacaoMinima;
    TaxaAtualizacaoAtual = taxaAtualizacaoAtual;
    BitsPerPixel = bitsPerPixel;
    IdInstanciaDispositivo = idInstanciaDispositivo;
    Fabricante = fabricante;
    Resolucao = resolucao;
  }

  /// <summary>
  /// A null or empty name is refused before Nome changes. Returns this for chaining.
  /// </summary>
  public PlacaDeVideo SetNome(string nome)
  {
    DomainExceptionValidation.When(string.IsNullOrEmpty(nome), Resources.MSG_NAME_CANNOT_BE_NULL_OR_EMPTY);
    Nome = nome;

    return this;
  }

  public override bool Equals(PlacaDeVideo? video)
  {
    bool retorno = false;

    // The property checks run only when base.Equals accepts the other adapter.
    if (base.Equals(video))
    {
      if (this.Nome == video.Nome &&
        this.IdDispositivo == video.IdDispositivo &&
        this.ProcessadorVideo == video.ProcessadorVideo &&
        this.MemoriaRAM == video.MemoriaRAM &&
        this.TipoDAC == video.TipoDAC &&
        this.DriversInstalados == video.DriversInstalados &&
        this.VersaoDriver == video.VersaoDriver &&
        this.DataDriver == video.DataDriver &&
        this.ArquiteturaVideo == video.ArquiteturaVideo &&
        this.TaxaAtualizacaoMaxima == video.TaxaAtualizacaoMaxima &&
        this.TaxaAtualizacaoMinima == video.TaxaAtualizacaoMinima &&
        this.TaxaAtualizacaoAtual == video.TaxaAtualizacaoAtual &&
        this.BitsPerPixel == video.BitsPerPixel &&
        this.IdInstanciaDispositivo == video.IdInstanciaDispositivo &&
        this.Fabricante == video.Fabricante &&
        this.Resolucao == video.Resolucao
        )
      {
        retorno = true;
      }
    }

    return retorno;
  }

  /// <summary>
  /// Mixes the base hash with the sixteen properties that Equals checks, so equal adapters keep
  /// equal hashes.
  /// </summary>
  public override int GetHashCode()
  {
    var hashCode = new HashCode();

    hashCode.Add(base.GetHashCode());
    hashCode.Add(Nome);
    hashCode.Add(IdDispositivo);
    hashCode.Add(ProcessadorVideo);
    hashCode.Add(MemoriaRAM);
    hashCode.Add(TipoDAC);
    hashCode.Add(DriversInstalados);
    hashCode.Add(VersaoDriver);
    hashCode.Add(DataDriver);
    hashCode.Add(ArquiteturaVideo);
    hashCode.Add(TaxaAtualizacaoMaxima);
    hashCode.Add(TaxaAtualizacaoMinima);
    hashCode.Add(TaxaAtualizacaoAtual);
    hashCode.Add(BitsPerPixel);
    hashCode.Add(IdInstanciaDispositivo);
    hashCode.Add(Fabricante);
    hashCode.Add(Resolucao);

    return hashCode.ToHashCode();
  }
}
