/*
 * Declares the general hardware query surface: CPU temperature, name, usage and cores, RAM totals
 * and usage, memory slots, BIOS serial, system disk, storage, peripherals, and top consumers by
 * memory or CPU. Most reads return ValueTask, while the RAM totals and system disk are
 * synchronous.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Hardware;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware
{
    public interface IDeviceInfo
    {
        ValueTask<double> GetCelsiusTemperatureAsync();
        ValueTask<string> GetProcessorNameAsync();
        ulong GetRAMTotal();
        ulong GetRAMAvailable();
        ValueTask<int> GetTotalMemorySlotsAsync();
        ValueTask<double> GetRAMUsagePercentAsync();
        ValueTask<double> GetCpuUsagePercentAsync();
        ValueTask<uint> GetCpuCoresAsync();
        ValueTask<string> GetBIOSSerialNumberAsync();
        string GetSystemDisk();
        ValueTask<SystemStorage> GetStorageInfoAsync();
        /// <summary>
        /// Both top-consumer queries take an optional limit that defaults to 10; the memory query
        /// returns ValueTask and the CPU query returns Task.
        /// </summary>
        ValueTask<IEnumerable<ProgramaConsumo>> GetSoftwaresHighMemoryAsync(int limit = 10);
        Task<IEnumerable<ProgramaConsumo>> GetSoftwaresHighCPUAsync(int limit = 10);
        ValueTask<IEnumerable<PerifericoDispositivoModel>> GetPeripheralsAsync();
        ValueTask<IEnumerable<DispositivoMemoria>> GetMemorySlotsAsync();
        ValueTask<uint> GetCpuUsageDivisionFactorAsync();
    }
}
