using System;
using System.IO;

namespace RAMV.GlobalSettings
{
	/// <summary>
	/// An INI file of the installation ("[section]" lines, then "key=value" lines). A name without a folder is
	/// taken from the program's folder.
	/// </summary>
	public class CIni
	{
		private readonly string m_sPath;

		public CIni(string sFileName)
		{
			m_sPath = Path.Combine(CGlobalSettings.GetFolderValue(FolderType.AppFolder), sFileName);
		}

		/// <summary>
		/// The key's value in the section (names compared without case), else an empty string.
		/// </summary>
		public string IniReadValue(string sSection, string sKey)
		{
			if (!File.Exists(m_sPath))
				return string.Empty;
			bool bInside = false;
			foreach (string sRawLine in File.ReadAllLines(m_sPath))
			{
				string sLine = sRawLine.Trim();
				if (sLine.StartsWith("[") && sLine.EndsWith("]"))
				{
					bInside = string.Equals(sLine.Substring(1, sLine.Length - 2).Trim(), sSection, StringComparison.OrdinalIgnoreCase);
				}
				else if (bInside && sLine.IndexOf('=') > 0
					&& string.Equals(sLine.Substring(0, sLine.IndexOf('=')).Trim(), sKey, StringComparison.OrdinalIgnoreCase))
				{
					return sLine.Substring(sLine.IndexOf('=') + 1).Trim();
				}
			}
			return string.Empty;
		}
	}
}
