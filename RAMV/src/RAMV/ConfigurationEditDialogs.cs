/*
 * Small modal edit dialogs built on one base class, which lays labelled fields out top to bottom
 * and sizes itself to them. Each subclass adds its fields in its constructor and then calls
 * AddButtons, which must come last because it places OK and Cancel below the current line and sets
 * the height. Callers set the public properties before DisplayDialog. Most subclasses copy those
 * properties into the controls in a Shown handler, and OnOk, wired to OK, copies the edits back or
 * writes them to the database. The file also holds a holder for three dealer checks and a message
 * box wrapper.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;

namespace RAMV
{
    /// <summary>
    /// The small edit dialogs the configuration dialog's grids open (no file of the program holds them): each
    /// shows the row's values, lets the operator change the editable ones and hands them back on OK. Laid
    /// out plainly: one label and field a line, OK and Cancel below.
    /// </summary>
    public class CConfigurationEditDialog : Form
    {
        /// <summary>
        /// Vertical position of the next field line. It starts at 12, grows by 30 with each
        /// AddField, and AddButtons places the buttons by it. For example, after three fields it is
        /// 102, so the buttons sit at 110 and the client height is 146.
        /// </summary>
        private int m_iTop = 12;
        /// <summary>
        /// Field initialisers run before the constructor body, so the caption lookup in the
        /// constructor can already use it.
        /// </summary>
        protected readonly CResourceManger m_oResourceManger = CResourceManger.GetInstance();

        protected CConfigurationEditDialog(string sCaptionID)
        {
            Text = m_oResourceManger.GetResourceString(sCaptionID);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>Adds a labelled field on the next line.</summary>
        protected T AddField<T>(string sLabelID, T oControl) where T : Control
        {
            // Labels sit at x 12, 130 wide and 3 pixels lower than their control; every control is
            // placed at x 150 and set 220 wide, whatever width it came with.
            Controls.Add(new Label { Text = m_oResourceManger.GetResourceString(sLabelID), Location = new Point(12, m_iTop + 3), Size = new Size(130, 20) });
            oControl.Location = new Point(150, m_iTop);
            oControl.Width = 220;
            Controls.Add(oControl);
            m_iTop += 30;
            return oControl;
        }

        /// <summary>Adds OK and Cancel below the fields and sizes the dialog to them.</summary>
        protected void AddButtons()
        {
            Button btnOk = new Button { Text = m_oResourceManger.GetResourceString("IDS_OK"), DialogResult = DialogResult.OK, Location = new Point(214, m_iTop + 8) };
            Button btnCancel = new Button { Text = m_oResourceManger.GetResourceString("IDS_CANCEL"), DialogResult = DialogResult.Cancel, Location = new Point(295, m_iTop + 8) };
            // A button with a DialogResult closes the modal form once its Click handlers have run,
            // so OnOk has copied the values before DisplayDialog returns OK. ImportFirmwareWizard
            // clears this button's DialogResult so that it can keep the form open.
            btnOk.Click += delegate { OnOk(); };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            // The width is fixed at 384, and the height adds 44 to m_iTop for the button row.
            ClientSize = new Size(384, m_iTop + 44);
        }

        /// <summary>Takes the fields' values when OK is pressed.</summary>
        protected virtual void OnOk()
        {
        }

        /// <summary>
        /// Returns OK after OnOk has run, and Cancel for the Cancel button, Escape or closing the
        /// form.
        /// </summary>
        public DialogResult DisplayDialog()
        {
            return ShowDialog();
        }

        /// <summary>
        /// Disposes the form and its controls; the dialog cannot be shown again afterwards.
        /// </summary>
        public void DestroyDialog()
        {
            Dispose();
        }
    }

    /// <summary>Edits a datalock's name, type and value (the datalock tab).</summary>
    public class CEditDatalockDialog : CConfigurationEditDialog
    {
        private readonly TextBox txtName;
        private readonly ComboBox cboType;
        private readonly NumericUpDown numValue;

        public string DatalockName { get; set; }
        public short Type { get; set; }
        public int Value { get; set; }

        public CEditDatalockDialog() : base("IDS_EDIT_DATALOCK")
        {
            txtName = AddField("IDS_DATALOCK_NAME", new TextBox());
            cboType = AddField("IDS_DATALOCK_TYPE", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            // Items are the enum values in the order Enum.GetValues gives, sorted by underlying
            // value; Type is used as a position in this list, not as the enum's number.
            foreach (DataLockTypeOperation eType in Enum.GetValues(typeof(DataLockTypeOperation)))
            {
                cboType.Items.Add(eType);
            }
            // The maximum lets any non-negative int fit, and the minimum stays at the default 0.
            numValue = AddField("IDS_DATALOCK_VALUE", new NumericUpDown { Maximum = int.MaxValue });
            AddButtons();
            Shown += delegate
            {
                txtName.Text = DatalockName;
                // A Type outside the list clears the selection instead of throwing; for example,
                // Type 5 with three items selects nothing.
                cboType.SelectedIndex = Type >= 0 && Type < cboType.Items.Count ? Type : -1;
                // A negative Value shows as 0, the control's minimum.
                numValue.Value = Math.Max(0, Value);
            };
        }

        protected override void OnOk()
        {
            DatalockName = txtName.Text;
            // With nothing selected, the Type that was passed in stays unchanged.
            if (cboType.SelectedIndex >= 0)
            {
                Type = (short)cboType.SelectedIndex;
            }
            Value = (int)numValue.Value;
        }
    }

    /// <summary>Edits the lowest operator level allowed an operation (the security tab).</summary>
    public class CEditSecurityDialog : CConfigurationEditDialog
    {
        private readonly TextBox txtName;
        private readonly NumericUpDown numLevel;

        public string SecurityName { get; set; }
        public short MinimumLevel { get; set; }

        public CEditSecurityDialog() : base("IDS_EDIT_SECURITY")
        {
            // Read-only: the operation's name is shown but not edited, and OnOk hands back only
            // the level.
            txtName = AddField("IDS_SECURITY_NAME", new TextBox { ReadOnly = true });
            numLevel = AddField("IDS_SECURITY_LEVEL", new NumericUpDown { Maximum = short.MaxValue });
            AddButtons();
            Shown += delegate
            {
                txtName.Text = SecurityName;
                // A negative level shows as 0.
                numLevel.Value = Math.Max((short)0, MinimumLevel);
            };
        }

        protected override void OnOk()
        {
            MinimumLevel = (short)numLevel.Value;
        }
    }

    /// <summary>Edits an encryption key's name and key (the encryption tab); the key size is shown.</summary>
    public class CEditEncryptionDialog : CConfigurationEditDialog
    {
        private readonly TextBox txtName;
        private readonly TextBox txtKey;
        private readonly TextBox txtKeySize;

        public string EncryptionName { get; set; }
        public string Key { get; set; }
        public int KeySize { get; set; }

        public CEditEncryptionDialog() : base("IDS_EDIT_ENCRYPTION")
        {
            txtName = AddField("IDS_ENCRYPTION_NAME", new TextBox());
            txtKey = AddField("IDS_ENCRYPTION_KEY", new TextBox());
            // KeySize is shown read-only and does not follow changes to the key text; OnOk hands
            // back only the name and the key.
            txtKeySize = AddField("IDS_ENCRYPTION_KEY_SIZE", new TextBox { ReadOnly = true });
            AddButtons();
            Shown += delegate
            {
                txtName.Text = EncryptionName;
                txtKey.Text = Key;
                txtKeySize.Text = KeySize.ToString();
            };
        }

        protected override void OnOk()
        {
            EncryptionName = txtName.Text;
            Key = txtKey.Text;
        }
    }

    /// <summary>
    /// Edits a panel type's modem init and reset strings (the modem tab); for a UOM modem also its COM and
    /// network port.
    /// </summary>
    public class CEditModemDataDialog : CConfigurationEditDialog
    {
        private readonly TextBox txtPanelType;
        private readonly TextBox txtInitString;
        private readonly TextBox txtResetString;
        private readonly TextBox txtCOMPort;
        private readonly TextBox txtNetworkPort;

        public string PanelTypeName { get; set; }
        public int PanelTypeID { get; set; }
        public string InitString { get; set; }
        public string ResetString { get; set; }
        public string COMPort { get; set; }
        public string NetworkPort { get; set; }
        public bool UOMEdit { get; set; }

        public CEditModemDataDialog() : base("IDS_EDIT_MODEM")
        {
            txtPanelType = AddField("IDS_PANEL_TYPE", new TextBox { ReadOnly = true });
            txtInitString = AddField("IDS_INIT_STRING", new TextBox());
            txtResetString = AddField("IDS_RESET_STRING", new TextBox());
            txtCOMPort = AddField("IDS_COM_PORT", new TextBox());
            txtNetworkPort = AddField("IDS_NETWORK_PORT", new TextBox());
            AddButtons();
            Shown += delegate
            {
                txtPanelType.Text = PanelTypeName;
                txtInitString.Text = InitString;
                txtResetString.Text = ResetString;
                txtCOMPort.Text = COMPort;
                txtNetworkPort.Text = NetworkPort;
                // The port fields can be edited only for a UOM modem; otherwise they show the
                // values passed in.
                txtCOMPort.Enabled = UOMEdit;
                txtNetworkPort.Enabled = UOMEdit;
            };
        }

        protected override void OnOk()
        {
            InitString = txtInitString.Text;
            ResetString = txtResetString.Text;
            // Without UOMEdit, the caller's COMPort and NetworkPort are left as they were set.
            if (UOMEdit)
            {
                COMPort = txtCOMPort.Text;
                NetworkPort = txtNetworkPort.Text;
            }
        }
    }

    /// <summary>
    /// Picks a modem for a panel type from the modems the database lists for it (ModemStrings); the pick
    /// gives its init and reset strings, optionally for every panel type.
    /// </summary>
    public class CSelectModemDialog : CConfigurationEditDialog
    {
        private readonly TextBox txtPanelName;
        private readonly ComboBox cboModem;
        private readonly CheckBox chkApplyToAll;
        private DataTable m_dtModems;

        public short PanelTypeID { get; set; }
        public string PanelName { get; set; }
        public string ModemName { get; private set; }
        public string InitString { get; private set; }
        public string ResetString { get; private set; }
        public bool ApplyToAll { get; private set; }
        /// <summary>
        /// The apply-to-all box shows by default; a caller sets this false to hide it.
        /// </summary>
        public bool ShowApplyToAll { get; set; } = true;
        public bool ShowUOMHelp { get; set; }

        public CSelectModemDialog() : base("IDS_SELECT_MODEM")
        {
            txtPanelName = AddField("IDS_PANEL_TYPE", new TextBox { ReadOnly = true });
            cboModem = AddField("IDS_MODEM", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            chkApplyToAll = AddField("IDS_APPLY_TO_ALL", new CheckBox());
            AddButtons();
            Shown += delegate
            {
                txtPanelName.Text = PanelName;
                chkApplyToAll.Visible = ShowApplyToAll;
                // When the form is shown, the modems are read from ModemStrings by the key
                // PanelTypeID, and the combo items follow the table's row order so that OnOk can
                // map an index back to its row.
                m_dtModems = CDatabaseManager.GetInstance().GetDataTable(TableType.ModemStrings, ConditionType.Key, PanelTypeID);
                if (m_dtModems != null)
                {
                    foreach (DataRow oRow in m_dtModems.Rows)
                    {
                        cboModem.Items.Add(oRow[CStringTable.DataName].ToString());
                    }
                }
                // The first modem is preselected, so OK without a choice still returns one.
                if (cboModem.Items.Count > 0)
                {
                    cboModem.SelectedIndex = 0;
                }
            };
        }

        protected override void OnOk()
        {
            // A hidden check box never applies the pick to all panel types, even if it is checked.
            ApplyToAll = chkApplyToAll.Visible && chkApplyToAll.Checked;
            // With an empty modem list, ModemName, InitString and ResetString stay null.
            if (cboModem.SelectedIndex >= 0)
            {
                // The combo index equals the row index, because the items were added row by row.
                DataRow oRow = m_dtModems.Rows[cboModem.SelectedIndex];
                ModemName = oRow[CStringTable.DataName].ToString();
                InitString = oRow[CStringTable.ModemInitString].ToString();
                ResetString = oRow[CStringTable.ModemResetString].ToString();
            }
        }
    }

    /// <summary>
    /// The panel types of one modem group (the PanelTypes rows of its GroupID): the modem update copies a
    /// group's strings onto each of them, and the modem tab lists them.
    /// </summary>
    public class CSupportedPanels : CConfigurationEditDialog
    {
        private readonly ListBox lstPanels;
        private DataTable m_dtPanels = new DataTable();

        public short GroupID { get; set; }
        public string GroupName { get; set; }

        public CSupportedPanels() : base("IDS_SUPPORTED_PANEL_TYPES")
        {
            // The list is 150 high, but AddField moves the next line down by only 30, so the
            // constructor grows the client height afterwards.
            lstPanels = AddField("IDS_PANEL_TYPES", new ListBox { Height = 150 });
            AddButtons();
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + 130);
        }

        /// <summary>Reads the group's panel types from the database the settings name.</summary>
        public void Initialize()
        {
            // A new table on each call, so calling Initialize again does not duplicate rows.
            m_dtPanels = new DataTable();
            using (System.Data.SqlClient.SqlConnection oConnection = new System.Data.SqlClient.SqlConnection(CGlobalSettings.GetServerDBConnectString()))
            using (System.Data.SqlClient.SqlCommand oCommand = new System.Data.SqlClient.SqlCommand(
                "SELECT PanelTypeID, Name FROM PanelTypes WHERE GroupID = @GroupID ORDER BY Name", oConnection))
            {
                oCommand.Parameters.AddWithValue("@GroupID", GroupID);
                new System.Data.SqlClient.SqlDataAdapter(oCommand).Fill(m_dtPanels);
            }
        }

        /// <summary>
        /// The row count from the last Initialize, cast to short; it is zero before Initialize
        /// runs, since the field starts as an empty table.
        /// </summary>
        public short Count
        {
            get { return (short)m_dtPanels.Rows.Count; }
        }

        public short GetSupportedPanelsID(short iIndex)
        {
            // iIndex is a row position in the name order Initialize sorted by; an index out of
            // range throws from the row collection's indexer.
            return Convert.ToInt16(m_dtPanels.Rows[iIndex]["PanelTypeID"]);
        }

        /// <summary>Shows the group's panel types.</summary>
        public new DialogResult DisplayDialog()
        {
            Text = GroupName;
            Initialize();
            foreach (DataRow oRow in m_dtPanels.Rows)
            {
                // List positions match the row positions, so GetSupportedPanelsID can map a list
                // index back to its row.
                lstPanels.Items.Add(oRow["Name"].ToString());
            }
            return ShowDialog();
        }
    }

    /// <summary>
    /// The three checks the dealer-info tab runs at once before it refreshes the dealer data: the internet,
    /// the dealer (customer management) service, and the dealer record the service holds.
    /// </summary>
    public class RunParallelOperation
    {
        /// <summary>
        /// dealerInfoDB and objDealerHandler are inputs set before the checks run; the other three
        /// fields are results, and each method writes only its own one.
        /// </summary>
        public CRASDealerInfoData dealerInfoDB;
        public RalsaRa.DealerServiceHandler objDealerHandler;
        public bool boolCheckInternetavailability;
        public bool boolPingCustomerManagerSVC;
        public CRASDealerInfoData dealerInfoFromServer;

        public void CheckInternetAvailability()
        {
            boolCheckInternetavailability = RalsaRa.NetworkTest.CheckInternetavailability();
        }

        public void CheckAddressManagerAvailability()
        {
            boolPingCustomerManagerSVC = objDealerHandler.PingCustomerManagement();
        }

        public void GetDealerInfoFromDealerService()
        {
            dealerInfoFromServer = objDealerHandler.GetDealerInfo(dealerInfoDB);
        }
    }

    /// <summary>A message box the upgrade button reports a failed upgrade with.</summary>
    public class CMessageBoxAdv
    {
        private readonly string m_sText;
        private readonly string m_sCaption;
        private readonly MessageBoxButtons m_eButtons;
        private readonly MessageBoxIcon m_eIcon;

        /// <summary>
        /// Only stores the arguments; nothing is shown until ShowDialog is called.
        /// </summary>
        public CMessageBoxAdv(string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon)
        {
            m_sText = sText;
            m_sCaption = sCaption;
            m_eButtons = eButtons;
            m_eIcon = eIcon;
        }

        public DialogResult ShowDialog()
        {
            // Returns the button the user pressed, as CMessageBox.Show reports it.
            return RAMV.UTIL.CMessageBox.Show(m_sText, m_sCaption, m_eButtons, m_eIcon);
        }
    }

    /// <summary>
    /// Imports a firmware file into the firmware list (LocalFirmwares): the file, the module (panel type) it
    /// is for (Module_Details), its version and a description. The imported file's name is handed back.
    /// </summary>
    public class ImportFirmwareWizard : CConfigurationEditDialog
    {
        private readonly TextBox txtFile;
        private readonly ComboBox cboModule;
        private readonly TextBox txtVersion;
        private readonly TextBox txtDescription;
        private readonly DataTable m_dtModules = new DataTable();

        /// <summary>The name of the file imported, empty when none was.</summary>
        public string m_sImportedFirmwareFileName = string.Empty;

        public ImportFirmwareWizard() : base("IDS_IMPORT_FIRMWARE")
        {
            txtFile = AddField("IDS_FIRMWARE_FILE", new TextBox { Width = 190 });
            // Placed just right of the file box and one pixel higher; it is added straight to
            // Controls rather than through AddField, so it takes no line of its own.
            Button btnBrowse = new Button { Text = "...", Location = new Point(txtFile.Right + 4, txtFile.Top - 1), Width = 26 };
            btnBrowse.Click += delegate
            {
                using (OpenFileDialog oOpen = new OpenFileDialog())
                {
                    if (oOpen.ShowDialog(this) == DialogResult.OK)
                    {
                        txtFile.Text = oOpen.FileName;
                    }
                }
            };
            Controls.Add(btnBrowse);
            cboModule = AddField("IDS_FIRMWARE_MODULE", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            txtVersion = AddField("IDS_FIRMWARE_VERSION", new TextBox());
            txtDescription = AddField("IDS_FIRMWARE_DESCRIPTION", new TextBox());
            AddButtons();
            // The module list is read when the form is shown, and the combo follows the table's
            // row order, which OnOk relies on to map an index to its Module_ID.
            Shown += delegate
            {
                using (System.Data.SqlClient.SqlConnection oConnection = new System.Data.SqlClient.SqlConnection(CGlobalSettings.GetServerDBConnectString()))
                {
                    new System.Data.SqlClient.SqlDataAdapter("SELECT Module_ID, Module_Name FROM Module_Details ORDER BY Module_Name", oConnection).Fill(m_dtModules);
                }
                foreach (DataRow oRow in m_dtModules.Rows)
                {
                    cboModule.Items.Add(oRow["Module_Name"].ToString());
                }
            };
            // Finds the OK button by its DialogResult and sets it to None, so pressing OK no
            // longer closes the form by itself. OnOk then closes the form by setting DialogResult
            // only after an import. AcceptButton still points at this button, so Enter also runs
            // OnOk.
            foreach (Control oControl in Controls)
            {
                if (oControl is Button && ((Button)oControl).DialogResult == DialogResult.OK)
                {
                    ((Button)oControl).DialogResult = DialogResult.None;
                }
            }
        }

        /// <summary>Stores the file; the dialog stays open while the file or the module is missing.</summary>
        protected override void OnOk()
        {
            // A file that does not exist or a missing module shows an error and keeps the form
            // open with nothing stored.
            if (!System.IO.File.Exists(txtFile.Text) || cboModule.SelectedIndex < 0)
            {
                RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_FIRMWARE_FILE_MODULE_REQUIRED"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CFirmwareData oFirmware = CFirmwareData.Create();
            oFirmware.GUID = CUtility.GetGUID();
            // Only the file's name is stored, not its path.
            oFirmware.FileName = System.IO.Path.GetFileName(txtFile.Text);
            oFirmware.ModuleID = Convert.ToInt32(m_dtModules.Rows[cboModule.SelectedIndex]["Module_ID"]);
            oFirmware.Version = txtVersion.Text.Trim();
            oFirmware.Description = txtDescription.Text.Trim();
            // The whole file is read into memory and stored Base64-encoded, which makes it about a
            // third larger.
            oFirmware.data = Convert.ToBase64String(System.IO.File.ReadAllBytes(txtFile.Text));
            CDatabaseManager.GetInstance().InsertRecord(DataType.LocalFirmwares, oFirmware);
            m_sImportedFirmwareFileName = oFirmware.FileName;
            // Setting DialogResult closes the modal form, and DisplayDialog returns OK.
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>Edits an imported firmware's file name and description (the version and module stay).</summary>
    public class EditFirmware : CConfigurationEditDialog
    {
        private readonly string m_sGUID;
        private readonly TextBox txtFileName;
        private readonly TextBox txtDescription;

        /// <summary>
        /// The values come in through the constructor rather than a Shown handler; module and
        /// version are read-only fields that OnOk does not hand on.
        /// </summary>
        public EditFirmware(string sModuleName, string sGUID, string sFileName, string sVersion, string sDescription) : base("IDS_EDIT_FIRMWARE")
        {
            m_sGUID = sGUID;
            AddField("IDS_FIRMWARE_MODULE", new TextBox { ReadOnly = true, Text = sModuleName });
            AddField("IDS_FIRMWARE_VERSION", new TextBox { ReadOnly = true, Text = sVersion });
            txtFileName = AddField("IDS_FIRMWARE_FILE", new TextBox { Text = sFileName });
            txtDescription = AddField("IDS_FIRMWARE_DESCRIPTION", new TextBox { Text = sDescription });
            AddButtons();
        }

        protected override void OnOk()
        {
            // The record handed to SetRecord carries only the GUID passed in, the file name and
            // the description. Cancel writes nothing, since OnOk runs only for OK.
            CFirmwareData oFirmware = CFirmwareData.Create();
            oFirmware.GUID = m_sGUID;
            oFirmware.FileName = txtFileName.Text.Trim();
            oFirmware.Description = txtDescription.Text.Trim();
            CDatabaseManager.GetInstance().SetRecord(DataType.LocalFirmwares, oFirmware);
        }
    }

    /// <summary>
    /// The unattended-operation settings of one panel type's accounts (UOM_PnlSettings): the actions the
    /// unattended service may take (ActionMask) and the zone offset, written to every account of the type.
    /// </summary>
    public class CUOMPanelSettingsDialog : CConfigurationEditDialog
    {
        private readonly NumericUpDown numActionMask;
        private readonly NumericUpDown numZoneOffset;
        private int m_iPanelTypeID;

        /// <summary>True when the accounts' settings were changed, so the panel list is read again.</summary>
        public bool RefreshPanelList { get; private set; }

        public CUOMPanelSettingsDialog() : base("IDS_UOM_PANEL_SETTINGS")
        {
            numActionMask = AddField("IDS_UOM_ACTIONS", new NumericUpDown { Maximum = int.MaxValue });
            // The zone offset spans the short range; OnOk stores it as an int.
            numZoneOffset = AddField("IDS_UOM_ZONE_OFFSET", new NumericUpDown { Minimum = short.MinValue, Maximum = short.MaxValue });
            AddButtons();
        }

        /// <summary>Shows the settings the type's first account has.</summary>
        public DialogResult DisplayDialog(short iPanelTypeID)
        {
            // Kept for OnOk, which writes the settings for this panel type.
            m_iPanelTypeID = iPanelTypeID;
            DataTable oSettings = CDatabaseManager.GetInstance().GetDataTable(TableType.UOM_PanelSettings);
            // The filter is built by appending the numeric id, and a missing table gives no rows.
            // Only the first matching row is shown; with no row, both controls keep their starting
            // value of 0.
            DataRow[] oRows = oSettings == null ? new DataRow[0] : oSettings.Select("PanelID = " + iPanelTypeID);
            if (oRows.Length > 0)
            {
                CUOMData oData = CUOMData.Create();
                oData.LoadData(oRows[0]);
                // NumericUpDown.Value throws for a stored value outside the control's range, such
                // as a negative ActionMask.
                numActionMask.Value = oData.ActionMask;
                numZoneOffset.Value = oData.UOMZoneOffset;
            }
            // Calls the base DisplayDialog, a different overload, to show the form modally.
            return DisplayDialog();
        }

        protected override void OnOk()
        {
            CUOMData oData = CUOMData.Create();
            oData.PanelID = m_iPanelTypeID;
            // The record is built from the controls, not from the row that was shown.
            oData.ActionMask = (int)numActionMask.Value;
            oData.UOMZoneOffset = (int)numZoneOffset.Value;
            CDatabaseManager.GetInstance().SetRecord(DataType.UOM_PanelSettingsAll, oData);
            // Set only when OK is pressed, so Cancel leaves it false.
            RefreshPanelList = true;
        }
    }

    /// <summary>
    /// The global unattended setting of the panel type CUOMSettings.UOM_PanelType_ID names: the time
    /// adjustment its accounts' zone offset takes (the UOM registry's PanelTimeAdjustment), applied to
    /// them on OK.
    /// </summary>
    public class CUOMGlobalSettingsDialog : CConfigurationEditDialog
    {
        private const string PANEL_TIME_ADJUSTMENT = "PanelTimeAdjustment";
        private readonly NumericUpDown numTimeAdjustment;

        public CUOMGlobalSettingsDialog() : base("IDS_UOM_GLOBAL_SETTINGS")
        {
            numTimeAdjustment = AddField("IDS_UOM_TIME_ADJUSTMENT", new NumericUpDown { Minimum = short.MinValue, Maximum = short.MaxValue });
            AddButtons();
            Shown += delegate
            {
                int iValue;
                // TryParse leaves iValue at 0 when the registry text does not parse as an int.
                int.TryParse(CUOMSettings.ReadInUOMRegistry(PANEL_TIME_ADJUSTMENT, "0"), out iValue);
                numTimeAdjustment.Value = iValue;
            };
        }

        protected override void OnOk()
        {
            // The registry gets the new adjustment first; the record written afterwards as
            // UOM_PanelTimeAdjustments carries only the panel type id, not the adjustment.
            CUOMSettings.WriteInUOMRegistry(PANEL_TIME_ADJUSTMENT, numTimeAdjustment.Value.ToString());
            CUOMData oData = CUOMData.Create();
            oData.PanelID = Convert.ToInt32(CUOMSettings.UOM_PanelType_ID);
            CDatabaseManager.GetInstance().SetRecord(DataType.UOM_PanelTimeAdjustments, oData);
        }
    }
}
