using Microsoft.Win32;
using RAMV.GlobalSettings;

namespace RAMV
{
	/// <summary>
	/// The program's sign-in options: whether the cloud sign-in asks for the second factor (the Prompt2Factor value
	/// under the program's registry key, 1 or True; absent, it does not).
	/// </summary>
	public class CRamvController
	{
		private static CRamvController sm_oInstance;

		private CRamvController()
		{
		}

		public static CRamvController GetInstance()
		{
			if (sm_oInstance == null)
				sm_oInstance = new CRamvController();
			return sm_oInstance;
		}

		public bool Prompt2Factor
		{
			get
			{
				using (RegistryKey oKey = Registry.LocalMachine.OpenSubKey(CGlobalSettings.REGISTRY_ROOT, false))
				{
					string sValue = oKey == null ? null : System.Convert.ToString(oKey.GetValue("Prompt2Factor"));
					return sValue == "1" || string.Equals(sValue, bool.TrueString, System.StringComparison.OrdinalIgnoreCase);
				}
			}
		}
	}
}
