/*
 * Holds process-wide state about the Account Assistant, namely its exit action, whether it is open
 * and an optional configuration ID, and writes a NavigateToConnect flag to the registry.
 */
using System;
using Microsoft.Win32;
using Bosch.AccountAssistant.Model;
using RAMV.GlobalSettings;
namespace RAMV
{
    public static class Globals
    {
        public static ExitActions ActionOnAccountAssistantExit;
        public static bool IsAccountAssistantOpen;
        public static Guid? AccountAssistantConfigurationId;
        public static void SetNavigateToConnectRegistory(bool value)
        {
            try
            {
                // Opens the key with write access under the local machine hive; a missing key
                // skips the write, and any failure, such as denied access, is ignored.
                var rKey = Registry.LocalMachine.OpenSubKey(RegistryConstants.PARENT_KEY, true);
                if (rKey != null)
                    rKey.SetValue("NavigateToConnect", value);
            }
            catch (Exception)
            {
            }
        }
    }
}
