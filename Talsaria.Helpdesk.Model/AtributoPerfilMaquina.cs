/*
 * Carries a description, expression, value and boolean status for one machine-profile attribute.
 * Nothing here evaluates the expression.
 */
namespace Talsaria.Helpdesk.Model
{
    public class AtributoPerfilMaquina
    {
        public string descricao { get; set; }
        public string expressao { get; set; }
        public string valor { get; set; }
        public bool status { get; set; }
    }
}
