/*
 * Installed-program record. Id is non-nullable, and the version, uninstall, registry and package
 * values are strings.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class Programa
{
    public string Nome { get; set; }
    public string Versao { get; set; }
    public string Caminho { get; set; }
    public string DataInstalacao { get; set; }
    public string Empresa { get; set; }
    public string ComandoDesinstalacao { get; set; }
    public string ChaveRegistro { get; set; }
    public string Licensa { get; set; }
    public long Id { get; set; }
    public string ChaveParcial { get; set; }
    public string IdWingetMs { get; set; }
    public string VersaoDisponivel { get; set; }
}
