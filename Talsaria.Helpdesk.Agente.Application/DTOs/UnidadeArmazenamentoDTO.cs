/*
 * Describes one storage unit, mixing physical-disk attributes such as interface, model, serial and
 * geometry with volume details such as format, drive type, used and free space and label. It also
 * holds a map of Smart entries keyed by integer. Size and geometry values are strings, so callers
 * parse them.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class UnidadeArmazenamentoDTO
  {
    public string sid { get; set; }
    public string tipo_interface { get; set; }
    public string fabricante { get; set; }
    public string tipo_media { get; set; }
    public string modelo { get; set; }
    public string nome { get; set; }
    public int particoes { get; set; }
    public string serial_number { get; set; }
    public string Description { get; set; }
    public string Caption { get; set; }
    public string FirmwareRevision { get; set; }
    public string Size { get; set; }
    public string Status { get; set; }
    public string SystemName { get; set; }
    public string TotalCylinders { get; set; }
    public string TotalHeads { get; set; }
    public string TotalSectors { get; set; }
    public string TotalTracks { get; set; }
    public string TracksPerCylinder { get; set; }
    /// <summary>
    /// Starts as SystemDisk.None, so a unit that is never classified still carries that explicit
    /// value.
    /// </summary>
    public SystemDisk sistema_disco_id { get; set; } = SystemDisk.None;
    public string espaco_utilizado { get; set; }
    public string formato { get; set; }
    /// <summary>
    /// Uses System.IO.DriveType, the same enum DriveInfo reports.
    /// </summary>
    public DriveType tipo_drive { get; set; }
    public int Index { get; set; }
    public bool is_ok { get; set; }
    public string espaco_livre { get; set; }
    public DiskType tipo_disco { get; set; }
    public string rotulo { get; set; }
    /// <summary>
    /// Null until assigned, so readers must check it before looking up a key.
    /// </summary>
    public Dictionary<int, Smart> Attributes { get; set; }

  }
}
