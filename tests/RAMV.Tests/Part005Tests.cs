/*
 * Storage-layer data objects are loaded from DataRows and built into them without a database: an
 * operator row with an encrypted password, an account row with the account query's columns, and
 * cellular and cloud rows built and then loaded back. The reporting destination's checks show a
 * warning box when a value is bad. Check runs such a check while a WinForms timer closes each
 * modal form and counts them. Every table has object-typed columns, so a test can set ints, bools
 * and strings directly, and any column it leaves unset stays DBNull.
 */
using System;
using System.Data;
using System.Windows.Forms;
using RAMV.DataStorage;
using RAMV.Encryption;
using Xunit;

namespace RAMV.Tests
{
    /// <summary>
    /// There is no fixture or database here; each test builds its own rows and objects.
    /// </summary>
    public class Part005Tests
    {
        /// <summary>
        /// Runs a check that may show a warning box, answering any box it shows, and reports how
        /// many it showed.
        /// </summary>
        private static bool Check(Func<bool> fCheck, out int iBoxes)
        {
            // The tick handler changes this captured count. A WinForms timer ticks only while this
            // thread pumps messages, such as inside a modal box's loop. A check that shows no box
            // returns before any tick, so the count stays 0.
            int iShown = 0;
            using (Timer oTimer = new Timer { Interval = 50 })
            {
                oTimer.Tick += (s, e) =>
                {
                    foreach (Form oForm in Application.OpenForms)
                    {
                        // Closing a form changes Application.OpenForms while the loop walks it, so
                        // the loop stops after closing one; a second box waits for the next tick.
                        if (oForm.Modal) { iShown++; oForm.Close(); break; }
                    }
                };
                oTimer.Start();
                bool bResult = fCheck();
                // The count is read only after fCheck has returned, so it includes every box
                // closed during the call. The using block then disposes the timer, so no tick can
                // reach the next Check.
                iBoxes = iShown;
                return bResult;
            }
        }

        /// <summary>
        /// The row is filled and read without ever being added to this table.
        /// </summary>
        private static DataTable OperatorTable()
        {
            DataTable oTable = new DataTable();
            foreach (string sColumn in new[] { "GUID", "Address", "City", "Description", "UserName", "Name", "Password", "Phone",
                "Notes", "State", "ZipCode", "CreateDate", "LastModified", "AuthorityLevel", "BuiltIn", "Active", "CheckSum",
                "LangID", "DefaultPanelViewerID", "HideIntroPages", "EnableCloudRefresh", "CIAMUserEmailAddress", "CIAMGlobalGUID" })
                oTable.Columns.Add(sColumn, typeof(object));
            return oTable;
        }

        [Fact]
        public void OperatorLoadedFromItsRowDecryptsThePasswordAndTracksChanges()
        {
            DataRow oRow = OperatorTable().NewRow();
            oRow["GUID"] = "{0A0B}";
            oRow["UserName"] = "admin";
            oRow["Name"] = "Administrator";
            // The column holds CCrypt's ciphertext; the assertion below expects LoadData to give
            // back "s3cret".
            oRow["Password"] = new CCrypt().EncryptString("s3cret");
            oRow["AuthorityLevel"] = 3;
            oRow["BuiltIn"] = true;
            oRow["LangID"] = 2;

            COperatorData oOperator = COperatorData.Create();
            oOperator.LoadData(oRow);

            Assert.Equal("{0A0B}", oOperator.GUID);
            Assert.Equal("admin", oOperator.UserName);
            Assert.Equal("s3cret", oOperator.Password);
            Assert.Equal(3, oOperator.AuthorityLevel);
            // Loading does not count as a change, but the Password setter does.
            Assert.False(oOperator.Dirty);

            oOperator.Password = "n3w";
            Assert.True(oOperator.Dirty);
            Assert.Equal("n3w", oOperator.Password);
        }

        [Fact]
        public void AccountLoadedFromTheAccountQueryRow()
        {
            DataTable oTable = new DataTable();
            foreach (string sColumn in new[] { "GUID", "Name", "PIFDataFile", "Description", "CreateDate", "LastModified", "LastSend",
                "LastReceive", "LastCommunication", "Category", "Address", "PanelType", "Type", "PanelSource", "Contact", "Dataphone",
                "AccountID", "VoicePhone", "TempPassCode", "TwoFishKey", "RomRevision", "UnattendedStatus", "EncryptionType",
                "EncryptionKeyID", "ZoneOffset", "DataLockID", "EntID", "is_remote_user_supported", "Memo", "WorkListGUID",
                "TimeWindowGUID", "ProcessDate", "Priority", "ActionMask", "Status" })
                oTable.Columns.Add(sColumn, typeof(object));
            DataRow oRow = oTable.NewRow();
            oRow["GUID"] = "{P1}";
            oRow["Name"] = "Shop";
            oRow["Category"] = "U";
            oRow["PanelType"] = 12;
            oRow["LastSend"] = new DateTime(2024, 1, 2, 3, 4, 5);
            oRow["TempPassCode"] = "10.0.0.5,7700";
            oRow["is_remote_user_supported"] = true;
            oRow["WorkListGUID"] = "{W1}";
            // ActionMask comes back as PanelSyncOption and Memo as PanelNotes, so the query's
            // column names differ from the property names.
            oRow["ActionMask"] = 5;
            oRow["Memo"] = "back door";

            CAccountData oAccount = CAccountData.Create();
            oAccount.LoadData(oRow);

            Assert.Equal("Shop", oAccount.Name);
            Assert.Equal(12, oAccount.PanelType);
            Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5), oAccount.LastSend);
            Assert.Equal("10.0.0.5,7700", oAccount.TempPassCode);
            Assert.True(oAccount.IsRemoteUserSupport);
            Assert.Equal("{W1}", oAccount.WorkListGUID);
            Assert.Equal(5, oAccount.PanelSyncOption);
            Assert.Equal("back door", oAccount.PanelNotes);
            Assert.False(oAccount.Dirty);

