/*
 * Records an installed program: its name, version, install path and date, publisher, uninstall
 * command, registry key, licence keys, winget id and available version. SetNome guards the name,
 * and the constructor copies the optional values unchecked. Equals and GetHashCode both cover the
 * base check plus all eleven properties.
 */
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities;
public class Programa : BaseEntity<Programa>
{
  public string Nome { get; private set; }
  public string? Versao { get; set; }
  public string? LocalInstalacao { get; set; }
  /// <summary>
  /// This field is nullable, so two programs with null dates compare equal on it, while null
  /// against a value does not.
  /// </summary>
  public DateTime? DataInstalacao { get; set; }
  public string? Empresa { get; set; }
  public string? ComandoDesinstalacao { get; set; }
  public string? ChaveRegistro { get; set; }
  public string? ChaveLicenca { get; set; }
  public string? ChaveParcial { get; set; }
  public string? IdWinget { get; set; }
  public string? VersaoDisponivel { get; set; }

  // EF Constructor
  private Programa() { }

  /// <summary>
  /// dataInstalacao has no default, so callers must pass it even when its value is null.
  /// </summary>
  public Programa(string nome, DateTime? dataInstalacao, string? versao = null, string? localInstalacao = null,
    string? empresa = null, string? comandoDesinstalacao = null, string? chaveRegistro = null,
    string? chaveLicenca = null, string? chaveParcial = null, string? idWinget = null, string? versaoDisponivel = null)
  {
    SetNome(nome);

    Versao = versao;
    LocalInstalacao = localInstalacao;
    DataInstalacao = dataInstalacao;
    Empresa = empresa;
    ComandoDesinstalacao = comandoDesinstalacao;
    ChaveRegistro = chaveRegistro;
    ChaveLicenca = chaveLicenca;
    ChaveParcial = chaveParcial;
    IdWinget = idWinget;
    VersaoDisponivel = versaoDisponivel;
  }

  /// <summary>
  /// A null or empty name is refused before assignment. Returns this for chaining.
  /// </summary>
  public Programa SetNome(string nome)
  {
    DomainExceptionValidation.When(string.IsNullOrEmpty(nome), Resources.MSG_NAME_CANNOT_BE_NULL_OR_EMPTY);
    Nome = nome;

    return this;
  }

public override bool Equals(Programa? programa)
  {
    bool retorno = false;

    // The remaining properties are compared only after base.Equals agrees.
    if (base.Equals(programa))
    {
      if (this.Nome == programa.Nome &&
        this.Versao == programa.Versao &&
        this.LocalInstalacao == programa.LocalInstalacao &&
        this.DataInstalacao == programa.DataInstalacao &&
        this.Empresa == programa.Empresa &&
        this.ComandoDesinstalacao == programa.ComandoDesinstalacao &&
        this.ChaveRegistro == programa.ChaveRegistro &&
        this.ChaveLicenca == programa.ChaveLicenca &&
        this.ChaveParcial == programa.ChaveParcial &&
        this.IdWinget == programa.IdWinget &&
        this.VersaoDisponivel == programa.VersaoDisponivel)
      {
        retorno = true;
      }
    }

    return retorno;
  }

  public override int GetHashCode()
  {
    var hashCode = new HashCode();

    hashCode.Add(base.GetHashCode());
    hashCode.Add(Nome);
    hashCode.Add(Versao);
    hashCode.Add(LocalInstalacao);
    hashCode.Add(DataInstalacao);
    hashCode.Add(Empresa);
    hashCode.Add(ComandoDesinstalacao);
    hashCode.Add(ChaveRegistro);
    hashCode.Add(ChaveLicenca);
    hashCode.Add(ChaveParcial);
    hashCode.Add(IdWinget);
    hashCode.Add(VersaoDisponivel);

    return hashCode.ToHashCode();
  }
}
