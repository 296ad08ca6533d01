namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    /// <summary>
    /// Queries lsblk for a disk's details.
    /// </summary>
    public interface ILsblkParser
    {
        /// <returns>Tipo da interface do disco no sistema linux</returns>
        string GetDiskInterfaceType(string disk);
        string GetPartitionUUID(string disk);
        string GetVendor(string disk);
        /// <returns>Modelo do disco</returns>
        string GetModel(string disk);
        /// <returns>Numero serial do disco</returns>
        string GetSerial(string disk);
        /// <returns>Retorna se o disco eh SSD</returns>
        bool IsSSD(string disk);
    }
}
