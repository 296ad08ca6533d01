namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// The page counts of vm_stat, already multiplied by the page size, so every value is in bytes.
/// </summary>
public class MACVmStat
{
    /// <summary>
    /// Returned when vm_stat could not be read: every value is 0, so no memory counts as used.
    /// </summary>
    public static readonly MACVmStat InvalidMemory = new MACVmStat(0, 0, 0, 0, 0, 0, 0, 0, 0, 0);

    public MACVmStat(ulong wiredDown, ulong active, ulong inactive, ulong speculative, ulong throttled, ulong free,
        ulong occupiedByCompressor, ulong anonymous, ulong purgeable, ulong fileBacked)
    {
        WiredDown = wiredDown;
        Active = active;
        Inactive = inactive;
        Speculative = speculative;
        Throttled = throttled;
        Free = free;
        OccupiedByCompressor = occupiedByCompressor;
        Anonymous = anonymous;
        Purgeable = purgeable;
        FileBacked = fileBacked;
    }

    public ulong WiredDown { get; }
    public ulong Active { get; }
    public ulong Inactive { get; }
    public ulong Speculative { get; }
    public ulong Throttled { get; }
    public ulong Free { get; }
    public ulong OccupiedByCompressor { get; }
    public ulong Anonymous { get; }
    public ulong Purgeable { get; }
    public ulong FileBacked { get; }

    /// <summary>
    /// Memory in use the way Activity Monitor counts it: app memory (anonymous pages that are not
    /// purgeable) plus wired plus compressed. File-backed cache counts as free.
    /// </summary>
    public ulong CalculateUsedMemory()
    {
        var appMemory = Anonymous > Purgeable ? Anonymous - Purgeable : 0;

        return appMemory + WiredDown + OccupiedByCompressor;
    }
}
