/*
 * Describes one video adapter with PascalCase properties. The numeric fields are nullable, so a
 * value the source did not report stays null rather than becoming zero.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{

  [ExcludeFromCodeCoverage]
  public class PlacaDeVideoDTO
  {
    public string Name { get; set; }
    public string DeviceId { get; set; }
    public string VideoProcessor { get; set; }
    /// <summary>
    /// A ulong leaves room for values above uint's 4,294,967,295 maximum.
    /// </summary>
    public ulong? AdapterRAM { get; set; }
    public string DACType { get; set; }
    public string InstalledDisplayDrivers { get; set; }
    public string DriverVersion { get; set; }
    public string DriverDate { get; set; }
    /// <summary>
    /// VideoArchitecture is not nullable, so an unreported value falls back to the enum's zero
    /// member.
    /// </summary>
    public VideoArchitecture VideoArchitecture { get; set; }
    public uint? MaxRefreshRate { get; set; }
    public uint? MinRefreshRate { get; set; }
    public uint? CurrentRefreshRate { get; set; }
    public uint? BitsPerPixel { get; set; }
    public string DeviceInstanceID { get; set; }
    public string Manufacturer { get; set; }
    public string Resolution { get; set; }
  }
}
