/*
 * COM interop declarations for the Windows Firewall manager: INetFwMgr.LocalPolicy leads to
 * INetFwPolicy.CurrentProfile, whose FirewallEnabled property can be read or set. The Guid and
 * DispId attributes bind each member to the COM interface and must stay unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace NetFwTypeLib
{
    [ComImport]
    [Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2")]
    [TypeIdentifier]
    public interface INetFwMgr
    {
        [DispId(1)]
        INetFwPolicy LocalPolicy { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return:MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport]
    [Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC")]
    [TypeIdentifier]
    public interface INetFwPolicy
    {
        [DispId(1)]
        INetFwProfile CurrentProfile { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return:MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport]
    [Guid("174A0DDA-E9F9-449D-993B-21AB667CA456")]
    [TypeIdentifier]
    public interface INetFwProfile
    {
        /// <summary>
        /// Placeholder that reserves one vtable slot, so that the FirewallEnabled accessors fall at
        /// the slots the COM interface expects; do not call or remove it.
        /// </summary>
        void _VtblGap1_1();

        [DispId(2)]
        bool FirewallEnabled { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In] set; }
    }
}
