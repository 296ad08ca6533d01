/*
 * Gathers host facts for inventory: machine and user identity, addresses and mask, OS details and
 * build, virtualization, firewall and update state, laptop details, agent type and a unique id.
 * Most members are asynchronous and mix ValueTask with Task, while a few are synchronous.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo
{
    public interface ISystemInfo
    {
        string GetComputerName();
        ValueTask<string> GetUserNameAsync();
        ValueTask<string> GetUserEmailAsync();
        ValueTask<string> GetOperatingSystemAsync();
        ValueTask<string> GetInternalIPAsync();
        Task<string> GetExternalIPAsync();
        ValueTask<string> GetDomainAsync();
        /// <summary>
        /// excludeVirtualMachines defaults to false, so a caller must pass true to ask for
        /// virtual-machine addresses to be left out.
        /// </summary>
        IEnumerable<string> GetAllPhysicalAddress(bool excludeVirtualMachines = false);
        Task<string> GetPhysicalAddressAsync();
        ValueTask<bool> IsVirtualMachineAsync();
        /// <summary>
        /// The result is nullable, so callers must handle a missing date.
        /// </summary>
        DateTime? GetInstallationDate();
        string GetSystemArchitecture();
        ValueTask<string> GetNetworkMaskAsync();
        ValueTask<string> GetSystemBuildAsync();
        bool IsFirewallActive();
        ValueTask<bool> IsAutomaticUpdateEnableAsync();
        ValueTask<bool> IsSystemUpdatedAsync();
        ValueTask<bool> IsServerAsync();
        ValueTask<bool> IsLaptopAsync();
        ValueTask<string> GetLaptopModelAsync();
        /// <summary>
        /// Retorna a chave do Windows. O tipo de execução retornado não foi testado e é anterior ao Windows 10. Tentar não usar
        /// </summary>
        /// <returns></returns>
        ValueTask<string> GetOperatingSystemKeyAsync();
        /// <summary>
        /// Synchronous, and returns the TipoAgent enum rather than a string.
        /// </summary>
        TipoAgent GetAgentType();
        ValueTask<string> GetUniqueIdAsync();
    }
}
