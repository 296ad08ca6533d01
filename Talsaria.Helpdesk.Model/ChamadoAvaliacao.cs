/*
 * Pairs a chamado_id with an integer total and a text for an evaluation.
 */
namespace Talsaria.Helpdesk.Model {
    public class ChamadoAvaliacao {
        public int chamado_id { get; set; }
        public int total_avaliacao { get; set; }
        public string descricao_avaliacao { get; set; }
    }
}
