namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    /// <summary>
    /// Reads a disk's filesystem and label from blkid output.
    /// </summary>
    public interface IBlkIdParser
    {
        /// <returns>fat, ext4, ntfs, etc</returns>
        string GetDiskFormat(string disk);
        /// <returns>Disco da unidade</returns>
        string GetDiskLabel(string disk);
    }
}
