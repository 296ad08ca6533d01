/*
 * Holds, under one id, whether categorization is mandatory and two permission flags for
 * categorizing and opening tickets.
 */
namespace Talsaria.Helpdesk.Model
{
    public class Categorizacao
    {
        public int id { get; set; }
        public bool obrigatorio { get; set; }
        public bool pode_categorizar_chamado { get; set; }
        public bool pode_abrir_chamado_dispositivo { get; set; }
    }
}