            oAccount.Name = "Shop 2";
            Assert.True(oAccount.Dirty);
        }

        [Fact]
        public void ReportingDestinationPortMustBeFrom1To65535()
        {
            CReportingDestinationData oDestination = CReportingDestinationData.Create();
            int iBoxes;

            // The upper bound padded with spaces passes without a box. "0", which is below the
            // range, and the non-number "port" each fail with exactly one box.
            Assert.True(Check(() => oDestination.ValidatePortNumberRange(" 65535 "), out iBoxes));
            Assert.Equal(0, iBoxes);
            Assert.False(Check(() => oDestination.ValidatePortNumberRange("0"), out iBoxes));
            Assert.Equal(1, iBoxes);
            Assert.False(Check(() => oDestination.ValidatePortNumberRange("port"), out iBoxes));
            Assert.Equal(1, iBoxes);
        }

        [Fact]
        public void ReportingDestinationAddressIsAnIPv4Or6AddressOrHostName()
        {
            CReportingDestinationData oDestination = CReportingDestinationData.Create();
            int iBoxes;

            // Each Check overwrites iBoxes, so the 0 asserted below covers only the host name
            // call.
            Assert.True(Check(() => oDestination.ValidIPV6orIPV4AddressorHostname("192.168.10.20"), out iBoxes));
            Assert.True(Check(() => oDestination.ValidIPV6orIPV4AddressorHostname("fe80::1"), out iBoxes));
            Assert.True(Check(() => oDestination.ValidIPV6orIPV4AddressorHostname("receiver.example.com"), out iBoxes));
            Assert.Equal(0, iBoxes);
            // 300 is above an IPv4 octet's limit of 255, and "host-" ends with a hyphen; each is
            // refused with one box.
            Assert.False(Check(() => oDestination.ValidIPV6orIPV4AddressorHostname("300.1.2.3"), out iBoxes));
            Assert.Equal(1, iBoxes);
            Assert.False(Check(() => oDestination.ValidIPV6orIPV4AddressorHostname("host-"), out iBoxes));
            Assert.Equal(1, iBoxes);
        }

        [Fact]
        public void CellularRowBuiltFromTheDataLoadsBack()
        {
            CCellularData oCellular = new CCellularData();
            oCellular.MEID = "A1000049AB1234";
            oCellular.CellularPhoneNumber = "5551234";
            oCellular.CellularIPAddress = "10.1.2.3";
            oCellular.CellularPort = 7800;
            oCellular.CellularDescription = "roof";

            // No data plan is set, so the built row's DataPlanName is "None", and loading that row
            // back gives a SimpleName of "No Plan".
            DataRow oRow = oCellular.GetPanelCellularData("{P1}");
            Assert.Equal("{P1}", oRow["PanelGUID"]);
            Assert.Equal("10.1.2.3", oRow["IPAddress"]);
            Assert.Equal("None", oRow["DataPlanName"]);

            CCellularData oLoaded = new CCellularData();
            oLoaded.LoadCellularData(oRow);
            Assert.Equal("A1000049AB1234", oLoaded.MEID);
            Assert.Equal(7800, oLoaded.CellularPort);
            Assert.Equal("roof", oLoaded.CellularDescription);
            Assert.Equal("No Plan", oLoaded.SimpleName);
        }

        [Fact]
        public void CloudRowBuiltFromTheDataLoadsBack()
        {
            AccountPanelMapping oMapping = AccountPanelMapping.Create();
            oMapping.PanelID = "7K-123";
            oMapping.IsRegistered = true;
            oMapping.LicenseExpire = new DateTime(2030, 6, 1);

            // The built row keys the mapping by AccountGUID; LoadData restores the panel ID,
            // registration flag and licence expiry from it.
            DataRow oRow = oMapping.GetPanelCloudData("{P1}");
            Assert.Equal("{P1}", oRow["AccountGUID"]);

            AccountPanelMapping oLoaded = AccountPanelMapping.Create();
            oLoaded.LoadData(oRow);
            Assert.Equal("7K-123", oLoaded.PanelID);
            Assert.True(oLoaded.IsRegistered);
            Assert.Equal(new DateTime(2030, 6, 1), oLoaded.LicenseExpire);
        }
    }
}
