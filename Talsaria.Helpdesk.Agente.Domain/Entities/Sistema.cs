/*
 * Describes an operating system by name, version, licence and type. The name and version must both
 * be non-empty through their Set methods, and equality covers these four values plus the base
 * check.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities;
public class Sistema : BaseEntity<Sistema>
{
  
  public string Nome { get; private set; }
  public string? Licenca { get; set; }
  public string Versao { get; private set; }
  public TipoSistema Tipo { get; set; }

  /// <summary>
  /// The parameterless constructor is private, so outside code must use the validating constructor.
  /// </summary>
  private Sistema() { }

  public Sistema(string nome, string versao, TipoSistema tipo, string? licenca = null)
  {
    SetNome(nome);
    SetVersao(versao);
    Licenca = licenca;
    Tipo = tipo;
  }

  public Sistema SetNome(string nome)
  {
    DomainExceptionValidation.When(string.IsNullOrEmpty(nome), Resources.MSG_NAME_CANNOT_BE_NULL_OR_EMPTY);
    this.Nome = nome;

    return this;
  }

  /// <summary>
  /// A null or empty version is refused before Versao changes. Returns this for chaining.
  /// </summary>
  public Sistema SetVersao(string versao)
  {
    DomainExceptionValidation.When(string.IsNullOrEmpty(versao), Resources.MSG_VERSION_CANNOT_BE_NULL_OR_EMPTY);
    this.Versao = versao;

    return this;
  }

  public override bool Equals(Sistema? sistema)
  {
    bool retorno = false;

    if (base.Equals(sistema))
    {
      if (this.Nome == sistema.Nome &&
        this.Licenca == sistema.Licenca &&
        this.Versao == sistema.Versao &&
        this.Tipo == sistema.Tipo)
      {
        retorno = true;
      }
    }

    return retorno;
  }

  /// <summary>
  /// Hashes the base value together with the four fields that Equals compares.
  /// </summary>
  public override int GetHashCode() => HashCode.Combine(
    base.GetHashCode(),
    Nome,
    Licenca,
    Versao,
    Tipo
    );
}
