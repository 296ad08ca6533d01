/*
 * Captures a Windows service: its name, description, display alias, path, install date, status and
 * startup type. Only the name is validated, through SetNome. The description, alias and path have
 * private setters and take their values only from the constructor. Equals and GetHashCode both
 * cover the base check and all seven properties.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities;
public class WindowsService : BaseEntity<WindowsService>
{
  public string Nome { get; private set; }
  public string Descricao { get; private set; }
  public string Apelido { get; private set; }
  public string Caminho { get; private set; }
  public DateTime? DataInstalacao { get; set; }
  /// <summary>
  /// Status starts as Iniciado and TipoInicializacao as Automatico until the constructor assigns
  /// the given values.
  /// </summary>
  public StatusServiceWindows Status { get; set; } = StatusServiceWindows.Iniciado;
  public TipoInicializacao TipoInicializacao { get; set; } = TipoInicializacao.Automatico;


  // EF Constructor
  private WindowsService() { }

  public WindowsService(string nome, string descricao,
    string apelido, string caminho, StatusServiceWindows status, TipoInicializacao tipoInicializacao,
    DateTime? dataInstalacao = null)
  {
    SetNome(nome);

    Caminho = caminho;
    Descricao = descricao;
    Apelido = apelido;
    Status = status;
    TipoInicializacao = tipoInicializacao;
    DataInstalacao = dataInstalacao;
  }

  /// <summary>
  /// A null or empty name is refused before Nome changes. Returns this for chaining.
  /// </summary>
  public WindowsService SetNome(string nome)
  {
    DomainExceptionValidation.When(string.IsNullOrEmpty(nome), Resources.MSG_NAME_CANNOT_BE_NULL_OR_EMPTY);
    Nome = nome;

    return this;
  }

  public override bool Equals(WindowsService? service)
  {
    bool retorno = false;

    // The properties are compared only after base.Equals accepts, and a null DataInstalacao on
    // both sides compares as equal.
    if (base.Equals(service))
    {
      if (this.Nome == service.Nome &&
        this.Descricao == service.Descricao &&
        this.Apelido == service.Apelido &&
        this.Caminho == service.Caminho &&
        this.Status == service.Status &&
        this.TipoInicializacao == service.TipoInicializacao &&
        this.DataInstalacao == service.DataInstalacao)
      {
        retorno = true;
      }

    }

    return retorno;
  }

  public override int GetHashCode() => HashCode.Combine(
    base.GetHashCode(),
    Nome,
    Descricao,
    Apelido,
    Caminho,
    Status,
    TipoInicializacao,
    DataInstalacao
    );
}
