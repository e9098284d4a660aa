using System.Collections;
using System.IO;
using System.Xml.Linq;
using RAMV.DataStorage;
using RAMV.GlobalSettings;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The VPN connections, as the VPN service keeps them in its configuration file (RPSSettings.xml
	/// in the program's settings folder, one VPN element each).
	/// </summary>
	public class CVPNSettings
	{
		private static CVPNSettings sm_oInstance;

		/// <summary>The CVPNData of each connection.</summary>
		public ArrayList m_oVPNSetting = new ArrayList();

		private CVPNSettings()
		{
			string sPath = Path.Combine(CGlobalSettings.GetFolderValue(FolderType.SYSTEM_ARGH), "RPSSettings.xml");
			if (!File.Exists(sPath))
				return;
			foreach (XElement oEntry in XElement.Load(sPath).Elements("VPN"))
			{
				CVPNData oData = CVPNData.Create();
				oData.VPNID = (string)oEntry.Attribute("VPNID") ?? string.Empty;
				oData.VPNConnectionName = (string)oEntry.Attribute("VPNConnectionName") ?? string.Empty;
				oData.VPNServerName = (string)oEntry.Attribute("VPNServerName") ?? string.Empty;
				oData.VPNUserName = (string)oEntry.Attribute("VPNUserName") ?? string.Empty;
				oData.VPNPassword = (string)oEntry.Attribute("VPNPassword") ?? string.Empty;
				oData.Dirty = false;
				m_oVPNSetting.Add(oData);
			}
		}

		public static CVPNSettings GetInstance()
		{
			if (sm_oInstance == null)
				sm_oInstance = new CVPNSettings();
			return sm_oInstance;
		}

		public int Count
		{
			get { return m_oVPNSetting.Count; }
		}

		/// <summary>The connection at the position, 0 to Count - 1.</summary>
		public CVPNData Items(short nIndex)
		{
			return (CVPNData)m_oVPNSetting[nIndex];
		}
	}
}
