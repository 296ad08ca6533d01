/*
 * Holds one monitoring reading, where tipo_monitoramento gives the kind and the totals hold disk,
 * usage, temperature, memory and error counts. Any total left unset serializes as zero, which
 * cannot be told apart from a real zero reading.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class MonitoramentoLogDTO
  {
    public TipoMonitoramento tipo_monitoramento { get; set; }
    public string disco_nome { get; set; }
    public double total_espaco_utilizado { get; set; }
    public double total_porcentagem_utilizado { get; set; }
    public double total_temperatura { get; set; }
    public double total_memoria_utilizado { get; set; }
    public double total_espaco_livre { get; set; }
    /// <summary>
    /// Null until assigned, unlike a list initialized in place.
    /// </summary>
    public List<ProgramaConsumoDTO> top_consumo_programas { get; set; }
    public int total_setores_defeituosos { get; set; }
    public int total_tentativas_spin_up { get; set; }
    public int total_eventos_realocacao { get; set; }
    public int total_correcoes_pendentes { get; set; }
    public int total_falhas_escrita_leitura { get; set; }
  }
}
