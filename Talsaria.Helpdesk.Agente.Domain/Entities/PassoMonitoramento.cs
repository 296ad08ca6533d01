/*
 * Holds one step of a monitoring setup: how many times and over what period a script runs, what
 * triggers it, which categories, technician and e-mail it relates to, and a link to its
 * ParametroMonitoramento. The constructor routes the three counters and the script through their
 * Set methods, so negative counts and an empty script are caught by DomainExceptionValidation.When
 * before the other values are copied in. ObterTotalHoras turns the period type and count into
 * hours. Equals and GetHashCode cover the same fields, so steps that compare equal also hash
 * alike.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities;
public class PassoMonitoramento : BaseEntity<PassoMonitoramento>
{
  public int QuantidadeExecucao { get; private set; }
  /// <summary>
  /// Defaults to dias, so ObterTotalHoras multiplies by 24 unless another period type is assigned.
  /// </summary>
  public TipoPeriodo TipoPeriodoId { get; set; } = TipoPeriodo.dias;
  public int QuantidadePeriodo { get; private set; }
  public TipoAcao TipoAcaoId { get; set; } = TipoAcao.UnicaVez;
  public GatilhoAcao GatilhoAcaoId { get; set; }

  public string Script { get; private set; }
  public TipoExtensaoScript? ExtensaoScript { get; set; }
  public DateTime InicioVerificacao { get; set; }
  public int TotalVerificacao { get; private set; }

  public int? CategoriaPrimariaId { get; set; }
  public int? CategoriaSecundariaId { get; set; }
  public int? TecnicoId { get; set; }

  public bool Finalizado { get; set; }

  public string? EmailEnvio { get; set; }

  public int ParametroMonitoramentoId { get; set; }
  public ParametroMonitoramento ParametroMonitoramento { get; set; }


  // EF Constructor
  private PassoMonitoramento() { }

  public PassoMonitoramento(int quantidadeExecucao, TipoPeriodo tipoPeriodoId, int quantidadePeriodo, TipoAcao tipoAcaoId,
    GatilhoAcao gatilhoAcaoId, string script, int totalVerificacao, DateTime inicioVerificacao, bool finalizado, TipoExtensaoScript? extensaoScript = null,
    int? categoriaPrimariaId = null, int? categoriaSecundariaId = null, int? tecnicoId = null, string? emailEnvio = null)
  {
    // The validating setters run first, so an invalid count or script stops construction before
    // any other property is assigned.
    SetQuantidadeExecucao(quantidadeExecucao);
    SetQuantidadePeriodo(quantidadePeriodo);
    SetTotalVerificacao(totalVerificacao);
    SetScript(script);

    // The remaining values are copied without checks, and optional ids and the e-mail stay null
    // when they are not given.
    InicioVerificacao = inicioVerificacao;
    TipoPeriodoId = tipoPeriodoId;
    TipoAcaoId = tipoAcaoId;
    GatilhoAcaoId = gatilhoAcaoId;
    ExtensaoScript = extensaoScript;
    TotalVerificacao = totalVerificacao;
    CategoriaPrimariaId = categoriaPrimariaId;
    CategoriaSecundariaId = categoriaSecundariaId;
    TecnicoId = tecnicoId;
    Finalizado = finalizado;
    EmailEnvio = emailEnvio;
  }

  /// <summary>
  /// Zero and above are accepted, while a negative count trips DomainExceptionValidation.When with
  /// the execution-quantity message. Returns this so setters can be chained.
  /// </summary>
  public PassoMonitoramento SetQuantidadeExecucao(int quantidadeExecucao)
  {
    DomainExceptionValidation.When(quantidadeExecucao < 0, Resources.MSG_EXECUTION_QUANTITY_CANNOT_BE_LESS_THAN_ZERO);
    this.QuantidadeExecucao = quantidadeExecucao;

    return this;
  }

  /// <summary>
  /// The same non-negative rule applies to the period count that ObterTotalHoras multiplies.
  /// </summary>
  public PassoMonitoramento SetQuantidadePeriodo(int quantidadePeriodo)
  {
    DomainExceptionValidation.When(quantidadePeriodo < 0, Resources.MSG_PERIOD_QUANTITY_CANNOT_BE_LESS_THAN_ZERO);
    this.QuantidadePeriodo = quantidadePeriodo;

    return this;
  }

  public PassoMonitoramento SetTotalVerificacao(int totalVerificacao)
  {
    DomainExceptionValidation.When(totalVerificacao < 0, Resources.MSG_TOTAL_CHECKS_CANNOT_BE_LESS_THAN_ZERO);
    this.TotalVerificacao = totalVerificacao;

    return this;
  }

  /// <summary>
  /// Both a null and an empty script are refused, and a whitespace-only script passes
  /// string.IsNullOrEmpty.
  /// </summary>
  public PassoMonitoramento SetScript(string script)
  {
    DomainExceptionValidation.When(string.IsNullOrEmpty(script), Resources.MSG_SCRIPT_CANNOT_BE_NULL_OR_EMPTY);
    Script = script;

    return this;
  }

  /// <summary>
  /// Converts the period to hours using fixed lengths: a month is 30 days and a year is 365. For
  /// example, QuantidadePeriodo 3 with semanas gives 3*24*7 = 504, and with meses it gives 3*24*30
  /// = 2160.
  /// </summary>
  public int ObterTotalHoras()
  {
    int totalHoras;

    switch (TipoPeriodoId)
    {
      case TipoPeriodo.dias: totalHoras = QuantidadePeriodo * 24; break;
      case TipoPeriodo.semanas: totalHoras = QuantidadePeriodo * 24 * 7; break;
      case TipoPeriodo.meses: totalHoras = QuantidadePeriodo * 24 * 30; break;
      // With anos, any count above 245146 goes past the int range, because 245147*8760 =
      // 2147487720, which is greater than 2147483647.
      case TipoPeriodo.anos: totalHoras = QuantidadePeriodo * 24 * 365; break;

      // Any TipoPeriodo value outside the four cases above yields 0 hours.
      default:
        totalHoras = 0;
        break;
    }

    return totalHoras;
  }

  public override bool Equals(PassoMonitoramento? monitoramento)
  {
    bool retorno = false;

    // The fields are compared only when base.Equals accepts the other instance; otherwise the
    // result stays false.
    if (base.Equals(monitoramento))
    {
      if (this.QuantidadeExecucao == monitoramento.QuantidadeExecucao &&
        this.TipoPeriodoId == monitoramento.TipoPeriodoId &&
        this.QuantidadePeriodo == monitoramento.QuantidadePeriodo &&
        this.TipoAcaoId == monitoramento.TipoAcaoId &&
        this.GatilhoAcaoId == monitoramento.GatilhoAcaoId &&
        this.Script == monitoramento.Script &&
        this.ExtensaoScript == monitoramento.ExtensaoScript &&
        this.InicioVerificacao == monitoramento.InicioVerificacao &&
        this.TotalVerificacao == monitoramento.TotalVerificacao &&
        this.CategoriaPrimariaId == monitoramento.CategoriaPrimariaId &&
        this.CategoriaSecundariaId == monitoramento.CategoriaSecundariaId &&
        this.TecnicoId == monitoramento.TecnicoId &&
        this.Finalizado == monitoramento.Finalizado &&
        this.EmailEnvio == monitoramento.EmailEnvio &&
        this.ParametroMonitoramentoId == monitoramento.ParametroMonitoramentoId)
      {
        retorno = true;
      }

    }

    return retorno;
  }

  /// <summary>
  /// Mixes the base hash with every field compared in Equals; the navigation counts by its id only.
  /// </summary>
  public override int GetHashCode()
  {
    var hashCode = new HashCode();

    hashCode.Add(base.GetHashCode());
    hashCode.Add(QuantidadeExecucao);
    hashCode.Add(TipoPeriodoId);
    hashCode.Add(QuantidadePeriodo);
    hashCode.Add(TipoAcaoId);
    hashCode.Add(GatilhoAcaoId);
    hashCode.Add(Script);
    hashCode.Add(ExtensaoScript);
    hashCode.Add(InicioVerificacao);
    hashCode.Add(TotalVerificacao);
    hashCode.Add(CategoriaPrimariaId);
    hashCode.Add(CategoriaSecundariaId);
    hashCode.Add(TecnicoId);
    hashCode.Add(Finalizado);
    hashCode.Add(EmailEnvio);
    hashCode.Add(ParametroMonitoramentoId);

    return hashCode.ToHashCode();
  }
}
