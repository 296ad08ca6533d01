/*
 * Stores and reads removable-media blocking modes as Windows policy values, using one registry key
 * for drives and one for USB, through the injected IWindowsRegistry. The public change and get
 * methods only choose the key. ChangePermissions and GetBlockType hold the mapping between
 * TipoBloqueioMidiaRemovivel and the Deny_Read and Deny_Write values, so what is written and what
 * is read back agree.
 */
using Microsoft.Win32;
using Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.CurrentMachineState
{
    [SupportedOSPlatform("Windows")]
    public class WindowsInterfaceStateBlocker : IInterfaceBlocker, IInterfaceState
    {
        private const string USB_REGKEY = @"Software\Policies\Microsoft\Windows\RemovableStorageDevices\{53f5630d-b6bf-11d0-94f2-00a0c91efb8b}";
        private const string DRIVE_REGKEY = @"Software\Policies\Microsoft\Windows\RemovableStorageDevices\{53f56308-b6bf-11d0-94f2-00a0c91efb8b}";
        private const string BLOCK_WRITEKEY = "Deny_Write";
        private const string BLOCK_READKEY = "Deny_Read";
        /// <summary>
        /// Value written to a deny entry to turn it on, and the only value the reader counts as
        /// blocked.
        /// </summary>
        private const uint BLOCKED = 1;
        private readonly IWindowsRegistry _windowsRegistry;

        public WindowsInterfaceStateBlocker(IWindowsRegistry windowsRegistry)
        {
            ArgumentNullException.ThrowIfNull(windowsRegistry, nameof(windowsRegistry));
            _windowsRegistry = windowsRegistry;
        }

        public void ChangeDrivePermissions(TipoBloqueioMidiaRemovivel tipoBloqueio)
        {
            ChangePermissions(DRIVE_REGKEY, tipoBloqueio);
        }

        public void ChangeUSBPermissions(TipoBloqueioMidiaRemovivel tipoBloqueio)
        {
            ChangePermissions(USB_REGKEY, tipoBloqueio);
        }

        public TipoBloqueioMidiaRemovivel GetDriveBlockingType()
        {
            return GetBlockType(DRIVE_REGKEY);
        }

        public TipoBloqueioMidiaRemovivel GetUSBBlockingType()
        {
            return GetBlockType(USB_REGKEY);
        }

        private void ChangePermissions(string key, TipoBloqueioMidiaRemovivel tipoBloqueio)
        {
            // Deleting the key first clears the entries of the previous mode; Liberado, and any
            // value without a case, leaves the key absent.
            _windowsRegistry.Remove(key);

            switch (tipoBloqueio)
            {
                case TipoBloqueioMidiaRemovivel.BloqueioSomenteLeitura:
                    _windowsRegistry.Write(key, BLOCK_WRITEKEY, BLOCKED, RegistryValueKind.DWord);
                    break;

                case TipoBloqueioMidiaRemovivel.BloqueioTotal:
                    _windowsRegistry.Write(key, BLOCK_READKEY, BLOCKED, RegistryValueKind.DWord);
                    _windowsRegistry.Write(key, BLOCK_WRITEKEY, BLOCKED, RegistryValueKind.DWord);
                    break;
            }
        }

        private TipoBloqueioMidiaRemovivel GetBlockType(string key)
        {
            // Mapping: Deny_Read=1 with Deny_Write=1 gives BloqueioTotal, and Deny_Write=1 alone
            // gives BloqueioSomenteLeitura. Anything else, including Deny_Read=1 with
            // Deny_Write=0, gives Liberado.
            int blockWrite = _windowsRegistry.GetValue<int>(key, BLOCK_WRITEKEY);
            int blockRead = _windowsRegistry.GetValue<int>(key, BLOCK_READKEY);

            // This is checked first because a total block also has Deny_Write set, and would
            // otherwise read as read-only.
            if (blockRead == BLOCKED && blockWrite == BLOCKED)
            {
                return TipoBloqueioMidiaRemovivel.BloqueioTotal;
            }

            if (blockWrite == BLOCKED)
            {
                return TipoBloqueioMidiaRemovivel.BloqueioSomenteLeitura;
            }

            return TipoBloqueioMidiaRemovivel.Liberado;
        }
    }
}
