// Stand-in for the AccountAssistant library (vendor) under the Bosch.* root, which some of the program's
// copies name: the same assistants as AccountAssistant.cs, with that root's own exit actions.
using System;
using System.Collections.Generic;

namespace Bosch.AccountAssistant.Model
{
    public enum ExitActions
    {
        NoAction = 0, SUCCESS, RAWCONNECTION, EditAccount, SelectedAccount, COMMANDDIALCHECKCONNECTION, COMMANDDIALCONNECT,
        OpenExpert, OpenExpertConnectRegistry, NavigateToConnectRegistary, Proceed, OpenSelectedPanel, OpenSelectedPanelFromSearch,
        ContinueRunBackup, RunBackup, FieldConnect, Registration, OpenConnectView, OpenRegistory, ConnectToCloud, ConnectToRemote,
        FirmwareUpgrade, ReportsToolTab,
    }

    public class AccountAssistantResult
    {
        public ExitActions ActionOnExit { get; set; }
        public bool HideIntroPages { get; set; }
        public bool LaunchPortals { get; set; }
        public Guid ConfigurationId { get; set; }
        public Ixdalin.AccountAssistant.Model.CellularPortalMetadata CellularPortalMetadata { get; set; }
        public Ixdalin.AccountAssistant.Model.CloudPortalMetadata CloudPortalMetadata { get; set; }
    }

    public class AccountAssistantOptions : Ixdalin.AccountAssistant.Model.AccountAssistantOptions { }
    public class OAuthApiKeyServiceSetting : Ixdalin.AccountAssistant.Model.OAuthApiKeyServiceSetting { }
}

namespace Bosch.AccountAssistant.MvvmAcctAssistant.Model
{
    public class RpsManagerSettings : Ixdalin.AccountAssistant.MvvmAcctAssistant.Model.RpsManagerSettings
    {
        public RpsManagerSettings(bool ciamEnabled, bool servicePortalOnboarded, bool useDeviceConnectionService, bool allowCBSAuthCloudPanelConnections,
            List<string> errors, Guid rpsIdentifier, string customerId, bool disableCiamLogin)
            : base(ciamEnabled, servicePortalOnboarded, useDeviceConnectionService, allowCBSAuthCloudPanelConnections, errors, rpsIdentifier, customerId, disableCiamLogin) { }
    }
}

namespace Bosch.AccountAssistant.MvvmAcctAssistant.Roots
{
    using Bosch.AccountAssistant.Model;

    public class EditExistingConfigurationAssistant
    {
        private readonly Ixdalin.AccountAssistant.MvvmAcctAssistant.Roots.EditExistingConfigurationAssistant m_oAssistant;

        public EditExistingConfigurationAssistant(Ixdalin.RpsSystemData.Interfaces.RpsRepository rpsRepository,
            Ixdalin.RpsSystemData.Interfaces.Interfaces.IRpsSystemDataRepository rpsSystemDataRepository, string accountGUID, AccountAssistantOptions options)
        {
            m_oAssistant = new Ixdalin.AccountAssistant.MvvmAcctAssistant.Roots.EditExistingConfigurationAssistant(rpsRepository, rpsSystemDataRepository, accountGUID, options);
        }

        public AccountAssistantResult StartAssistant()
        {
            Ixdalin.AccountAssistant.Model.AccountAssistantResult result = m_oAssistant.StartAssistant();
            return new AccountAssistantResult
            {
                ActionOnExit = (ExitActions)(int)result.ActionOnExit,
                HideIntroPages = result.HideIntroPages,
                LaunchPortals = result.LaunchPortals,
                ConfigurationId = result.ConfigurationId,
                CellularPortalMetadata = result.CellularPortalMetadata,
                CloudPortalMetadata = result.CloudPortalMetadata
            };
        }
    }
}

namespace Bosch.AccountAssistant.MvvmConfigAssistant.Model
{
    public class ConfigurationAssistantOptions : Ixdalin.AccountAssistant.MvvmConfigAssistant.Model.ConfigurationAssistantOptions { }
    public class ConfigurationWizardResult : Ixdalin.AccountAssistant.MvvmConfigAssistant.Model.ConfigurationWizardResult { }
}

namespace Bosch.AccountAssistant.MvvmConfigAssistant.Roots
{
    using Bosch.AccountAssistant.MvvmConfigAssistant.Model;

    public class ConfigurationWizard
    {
        public ConfigurationWizardResult StartAssistant(ConfigurationAssistantOptions options, Ixdalin.RpsSystemData.Interfaces.Interfaces.IRpsSystemDataRepository rpsSystemDataRepository)
        {
            return new ConfigurationWizardResult
            {
                OpenWizardOnApplicationStartup = new Ixdalin.AccountAssistant.MvvmConfigAssistant.Roots.ConfigurationWizard()
                    .StartAssistant(options, rpsSystemDataRepository).OpenWizardOnApplicationStartup
            };
        }
    }
}
