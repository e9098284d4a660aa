using Microsoft.Win32;
using RAMV.GlobalSettings;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The communication settings of the configuration dialog: panel-connection timeouts (in
	/// seconds, the inactivity one in minutes), automatic incremental save, retries when the modem
	/// is busy and the number of unattended connections at a time. They are values under the
	/// program's registry key (CGlobalSettings.RegistryFolderPath), each named as its property; a
	/// value that is not there gives the dialog's own default.
	/// </summary>
	public class CCommunicationSettings
	{
		/// <summary>The operator who changes the settings.</summary>
		public string LoggedUser;

		public int InactivityDisconnectTimeout;
		public int EventWarningTimeout;
		/// <summary>0 switches the disconnect on inactivity off.</summary>
		public int InactivityTimeout;
		/// <summary>The inactivity timeout the dialog offers while it is switched off.</summary>
		public int InactivityTimeoutDefault;
		/// <summary>Any value but 0 switches it on.</summary>
		public int AutoIncrementalSave;
		/// <summary>0 switches the retries off.</summary>
		public int NumOfRetryForBusy;
		/// <summary>The retry count the dialog offers while retries are off.</summary>
		public int NumOfRetryForBusyUI;
		public int ActionLocks;

		public CCommunicationSettings()
		{
			using (RegistryKey oKey = Registry.LocalMachine.OpenSubKey(CGlobalSettings.RegistryFolderPath, false))
			{
				InactivityDisconnectTimeout = Read(oKey, "InactivityDisconnectTimeout", 5);
				EventWarningTimeout = Read(oKey, "EventWarningTimeout", 5);
				InactivityTimeout = Read(oKey, "InactivityTimeout", 0);
				InactivityTimeoutDefault = Read(oKey, "InactivityTimeoutDefault", 1);
				AutoIncrementalSave = Read(oKey, "AutoIncrementalSave", 0);
				NumOfRetryForBusy = Read(oKey, "NumOfRetryForBusy", 1);
				NumOfRetryForBusyUI = Read(oKey, "NumOfRetryForBusyUI", 1);
				ActionLocks = Read(oKey, "ActionLocks", 1);
			}
		}

		private static int Read(RegistryKey oKey, string sName, int iDefault)
		{
			object oValue = oKey == null ? null : oKey.GetValue(sName);
			int iValue;
			return oValue != null && int.TryParse(oValue.ToString(), out iValue) ? iValue : iDefault;
		}

		/// <summary>Writes all the settings.</summary>
		public void Update()
		{
			using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(CGlobalSettings.RegistryFolderPath))
			{
				oKey.SetValue("InactivityDisconnectTimeout", InactivityDisconnectTimeout);
				oKey.SetValue("EventWarningTimeout", EventWarningTimeout);
				oKey.SetValue("InactivityTimeout", InactivityTimeout);
				oKey.SetValue("InactivityTimeoutDefault", InactivityTimeoutDefault);
				oKey.SetValue("AutoIncrementalSave", AutoIncrementalSave);
				oKey.SetValue("NumOfRetryForBusy", NumOfRetryForBusy);
				oKey.SetValue("NumOfRetryForBusyUI", NumOfRetryForBusyUI);
				oKey.SetValue("ActionLocks", ActionLocks);
			}
		}
	}
}
