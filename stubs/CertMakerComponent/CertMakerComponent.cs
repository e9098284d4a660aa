// Stand-in for the CertMakerComponent library (vendor): the remote-access profile builder and its wizard
// window, under the Ixdalin.* root and, for the program's copies that name it, the Bosch.* root. The builder
// keeps the database and folder it is given; the wizard is a plain window showing the panel and the profile
// asked for, with the help pages the program hands in on its Help button. It makes no certificate.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ixdalin.CertMakerComponent.Api.Enumerations
{
    public enum PanelSystems { None = 0, Standard = 1 }
    public enum Mode2ConnectionUsers { Static = 0, SdkUsers = 1 }
}

namespace Ixdalin.CertMakerComponent.Api
{
    using Ixdalin.CertMakerComponent.Api.Enumerations;

    public class Builder
    {
        public Builder(PanelSystems panelSystems, string connectionString, string folder)
        {
        }
    }
}

namespace Ixdalin.CertMakerComponent.CustomControl.Help
{
    /// <summary>The help pages of the wizard's pages, as the program shows them.</summary>
    public class RapContextHelp
    {
        public Action ProfileTypeSelectionPageHelp { get; set; }
        public Action RscConnectionTypePageHelp { get; set; }
        public Action RscRemoteAccessPageHelp { get; set; }
        public Action RscActiveDateRangePageHelp { get; set; }
        public Action RscProfileSummaryPageHelp { get; set; }
        public Action SdkConnectionTypePageHelp { get; set; }
        public Action SdkActiveDateRangePageHelp { get; set; }
        public Action SdkProfileSummaryPageHelp { get; set; }
    }
}

namespace Ixdalin.CertMakerComponent.CustomControl.Model
{
    public class RpsManagerSettings : Ixdalin.AccountAssistant.MvvmAcctAssistant.Model.RpsManagerSettings
    {
        public RpsManagerSettings(bool ciamEnabled, bool servicePortalOnboarded, bool useDeviceConnectionService, bool allowCBSAuthCloudPanelConnections,
            List<string> errors, Guid rpsIdentifier, string customerId, bool disableCiamLogin)
            : base(ciamEnabled, servicePortalOnboarded, useDeviceConnectionService, allowCBSAuthCloudPanelConnections, errors, rpsIdentifier, customerId, disableCiamLogin) { }
    }
}

namespace Ixdalin.CertMakerComponent.CustomControl
{
    using Ixdalin.CertMakerComponent.Api;
    using Ixdalin.CertMakerComponent.Api.Enumerations;
    using Ixdalin.CertMakerComponent.CustomControl.Help;
    using Ixdalin.CertMakerComponent.CustomControl.Model;

    public class WizardWindow : Form
    {
        public WizardWindow(Builder builder, Guid panelGUID, string certificateType, Mode2ConnectionUsers users,
            Ixdalin.AccountAssistant.MvvmAcctAssistant.Model.RpsManagerSettings settings, RapContextHelp help)
        {
            Text = certificateType + " profile";
            Width = 480; Height = 200; StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel view = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            view.Controls.Add(new Label { AutoSize = true, Text = "Panel: " + panelGUID });
            view.Controls.Add(new Label { AutoSize = true, Text = "Profile: " + certificateType + " (" + users + ")" });
            Button helpButton = new Button { Name = "btnHelp", Text = "Help", AutoSize = true };
            helpButton.Click += (o, e) => { if (help != null && help.ProfileTypeSelectionPageHelp != null) help.ProfileTypeSelectionPageHelp(); };
            Button close = new Button { Name = "btnClose", Text = "Close", DialogResult = DialogResult.Cancel };
            view.Controls.Add(helpButton);
            view.Controls.Add(close);
            Controls.Add(view);
            CancelButton = close;
        }
    }
}

namespace Bosch.CertMakerComponent.Api.Enumerations
{
    public enum PanelSystems { None = 0, Standard = 1 }
    public enum Mode2ConnectionUsers { Static = 0, SdkUsers = 1 }
}

namespace Bosch.CertMakerComponent.Api
{
    public class Builder : Ixdalin.CertMakerComponent.Api.Builder
    {
        public Builder(Enumerations.PanelSystems panelSystems, string connectionString, string folder)
            : base((Ixdalin.CertMakerComponent.Api.Enumerations.PanelSystems)(int)panelSystems, connectionString, folder) { }
    }
}

namespace Bosch.CertMakerComponent.CustomControl.Help
{
    public class RapContextHelp : Ixdalin.CertMakerComponent.CustomControl.Help.RapContextHelp { }
}

namespace Bosch.CertMakerComponent.CustomControl.Model
{
    public class RpsManagerSettings : Ixdalin.CertMakerComponent.CustomControl.Model.RpsManagerSettings
    {
        public RpsManagerSettings(bool ciamEnabled, bool servicePortalOnboarded, bool useDeviceConnectionService, bool allowCBSAuthCloudPanelConnections,
            List<string> errors, Guid rpsIdentifier, string customerId, bool disableCiamLogin)
            : base(ciamEnabled, servicePortalOnboarded, useDeviceConnectionService, allowCBSAuthCloudPanelConnections, errors, rpsIdentifier, customerId, disableCiamLogin) { }
    }
}

namespace Bosch.CertMakerComponent.CustomControl
{
    public class WizardWindow : Ixdalin.CertMakerComponent.CustomControl.WizardWindow
    {
        public WizardWindow(Ixdalin.CertMakerComponent.Api.Builder builder, Guid panelGUID, string certificateType, Api.Enumerations.Mode2ConnectionUsers users,
            Ixdalin.AccountAssistant.MvvmAcctAssistant.Model.RpsManagerSettings settings, Ixdalin.CertMakerComponent.CustomControl.Help.RapContextHelp help)
            : base(builder, panelGUID, certificateType, (Ixdalin.CertMakerComponent.Api.Enumerations.Mode2ConnectionUsers)(int)users, settings, help) { }
    }
}
