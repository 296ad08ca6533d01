/*
 * Represents a scheduled task tied to a directive: its type, optional date and time, the script
 * and its extension, the last run, an active flag, and the weekday and day collections that say
 * when it runs. The constructor validates the directive, name and script through their Set methods
 * before copying the rest. Equals compares the scalar fields directly and the two collections
 * through CompareEnumerableTypes. GetHashCode folds each collection element into the hash after
 * the scalars.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Extensions;
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Domain.Entities;
public class TarefaAgendada : BaseEntity<TarefaAgendada>
{
  public int IdDiretiva { get; set; }
  public string? Diretiva { get; private set; }
  public string? Nome { get; private set; }
  /// <summary>
  /// Tipo starts as Continuo and TipoScript as bat until the constructor assigns the given values.
  /// </summary>
  public TipoDiretiva Tipo { get; set; } = TipoDiretiva.Continuo;
  public DateTime? Data { get; set; }
  public TimeSpan? Hora { get; set; }
  public string Script { get; private set; }
  public TipoExtensaoScript TipoScript { get; set; } = TipoExtensaoScript.bat;
  public DateTime? UltimaExecucao { get; set; }
  public bool Ativo { get; set; }
  /// <summary>
  /// The constructor does not set either collection, so both stay null unless they are assigned
  /// later.
  /// </summary>
  public ICollection<DiaSemanaTarefaAgendada>? DiasSemanaTarefaAgendada { get; set; }
  public ICollection<DiaTarefaAgendada>? DiasTarefaAgendada { get; set; }


  // EF Constructor
  private TarefaAgendada() { }

  /// <summary>
  /// Although nome is nullable in the signature, SetNome refuses null or empty values, so a name
  /// must still be supplied.
  /// </summary>
  public TarefaAgendada(int idDiretiva, string diretiva, string? nome, TipoDiretiva tipo,
    string script, TipoExtensaoScript tipoScript, bool ativo, DateTime? data = null, TimeSpan? hora = null,
    DateTime? ultimaExecucao = null)
  {
    // The checks run in the order directive, name, script, and the first invalid value stops
    // construction.
    SetDiretiva(diretiva);
    SetNome(nome);
    SetScript(script);

    IdDiretiva = idDiretiva;
    Diretiva = diretiva;
    Tipo = tipo;
    Data = data;
    Hora = hora;
    Script = script;
    TipoScript = tipoScript;
    UltimaExecucao = ultimaExecucao;
    Ativo = ativo;
  }

  public TarefaAgendada SetNome(string nome)
  {
    DomainExceptionValidation.When(string.IsNullOrEmpty(nome), Resources.MSG_NAME_CANNOT_BE_NULL_OR_EMPTY);
    Nome = nome;

    return this;
  }

  public TarefaAgendada SetDiretiva(string diretiva)
  {
    DomainExceptionValidation.When(string.IsNullOrEmpty(diretiva), Resources.MSG_DIRECTIVE_CANNOT_BE_NULL_OR_EMPTY);
    Diretiva = diretiva;

    return this;
  }


  /// <summary>
  /// A null or empty script is refused before Script changes. Returns this for chaining.
  /// </summary>
  public TarefaAgendada SetScript(string script)
  {
    DomainExceptionValidation.When(string.IsNullOrEmpty(script), Resources.MSG_SCRIPT_CANNOT_BE_NULL_OR_EMPTY);
    Script = script;

    return this;
  }

public override bool Equals(TarefaAgendada? tarefa)
  {
    bool retorno = false;

    // The fields and collections are compared only after base.Equals accepts the other task.
    if (base.Equals(tarefa))
    {
      if (this.IdDiretiva == tarefa.IdDiretiva &&
        this.Diretiva == tarefa.Diretiva &&
        this.Nome == tarefa.Nome &&
        this.Tipo == tarefa.Tipo &&
        this.Data == tarefa.Data &&
        this.Hora == tarefa.Hora &&
        this.Script == tarefa.Script &&
        this.TipoScript == tarefa.TipoScript &&
        this.UltimaExecucao == tarefa.UltimaExecucao &&
        this.Ativo == tarefa.Ativo &&
        this.DiasSemanaTarefaAgendada.CompareEnumerableTypes(tarefa.DiasSemanaTarefaAgendada) &&
        this.DiasTarefaAgendada.CompareEnumerableTypes(tarefa.DiasTarefaAgendada))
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
    hashCode.Add(IdDiretiva);
    hashCode.Add(Diretiva);
    hashCode.Add(Nome);
    hashCode.Add(Tipo);
    hashCode.Add(Data);
    hashCode.Add(Hora);
    hashCode.Add(Script);
    hashCode.Add(TipoScript);
    hashCode.Add(UltimaExecucao);
    hashCode.Add(Ativo);

    // A null collection adds nothing, so a null collection and an empty one contribute the same.
    // Elements are added in enumeration order, each through its own hash code.
    if (DiasSemanaTarefaAgendada is not null)
    {
      foreach (var data in DiasSemanaTarefaAgendada)
      {
        hashCode.Add(data);
      }
    }

    if (DiasTarefaAgendada is not null)
    {
      foreach (var data in DiasTarefaAgendada)
      {
        hashCode.Add(data);
      }
    }


    return hashCode.ToHashCode();
  }
}
