/*
 * Pairs a configuration value id with its configuration type for one blocking directive.
 */
using Talsaria.Helpdesk.Model.Enums;

namespace Talsaria.Helpdesk.Model
{
    public class DiretivaBloqueio
    {
        public int valor_configuracao_id { get; set; }
        public TipoConfiguracao tipo_configuracao_id { get; set; }
    }
}
