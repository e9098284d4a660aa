/*
 * Declares a COM interface, identified by its Guid. Its one Locate call takes a panel type, panel
 * GUID, search text, edit level, match mode, length and an optional operator GUID, all by
 * reference, and returns a bool.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PegLocate
{
	[Guid("9DC37C70-1F40-44E0-AF3B-F5FA64681CAF")]
	[TypeIdentifier]
	[ComImport]
	public interface _clsLocate
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809344)]
		bool Locate([In][Out] ref short lPanelTypeID, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string sPanelGUID, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string sToFind, [In][Out] ref short iEditLevel, [In][Out] ref short iMatchIf, [In][Out] ref short iLocateWhatLen, [In][Out][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] ref string operatorGuid);
	}
}
