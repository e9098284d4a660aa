using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RAMV;

namespace ViperTLB
{
	/// <summary>
	/// Bound by Guid as an embedded interop type, so members and DispIds must match the registered
	/// interface.
	/// </summary>
	[Guid("2DA3B2E6-6A90-453E-A523-1DB9385E5FB4")]
	[TypeIdentifier]
	[ComImport]
	public interface _IMainInterface
	{
		/// <summary>
		/// Features is passed as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809344)]
		int DisplayPanelAccount([In][MarshalAs(UnmanagedType.Interface)] ICallBack oCallBack, [In][MarshalAs(UnmanagedType.BStr)] string sPanelGUID, [In] short OperatorLevel, [In][MarshalAs(UnmanagedType.BStr)] string OperatorGUID, [In][MarshalAs(UnmanagedType.Struct)] object Features);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809345)]
		int Terminate();

		/// <summary>
		/// Converts a RAM II panel of the given DSF file into the account's data file (named by
		/// sPifFile, laid out by sPifDefinition); gives back its description and account data.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809346)]
		int ImportRAMII([In][Out][MarshalAs(UnmanagedType.BStr)] ref string sFileName, [In] int iPanelType, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string sPifFile, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string sPifDefinition, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string sDescription, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string sAccountData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809347)]
		bool ReleasePanel([In] short iOperatorId, [In] bool bSave);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809348)]
		bool IsInstanceRunning();
	}
}
