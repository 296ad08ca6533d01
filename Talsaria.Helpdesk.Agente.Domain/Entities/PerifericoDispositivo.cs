/*
 * Records a peripheral by type, name, maker and model. The name is checked through SetNome, and
 * equality covers all four fields plus the base check.
 */
using System;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Domain.Entities;

public class PerifericoDispositivo : BaseEntity<PerifericoDispositivo>
{
  /// <summary>
  /// Starts as Impressora until the constructor or the public setter assigns another type.
  /// </summary>
  public TipoPeriferico TipoId { get; set; } = TipoPeriferico.Impressora;
  public string Nome { get; set; }
  public string? Fabricante { get; set; }
  public string? Modelo { get; set; }

  // EF Constructor
  private PerifericoDispositivo() { }

  public PerifericoDispositivo(TipoPeriferico tipoId, string nome, string? fabricante = null, string? modelo = null)
  {
    SetNome(nome);

    TipoId = tipoId;
    Fabricante = fabricante;
    Modelo = modelo;
  }

  /// <summary>
  /// A null or empty name is refused here, but Nome also has a public setter that does not run this
  /// check.
  /// </summary>
  public PerifericoDispositivo SetNome(string nome)
  {
    DomainExceptionValidation.When(string.IsNullOrEmpty(nome), Resources.MSG_NAME_CANNOT_BE_NULL_OR_EMPTY);
    Nome = nome;

    return this;
  }


  public override bool Equals(PerifericoDispositivo? dispositivo)
  {
    bool retorno = false;

    if (base.Equals(dispositivo))
    {
      if (this.TipoId == dispositivo.TipoId &&
         this.Nome == dispositivo.Nome &&
         this.Fabricante == dispositivo.Fabricante &&
         this.Modelo == dispositivo.Modelo)
      {
        retorno = true;
      }
    }
    return retorno;
  }

  /// <summary>
  /// Hashes the same fields that Equals compares, so equal peripherals share a hash.
  /// </summary>
  public override int GetHashCode() => HashCode.Combine(
    base.GetHashCode(),
    TipoId,
    Nome,
    Fabricante,
    Modelo
    );
}
