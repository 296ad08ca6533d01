/*
 * Mirrors the Win32 SERVICE_FAILURE_ACTIONS layout, so the field order must be kept; CharSet.Auto
 * marshals the strings as Unicode.
 */
using System;
using System.Runtime.InteropServices;

namespace Talsaria.Helpdesk.Infraestrutura
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct SERVICE_FAILURE_ACTIONS
    {
        public int dwResetPeriod;
        public string lpRebootMsg;
        public string lpCommand;
        public int cActions;
        /// <summary>
        /// Points to cActions consecutive SC_ACTION entries in unmanaged memory.
        /// </summary>
        public IntPtr lpsaActions;
    }
}
