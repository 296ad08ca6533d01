/*
 * Mutable property bag for a program's product-key configuration: name and version, a path with an
 * integer path kind, a value name, an encoding type and an Office directory.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Model {
    [ExcludeFromCodeCoverage]
    public class ConfiguracaoChaveProduto {
        public string NomePrograma { get; set; }
        public string Versao { get; set; }
        public int TipoCaminho { get; set; }
        public string Caminho { get; set; }
        public string NomeValor { get; set; }
        public TipoCodificacao TipoCodificacao { get; set; }
        public string DiretorioOffice { get; set; }
    }
}
