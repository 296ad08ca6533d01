/*
 * Declares the COM interop interfaces that Program uses to search for updates:
 * IUpdateSearcher.Search takes a criteria string and returns an ISearchResult, whose Updates
 * collection gives the count. Each Guid attribute binds an interface to its COM type, and each
 * DispId identifies a member for dispatch calls.
 */
namespace WUApiLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;


    // *********************************************************************//
    // Interface: ISearchResult
    // GUID:      {D40CFF62-E08C-4498-941A-01E25F0FD33C}
    // *********************************************************************//
    [CompilerGenerated]
    [ComImport()]
    [Guid("D40CFF62-E08C-4498-941A-01E25F0FD33C")]
    public interface ISearchResult {

        /// <summary>
        /// Returned as a COM interface pointer; Program reads only its Count.
        /// </summary>
        [DispId(1610743811)]
        UpdateCollection Updates { [MethodImpl(MethodImplOptions.InternalCall), 
            DispId(1610743811)]
            [return: MarshalAs(UnmanagedType.Interface)]
        get; }
    }

    // *********************************************************************//
    // Interface: IUpdateSearcher
    // GUID:      {8F45ABF1-F9AE-4B95-A933-F0F66E5056EA}
    // *********************************************************************//
    [CompilerGenerated]
    [ComImport()]
    [Guid("8F45ABF1-F9AE-4B95-A933-F0F66E5056EA")]
    public interface IUpdateSearcher {
        /// <summary>
        /// The criteria string is marshalled as a BSTR, and the result comes back as a COM
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743820)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISearchResult Search([In][MarshalAs(UnmanagedType.BStr)] string criteria);

        /// <summary>
        /// The getter and setter share one DispId because they are the same dispatch property.
        /// </summary>
        [DispId(1610743821)]
        bool Online { [MethodImpl(MethodImplOptions.InternalCall), 
            DispId(1610743821)]
        get; [MethodImpl(MethodImplOptions.InternalCall), 
              DispId(1610743821)]
        [param: In]
        set; }
    }
}
