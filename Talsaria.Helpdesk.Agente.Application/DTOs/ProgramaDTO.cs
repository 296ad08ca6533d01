/*
 * Describes one installed program: description, version, install location and date, publisher,
 * uninstall string, registry key, licence key fields, winget id and available version. The install
 * date is a string, so its format follows the source.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class ProgramaDTO
  {
    public string descricao { get; set; }
    public string versao { get; set; }
    public string localInstalacao { get; set; }
    public string dataInstalacao { get; set; }
    public string empresa { get; set; }
    public string uninstalString { get; set; }
    public string chaveRegistro { get; set; }
    public string key_licenca { get; set; }
    public string chave_parcial { get; set; }
    public string id_winget_ms { get; set; }
    public string versao_disponivel { get; set; }
  }
}
