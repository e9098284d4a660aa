// Stand-in for the AccountAssistant library (vendor): the account assistant the program opens for an account
// (EditExistingConfigurationAssistant) and the configuration assistant (ConfigurationWizard), under the
// Ixdalin.* root (Bosch.cs beside this file gives the same under Bosch.*). Each is a plain window: it shows
// what it was given and one choice the program reads back (hide the intro pages next time; open the
// assistant on start-up); it ends with no further action and opens no portal.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ixdalin.AccountAssistant.Model
{
    public enum ExitActions
    {
        NoAction = 0, SUCCESS, RAWCONNECTION, EditAccount, SelectedAccount, COMMANDDIALCHECKCONNECTION, COMMANDDIALCONNECT,
        OpenExpert, OpenExpertConnectRegistry, NavigateToConnectRegistary, Proceed, OpenSelectedPanel, OpenSelectedPanelFromSearch,
        ContinueRunBackup, RunBackup, FieldConnect, Registration, OpenConnectView, OpenRegistory, ConnectToCloud, ConnectToRemote,
        FirmwareUpgrade, ReportsToolTab,
    }

    public class CellularPortalMetadata { public string DeviceId { get; set; } }
    public class CloudPortalMetadata { public string CloudId { get; set; } }

    public class AccountAssistantResult
    {
        public ExitActions ActionOnExit { get; set; }
        public bool HideIntroPages { get; set; }
        public bool LaunchPortals { get; set; }
        public Guid ConfigurationId { get; set; }
        public CellularPortalMetadata CellularPortalMetadata { get; set; } = new CellularPortalMetadata();
        public CloudPortalMetadata CloudPortalMetadata { get; set; } = new CloudPortalMetadata();
    }

    public class OAuthApiKeyServiceSetting
    {
        public string AadName { get; set; }
        public Uri BaseUri { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string ServiceIdentifier { get; set; }
    }

    public class AccountAssistantOptions
    {
        public bool HideIntroPages { get; set; }
        public RpsConfigurationServices.OAuthInfo OAuthInfo { get; set; }
        public MvvmAcctAssistant.Model.RpsManagerSettings RpsManagerSettings { get; set; }
        public Dictionary<string, OAuthApiKeyServiceSetting> OAuthApiKeyServiceSettings { get; } = new Dictionary<string, OAuthApiKeyServiceSetting>();
        public Uri AzureActiveDirectoryUri { get; set; }
        public string Tenant { get; set; }
    }

    /// <summary>The plain window both assistants show: a text, one check box and OK.</summary>
    public static class AssistantWindow
    {
        public static bool Show(string title, string text, string choice, bool chosen)
        {
            using (Form window = new Form { Text = title, Width = 480, Height = 220, StartPosition = FormStartPosition.CenterScreen })
            {
                FlowLayoutPanel view = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
                CheckBox box = new CheckBox { Name = "chkChoice", Text = choice, Checked = chosen, AutoSize = true };
                Button ok = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
                view.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new System.Drawing.Size(440, 0) });
                view.Controls.Add(box);
                view.Controls.Add(ok);
                window.Controls.Add(view);
                window.AcceptButton = ok;
                window.ShowDialog();
                return box.Checked;
            }
        }
    }
}

namespace Ixdalin.AccountAssistant.MvvmAcctAssistant.Model
{
    /// <summary>The program's manager settings handed to the assistant.</summary>
    public class RpsManagerSettings
    {
        public RpsManagerSettings(bool ciamEnabled, bool servicePortalOnboarded, bool useDeviceConnectionService, bool allowCBSAuthCloudPanelConnections,
            List<string> errors, Guid rpsIdentifier, string customerId, bool disableCiamLogin)
        {
        }
    }
}

namespace Ixdalin.AccountAssistant.MvvmAcctAssistant.Roots
{
    using Ixdalin.AccountAssistant.Model;
    using Ixdalin.RpsSystemData.Interfaces;
    using Ixdalin.RpsSystemData.Interfaces.Interfaces;

    public class EditExistingConfigurationAssistant
    {
        private readonly string m_sAccountGUID;
        private readonly AccountAssistantOptions m_oOptions;

        public EditExistingConfigurationAssistant(RpsRepository rpsRepository, IRpsSystemDataRepository rpsSystemDataRepository, string accountGUID, AccountAssistantOptions options)
        {
            m_sAccountGUID = accountGUID;
            m_oOptions = options;
        }

        public AccountAssistantResult StartAssistant()
        {
            bool hide = AssistantWindow.Show("Account assistant", "Account " + m_sAccountGUID, "Hide the introduction pages", m_oOptions.HideIntroPages);
            Guid id;
            return new AccountAssistantResult
            {
                ActionOnExit = ExitActions.NoAction,
                HideIntroPages = hide,
                ConfigurationId = Guid.TryParse(m_sAccountGUID, out id) ? id : Guid.Empty
            };
        }
    }
}

namespace Ixdalin.AccountAssistant.MvvmConfigAssistant.Model
{
    public class ConfigurationAssistantOptions
    {
        public bool ShowOnStartup { get; set; }
        public RpsConfigurationServices.OAuthInfo OAuthInfo { get; set; }
        public MvvmAcctAssistant.Model.RpsManagerSettings RpsManagerSettings { get; set; }
    }

    public class ConfigurationWizardResult
    {
        public bool OpenWizardOnApplicationStartup { get; set; }
    }
}

namespace Ixdalin.AccountAssistant.MvvmConfigAssistant.Roots
{
    using Ixdalin.AccountAssistant.MvvmConfigAssistant.Model;
    using Ixdalin.RpsSystemData.Interfaces.Interfaces;

    public class ConfigurationWizard
    {
        public ConfigurationWizardResult StartAssistant(ConfigurationAssistantOptions options, IRpsSystemDataRepository rpsSystemDataRepository)
        {
            return new ConfigurationWizardResult
            {
                OpenWizardOnApplicationStartup = Ixdalin.AccountAssistant.Model.AssistantWindow.Show("Configuration assistant",
                    "System configuration", "Open this assistant on start-up", options.ShowOnStartup)
            };
        }
    }
}
