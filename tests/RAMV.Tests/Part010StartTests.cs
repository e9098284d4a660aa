using System;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RAMV.Tests
{
    // The start (CMain.Main) as an installation with an online-service key has it (Part011Fixture: the database, the
    // online-services stand-in, which is also the dealer's proxy, and the settings pointing at them): before the
    // cloud calls of part 010 may send the dealer's e-mail and password, the start takes the app settings.
    [Collection("Part011")]
    public class Part010StartTests : IClassFixture<Part011Fixture>
    {
        readonly Part011Fixture m_fx;

        public Part010StartTests(Part011Fixture fx)
        {
            m_fx = fx;
        }

        // The start pairs the key, asks for the installation's app settings with its agent text in the IxdalinAgent
        // header, and keeps the answer's AllowCBSAuthCloudPanelConnections (the fixture's row holds 0).
        [Fact]
        public void TheStartSendsItsAgentTextForTheAppSettings()
        {
            MainWindowStartTests.Run(oForm =>
            {
                if (MainWindowStartTests.SignIn(oForm, "Admin"))
                    return true;
                if (!(oForm is CCruxDialog) || !MainWindowStartTests.SignedIn(oForm))
                    return false;
                oForm.Close();
                return true;
            });
            JToken oInstallation = m_fx.Services.Data["installations"].Single(i => (string)i["rpsGuid"] == Part011Fixture.RpsGuid);
            Assert.Contains("BOSCH_AGENT_GUID:\t" + Part011Fixture.RpsGuid + ";", (string)oInstallation["agent"]);
            Assert.True(Convert.ToBoolean(m_fx.Sql("SELECT AllowCBSAuthCloudPanelConnections FROM RPSManager")));
        }
    }
}
