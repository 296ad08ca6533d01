/*
 * Describes one Windows service: name, description, display name, executable path, status and
 * start-up type enums, and an install date that stays null when unknown.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class WindowsServiceDTO
  {
    public string nome { get; set; }
    public string descricao { get; set; }
    public string display_name { get; set; }
    public string path_name { get; set; }
    public StatusServiceWindows StatusServiceWindows { get; set; }
    public TipoInicializacao TipoInicializacao { get; set; }
    public DateTime? data_instalacao { get; set; }
  }
}
