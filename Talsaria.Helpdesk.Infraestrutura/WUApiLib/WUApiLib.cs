/*
 * COM interop declarations for the Windows Update Agent API. A caller sets IUpdateSearcher.Online,
 * calls Search with a criteria string and reads ISearchResult.Updates. Each IUpdate exposes a
 * title, a description, flags and a Categories collection, and enumerating that collection yields
 * ICategory objects. The Guid and DispId attributes bind each member to the type library, so they
 * must stay unchanged.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WUApiLib
{
	[Guid("81DDC1B8-9D35-47A6-B471-5B80F519223B")]
	[TypeIdentifier]
	[DefaultMember("Name")]
	[ComImport]
	public interface ICategory
	{
		/// <summary>
		/// DispId 0 is the COM default value member, which matches the DefaultMember attribute on
		/// this interface; Title below follows the same rule.
		/// </summary>
		[DispId(0)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610743815)]
		string Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743815)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}

	[DefaultMember("Item")]
	[Guid("3A56BFB8-576C-43F7-9335-FE4838FD7E37")]
	[TypeIdentifier]
	[ComImport]
	public interface ICategoryCollection : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard new-enum member, and the custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator so foreach works.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		new IEnumerator GetEnumerator();
	}

	[Guid("D40CFF62-E08C-4498-941A-01E25F0FD33C")]
	[TypeIdentifier]
	[ComImport]
	public interface ISearchResult
	{
		[DispId(1610743811)]
		UpdateCollection Updates
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743811)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

	[DefaultMember("Title")]
	[Guid("6A92B07A-D821-4682-B423-5C805022CC4D")]
	[TypeIdentifier]
	[ComImport]
	public interface IUpdate
	{
		[DispId(0)]
		string Title
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610743809)]
		bool AutoSelectOnWebSites
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743809)]
			get;
		}

		/// <summary>
		/// Enumerating this yields object items that must be cast to ICategory.
		/// </summary>
		[DispId(1610743812)]
		ICategoryCollection Categories
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743812)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(1610743816)]
		string Description
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743816)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610743817)]
		bool EulaAccepted
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743817)]
			get;
		}

		/// <summary>
		/// Together with AcceptEula and Online, this setter is one of the few members here that
		/// writes state back through COM.
		/// </summary>
		[DispId(1610743825)]
		bool IsHidden
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743825)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743825)]
			[param: In]
			set;
		}

		/// <summary>
		/// Returns the UpdateType enum declared at the end of this namespace.
		/// </summary>
		[DispId(1610743843)]
		UpdateType Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743843)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743847)]
		void AcceptEula();
	}

	[Guid("8F45ABF1-F9AE-4B95-A933-F0F66E5056EA")]
	[TypeIdentifier]
	[ComImport]
	public interface IUpdateSearcher
	{
		/// <summary>
		/// The criteria string is marshaled as a BSTR, and a failing HRESULT from the call surfaces
		/// as a COMException.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743820)]
		ISearchResult Search([In][MarshalAs(UnmanagedType.BStr)] string criteria);

		[DispId(1610743821)]
		bool Online
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743821)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610743821)]
			[param: In]
			set;
		}
	}

	/// <summary>
	/// The scope and name given to TypeIdentifier let this local enum stand for the type library's
	/// UpdateType, so the values 1 and 2 must stay as declared.
	/// </summary>
	[TypeIdentifier("b596cc9f-56e5-419e-a622-e01bb457431e", "WUApiLib.UpdateType")]
	public enum UpdateType
	{
		utSoftware = 1,
		utDriver = 2
	}
}
