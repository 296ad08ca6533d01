/*
 * Records one started process by name, description, path and version, with a DateTime start whose
 * kind, local or UTC, is set by the code that fills it.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class ProcessStartDTO
  {
    public string ProcessName { get; set; }
    public string ProcessDescription { get; set; }
    public string ProcessPath { get; set; }
    public string ProcessVersion { get; set; }
    public DateTime StartedTime { get; set; }
  }
}
