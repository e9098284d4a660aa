using System.Collections;
using System.IO;
using System.Xml.Linq;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RPSCellular;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The VPN connections: the entries of the VPN configuration file (RPSSettings.xml in the
	/// program's system folder, kept through RPSCellular.VPNService, as the archive's restore
	/// writes it). New and edited entries reach the file with UpdateData; a deletion at once.
	/// </summary>
	public class CVPNSettings
	{
		private const string VPN_CONFIG_FILE = "RPSSettings.xml";

		private static CVPNSettings sm_oInstance;

		/// <summary>The entries (CVPNData), in the file's order.</summary>
		public ArrayList m_oVPNSetting = new ArrayList();

		/// <summary>The operator who changes the settings.</summary>
		public string LoggedUser;

		private CVPNSettings()
		{
			string sPath = ConfigPath();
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

		private static string ConfigPath()
		{
			return Path.Combine(CGlobalSettings.GetFolderValue(FolderType.SYSTEM_ARGH), VPN_CONFIG_FILE);
		}

		private static VPNService Service()
		{
			VPNService oService = new VPNService();
			oService.ConfigPath = ConfigPath();
			return oService;
		}

		public int Count
		{
			get { return m_oVPNSetting.Count; }
		}

		public CVPNData Items(short iIndex)
		{
			return (CVPNData)m_oVPNSetting[iIndex];
		}

		/// <summary>The entry with this ID, else null.</summary>
		public CVPNData GetVPNData(string sVPNID)
		{
			foreach (CVPNData oData in m_oVPNSetting)
			{
				if (oData.VPNID == sVPNID)
					return oData;
			}
			return null;
		}

		/// <summary>A new entry; it reaches the file with UpdateData.</summary>
		public void AddData(CVPNData oData)
		{
			oData.OType = CVPNData.OperationType.Add;
			m_oVPNSetting.Add(oData);
		}

		/// <summary>Removes the entry from the settings and from the file.</summary>
		public void DeleteVPNData(string sVPNID)
		{
			CVPNData oData = GetVPNData(sVPNID);
			if (oData != null)
				m_oVPNSetting.Remove(oData);
			Service().DeleteVPNData(sVPNID);
		}

		/// <summary>Writes the new and the changed entries to the file.</summary>
		public void UpdateData()
		{
			VPNService oService = Service();
			Directory.CreateDirectory(Path.GetDirectoryName(oService.ConfigPath));
			foreach (CVPNData oData in m_oVPNSetting)
			{
				if (oData.OType != CVPNData.OperationType.Add && !oData.Dirty)
					continue;
				oService.DeleteVPNData(oData.VPNID);
				oData.OType = CVPNData.OperationType.Default;
				oData.Dirty = false;
				oService.CreateVPNData(oData);
			}
		}
	}
}
