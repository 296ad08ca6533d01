/*
 * Holds operating system details: name, license, version, build, disk, architecture, type as
 * TipoSistema, and whether it is virtual and up to date.
 */
using Talsaria.Helpdesk.Model.Enums;

namespace Talsaria.Helpdesk.Model
{
    public class SistemaOperacional
    {
        public string Nome { get; set; }
        public string Licenca { get; set; }
        public string Versao { get; set; }
        public TipoSistema Tipo { get; set; }
        public bool Virtual { get; set; }
        public string Build { get; set; }
        public string Disco { get; set; }
        public string Arquitetura { get; set; }
        public bool Atualizado { get; set; }
    }
}
