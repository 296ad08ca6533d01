/*
 * Holds one Chamado record as settable properties with no logic, keeping both a numeric id and a
 * separate codigo, with status and origin as enums.
 */
namespace Talsaria.Helpdesk.Model {
    public class Chamado {
        public int id { get; set; }
        public int codigo { get; set; }
        public StatusChamado status_id { get; set; }
        public string email_conferencia { get; set; }
        public string nome_contato { get; set; }
        public string telefone { get; set; }
        public string assunto { get; set; }
        public string descricao { get; set; }
        /// <summary>
        /// The creation date is a string, so nothing here parses or checks it.
        /// </summary>
        public string data_criacao { get; set; }
        public ChamadoOrigem chamado_origem_id { get; set; }
        /// <summary>
        /// Categories appear twice: as display strings here and as nullable ids below, where null
        /// means no id is set.
        /// </summary>
        public string categoria_primaria { get; set; }
        public string categoria_secundaria { get; set; }
        public string tecnico { get; set; }
        public int? categoria_primaria_id { get; set; }
        public int? categoria_secundaria_id { get; set; }
    }
}
