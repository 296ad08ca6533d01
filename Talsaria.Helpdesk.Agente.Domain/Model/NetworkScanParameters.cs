/*
 * Immutable settings for one network scan: a required scan ID, plus ICMP timeout,
 * progress-notification and devices-per-request values that stay null when not supplied.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Model;

public class NetworkScanParameters {
    public NetworkScanParameters(int escaneamentoId, int? icmpTimeout, int? progressNotificacao, int? quantidadeDispositivosPorRequisicao) {
        EscaneamentoId = escaneamentoId;
        IcmpTimeout = icmpTimeout;
        ProgressNotificacao = progressNotificacao;
        QuantidadeDispositivosPorRequisicao = quantidadeDispositivosPorRequisicao;
    }

    public int EscaneamentoId { get; }
    public int? IcmpTimeout { get; }
    public int? ProgressNotificacao { get; }
    public int? QuantidadeDispositivosPorRequisicao { get; }
}
