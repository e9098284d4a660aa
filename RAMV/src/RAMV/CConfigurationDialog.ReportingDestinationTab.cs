/*
 * Drives the reporting destination tab, which stores one find-and-replace instruction with a
 * source address, port, supervision time and AES key, and a replacement for each.
 * InitializeReportingDestinationTabData reads the stored instruction into the controls, and
 * UpdateReportingDestinationTabData validates the controls and writes them back. These depend on
 * LoadSupervisionTime and LoadAESEncryptionKey having filled the combo boxes, because values are
 * applied as item indexes. The flag m_bDirtyReportingDestination and the Apply button track
 * unsaved edits: change handlers set them, while loading and saving clear them. The rest of the
 * file handles the firmware files grid, the bulk firmware send dialog and the status button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using Ixdalin.RpsSystemData;
using IdentityModel.OidcClient;
using RAMVMain;
using RAMV.DataStorage;
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RPSCloud;
using RPSLicensing;

/****************************************************
*
*	Class: CConfigurationDialog.cs
*
* Description: Manages System configuration form & functionality
*
*****************************************************/

namespace RAMV
{
	public partial class CConfigurationDialog : System.Windows.Forms.Form
    {

        #region Data Members
		/// <summary>
		/// Static, so one value is shared by every instance of the dialog; it starts true and
		/// creating a dialog does not reset it.
		/// </summary>
		public static bool CloudConnectionTest = true;
        #endregion

        /// <summary>
        /// Initializes reporting destination tab for configuration dialog.
        /// </summary>
        public void InitializeReportingDestinationTabData()
		{
			// Exceptions are logged and rethrown to the caller, but the finally block still runs
			// first.
			try
			{
				logInfo.WriteLog(Constants.strRAMVMainform, Constants.strLoadAction, Constants.InitializationStatus);

				CReportingDestinationDBOperation reportingDestinationDBOperation = new CReportingDestinationDBOperation();
				// If no instruction is returned, the controls keep whatever they held, and the
				// finally block still marks the tab as unchanged.
				CReportingDestinationData reportDestination = reportingDestinationDBOperation.GetReportingDestinationInstruction();

				if ( reportDestination != null )
				{
					// Stored values are combo box indexes, so the items must already be loaded;
					// assigning an index past the item count makes the combo box throw.
					cmbInstructionSet.SelectedIndex = reportDestination.InstructionSet;
					oldinstructionset = reportDestination.InstructionSet;
					txtSourceNetworkAddreess.Text = reportDestination.SourceNetworkAddress;
					txtSourcePort.Text = reportDestination.SourcePortNumber.ToString();
					cmbSourceSupervisionTime.SelectedIndex = reportDestination.SourceSupervisionID;
					chkEnableSourceSupervisionTime.Checked = reportDestination.SourceSupervisionIDEnabled;
					txtReplaceNetworkAddress.Text = reportDestination.NetworkAddressToReplace;
					txtReplacePortNumber.Text = reportDestination.PortNumberToReplace.ToString();
					chkEnableAESKeySize.Checked = reportDestination.AESKeySizeEnabled;
					cmbReplaceAESKeySize.SelectedIndex = reportDestination.AESKeySizeToReplace;			
								
					// Must be set before LoadAESEncryptionKey, which looks for a listed key with
					// the same ID and rewrites this field to that key's current text. For example,
					// a stored key with ID 3 is replaced by the text of the listed key whose ID is
					// 3.
					oldAESKeyData = reportDestination.AESKeyToReplace;
					// Uses the size index just applied, so the key list matches the stored key
					// size.
					LoadAESEncryptionKey(cmbReplaceAESKeySize.SelectedIndex);
					cmbReplaceAESKey.SelectedItem = reportDestination.AESKeyToReplace;

					chkEnableReplaceSupervisionTime.Checked = reportDestination.SupervisionIDToReplaceEnabled;
					cmbReplaceSupervisionTime.SelectedIndex = reportDestination.SupervisionIDToReplace;
					// Recorded so cmbReplaceAESKeySize_SelectedIndexChanged can tell whether the
					// user moved away from the loaded key size.
					oldAESKeySizeData = reportDestination.AESKeySizeToReplace;

					// The active status picks the status label and makes the button offer the
					// opposite action.
					if(reportDestination.InstructionActiveStatus)
					{                        
						lblInstructionActiveStatus.Text = RAMVConstants.strActive1;
						btnActivateInstruction.Text = RAMVConstants.DeactivateButtonCaption;
					}
					else
					{
						lblInstructionActiveStatus.Text = RAMVConstants.strInactive;
						btnActivateInstruction.Text = RAMVConstants.ActivateButtonCaption;
					}

					// Nothing is editable yet, so Delete starts disabled; the edit handlers turn
					// it back on.
					btnDeleteInstruction.Enabled = false;
				}
                
			}
            catch (Exception exception)
            {
                logInfo.WriteExceptionLog(exception, Constants.strRAMVMainform, Constants.strLoadAction);
                throw exception;
            }
            finally
            {
                // Filling the controls above can fire their change handlers, which set the dirty
                // flag and enable Apply; clearing both here makes a freshly loaded tab count as
                // unchanged.
                m_bDirtyReportingDestination = false;
                btnApply.Enabled = false;            
            }
		}


		/// <summary>
		/// Updates connection tab with the new destination information
		/// </summary>
		public int UpdateReportingDestinationTabData()
		{
			// Returns the database update result, which stays 0 if nothing was edited, if the
			// first instruction set entry is chosen, or if validation fails.
			try
            {
				logInfo.WriteLog(Constants.strRAMVMainform, Constants.strSaveAction, Constants.IsActive);

				int iRetValue = 0;
				// Only saves when an edit handler has marked the tab dirty since the last load or
				// save.
				if(m_bDirtyReportingDestination == true)
				{
                    //#TFTS-7082 - Default values are not getting stored when the instruction set is None.
                    if (cmbInstructionSet.SelectedIndex == 0)
                    {
                        // Index 0 resets the stored instruction instead of saving the fields, and
                        // its result is not returned.
                        ResetReportingDestinationValues();
                    }
                    else
                    {
                        // All six checks must pass, and the && chain stops at the first failure.
                        // Both addresses must pass the address and hostname check and the ASCII
                        // check, and both ports must pass the range check.
                        CReportingDestinationData reportDestination = CReportingDestinationData.Create();
                        // If address is Ip address then we should only allow valid IP address for both source and replace
                        if (reportDestination.ValidIPV6orIPV4AddressorHostname(txtSourceNetworkAddreess.Text) &&
                            reportDestination.CheckCharacterISBeyondASCII(txtSourceNetworkAddreess.Text) &&
                            reportDestination.ValidatePortNumberRange(txtSourcePort.Text) &&
                            reportDestination.ValidatePortNumberRange(txtReplacePortNumber.Text) &&
                            reportDestination.ValidIPV6orIPV4AddressorHostname(txtReplaceNetworkAddress.Text) &&
                            reportDestination.CheckCharacterISBeyondASCII(txtReplaceNetworkAddress.Text))
                        {
                            CReportingDestinationDBOperation reportingDestinationDBOperation = new CReportingDestinationDBOperation();

                            reportDestination.InstructionSet = cmbInstructionSet.SelectedIndex;
                            reportDestination.SourceNetworkAddress = txtSourceNetworkAddreess.Text;
                            // The ports are parsed only after their range checks have passed.
                            reportDestination.SourcePortNumber = int.Parse(txtSourcePort.Text);
                            reportDestination.SourceSupervisionID = cmbSourceSupervisionTime.SelectedIndex;
                            reportDestination.SourceSupervisionIDEnabled = chkEnableSourceSupervisionTime.Checked;

                            reportDestination.NetworkAddressToReplace = txtReplaceNetworkAddress.Text;
                            reportDestination.PortNumberToReplace = int.Parse(txtReplacePortNumber.Text);
                            reportDestination.AESKeySizeToReplace = cmbReplaceAESKeySize.SelectedIndex;

                            // The saved size and key become the new baseline that later size
                            // changes are compared against.
                            oldAESKeySizeData = cmbReplaceAESKeySize.SelectedIndex;
                            reportDestination.AESKeySizeEnabled = chkEnableAESKeySize.Checked;
                            // ToString requires a key to be selected; the default entry added by
                            // LoadAESEncryptionKey gives the list at least one item.
                            reportDestination.AESKeyToReplace = cmbReplaceAESKey.SelectedItem.ToString();
                            oldAESKeyData = cmbReplaceAESKey.SelectedItem.ToString();

                            reportDestination.SupervisionIDToReplace = cmbReplaceSupervisionTime.SelectedIndex;
                            reportDestination.SupervisionIDToReplaceEnabled = chkEnableReplaceSupervisionTime.Checked;
                            iRetValue = reportingDestinationDBOperation.UpdateReportingDestinationInstruction(reportDestination);
                            // A positive result counts as success: the instruction groups are
                            // locked and Activate becomes available.
                            if (iRetValue > 0)
                            {
                                DisableReportingDestinationControls();
                                btnActivateInstruction.Enabled = true;
                            }
                        }
                        else
                        {
                            // On a failed validation nothing is written and Activate stays off.
                            // The flag is still cleared below, so nothing is saved again until
                            // another edit is made.
                            btnActivateInstruction.Enabled = false;
                        }
                    }
				}
				// Cleared on every path that does not throw, including when nothing was dirty.
				m_bDirtyReportingDestination = false;

				return iRetValue;
			}
            catch (Exception exception)
            {
                logInfo.WriteExceptionLog(exception, Constants.strRAMVMainform, Constants.strSaveAction);
                throw exception;
            }
        }

        /// <summary>
        /// Load Supervision Time details for Reporting Destination of Remote Communication
        /// </summary>
        public void LoadSupervisionTime()
        {
            try
            {
                // These arrays are passed by ref, so the database call may fill them or replace
                // them with arrays of another length.
                string[] supervisionTimeKeys = new string[10];
                string[] supervisionTimeValues = new string[10];

                logInfo.WriteLog(Constants.strRAMVMainform, Constants.strOpenAction, Constants.strCallStart);

                CReportingDestinationDBOperation reportingDestinationDBOperation = new CReportingDestinationDBOperation();
                reportingDestinationDBOperation.LoadSupervisionTimeDetails(ref supervisionTimeKeys, ref supervisionTimeValues);

                // Loops only up to the shorter array, so keys and values with different lengths
                // never index out of range.
                for (int iIndex = 0; iIndex < Math.Min(supervisionTimeKeys.Length, supervisionTimeValues.Length); iIndex++)
                {
                    // Load only supported supervision time values for Remote communication reporting destination
                    if (int.Parse(supervisionTimeKeys[iIndex]) != 494)
                    {
                        // Each item is a KeyValuePair of the numeric key and its display text; the
                        // member settings below show the text and use the key as the value.
                        cmbSourceSupervisionTime.Items.Add(new KeyValuePair<int, string>(int.Parse(supervisionTimeKeys[iIndex]), supervisionTimeValues[iIndex]));
                        cmbReplaceSupervisionTime.Items.Add(new KeyValuePair<int, string>(int.Parse(supervisionTimeKeys[iIndex]), supervisionTimeValues[iIndex]));
                    }
                }

                cmbSourceSupervisionTime.DisplayMember = "Value";
                cmbSourceSupervisionTime.ValueMember = "Key";

                cmbReplaceSupervisionTime.DisplayMember = "Value";
                cmbReplaceSupervisionTime.ValueMember = "Key";

            }
            catch (Exception exception)
            {
                logInfo.WriteExceptionLog(exception, Constants.strRAMVMainform, Constants.strOpenAction);
                throw exception;
            }

        }	

        /// <summary>
        /// List of the supported encryption key sizes.
        /// </summary>
        private class EncryptionKeySizeList : List<EncryptionKeySize>
        {
            public EncryptionKeySizeList()
            {
                // Entries are added in ascending size order: 128, then 192, then 256 bits.
                this.Add((new EncryptionKeySize(128, Constants.EncryptionKey128Bits))); 
                this.Add((new EncryptionKeySize(192, Constants.EncryptionKey192Bits))); 
                this.Add((new EncryptionKeySize(256, Constants.EncryptionKey256Bits))); 
            }
        }

        /// <summary>
        /// Encapsulates an encryption key size attribute.
        /// </summary>
        private class EncryptionKeySize
        {
            /// <summary>
            /// Defaults of empty text and -1 are overwritten by the constructor.
            /// </summary>
            private string m_KeySizeString = string.Empty;
            private int m_KeySize = -1;

            public EncryptionKeySize(int keySize, string keySizeString)
            {
                KeySizeString = keySizeString;
                KeySize = keySize;
            }

            public string KeySizeString
            {
                get
                {
                    return m_KeySizeString;
                }
                set
                {
                    m_KeySizeString = value;
                }
            }
            public int KeySize
            {
                get
                {
                    return m_KeySize;
                }
                set
                {
                    m_KeySize = value;
                }
            }
        }

        /// <summary>
        /// Used to load encryption key based on key size
        /// </summary>
        /// <param name="aeskeyvalue"></param>
        public void LoadAESEncryptionKey(int aeskeyvalue)
        {
            logInfo.WriteLog(Constants.strRAMVMainform, Constants.strOpenAction, Constants.strCallStart);           

            // The list is cleared first, so each call rebuilds it instead of adding to it.
            cmbReplaceAESKey.Items.Clear();

            try
            {
                // The branch checks the size combo's own index, not the parameter, so index 0
                // always takes the else branch whatever is passed.
                if (cmbReplaceAESKeySize.SelectedIndex != 0)
                {
                    int size=1;

                    switch (aeskeyvalue)
                    {
                        case 1:
                            {
                                size = 128;
                                break;
                            }
                        case 2:
                            {
                                size = 192;
                                break;
                            }
                        case 3:
                            {
                                size = 256;
                                break;
                            }

                        default:
                            {
                                size = 128;
                                break;
                            }
                    }
                    

                    string AESKeyValues = null;

                    CReportingDestinationDBOperation DBOperation = new CReportingDestinationDBOperation();

                    
                    // Fetches only the keys stored for the chosen bit size.
                    List<CEncryptionData> EncyptionData= DBOperation.GetEncryptionKeyValues(size);

                    // The default entry is always first, so index 0 means no key is selected,
                    // which CheckDefaultReportingDestination relies on.
                    cmbReplaceAESKey.Items.Add(Constants.DefaultAESKeyName);
                    if (EncyptionData != null && EncyptionData.Count > 0)
                    {
                        foreach (var item in EncyptionData)
                        {
                            // Each entry reads as the key ID, the separator and the key name, and
                            // the number before ':' is later read back as the ID.
                            AESKeyValues = item.ID.ToString() + Constants.EncryptionKeyIDNameSeparator + item.Name;
                            cmbReplaceAESKey.Items.Add(AESKeyValues);

                            //if oldAESKeyData ="None" we will be assigning and selecting the "None".
                            if (!String.IsNullOrEmpty(oldAESKeyData) && oldAESKeyData != Constants.DefaultAESKeyName && Convert.ToInt32(oldAESKeyData.Split(':')[0]) == item.ID)//Get ID from the combobox value.
                            {
                                oldAESKeyData = item.ID.ToString() + Constants.EncryptionKeyIDNameSeparator + item.Name;
                            }
                        }

                        // Only runs when keys were found; if the list holds just the default
                        // entry, nothing is selected after the Clear above.
                        cmbReplaceAESKey.SelectedItem = oldAESKeyData;
                    }

                }
                else
                {
                    cmbReplaceAESKey.Items.Add(Constants.DefaultAESKeyName);
                    // Index 0 means no key size, so only the default entry is offered and it
                    // cannot be changed.
                    cmbReplaceAESKey.Enabled = false; //13140 - To disable the combo box when AESKEY size is none.
                    cmbReplaceAESKey.SelectedItem = Constants.DefaultAESKeyName;
                }
                //When trying to enable the apply button even if there is no new change in the configuration
                //disabling the apply button initially and later the flag will be set when making a new change.
                m_bDirtyReportingDestination = false;
                btnApply.Enabled = false;
            }
            catch (Exception exception)
            {
                logInfo.WriteExceptionLog(exception, Constants.strRAMVMainform, Constants.strOpenAction);
                throw exception;
            }

        }


        /// <summary>
        /// Handles cmbReplaceAESKeySize_SelectedIndexChanged event.
        /// </summary>
        private void cmbReplaceAESKeySize_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {

                // Index 0 always disables the key list; any other size enables it only when the
                // AES checkbox is checked and otherwise leaves it as it was.
                if (cmbReplaceAESKeySize.SelectedIndex == 0)
                {
                    cmbReplaceAESKey.Enabled = false;
                }
                else if (chkEnableAESKeySize.Checked)
                {                   
                    cmbReplaceAESKey.Enabled = true;
                }

                // Load the encryption keys of the selected KeySize. For eg: if we have selected item3(256 AES not compliant MDU). If you have selected different KeySize,
                // then we need to load different encryption keys.
                if (cmbReplaceAESKeySize.SelectedIndex > 0)
                {
                    // This call clears the dirty flag and disables Apply, which is why both are
                    // set again at the end of this handler.
                    LoadAESEncryptionKey(cmbReplaceAESKeySize.SelectedIndex);

                    // Key IDs belong to one key size, so a size other than the last loaded or
                    // saved one, or an empty selection, falls back to the default key. For
                    // example, a baseline of 1 and a new index of 3 resets the key.
                    if (cmbReplaceAESKeySize.SelectedIndex != oldAESKeySizeData || cmbReplaceAESKey.SelectedItem == null)
                    {
                        cmbReplaceAESKey.SelectedItem = Constants.DefaultAESKeyName;
                    }
                }
                else
                {
                    // Index 0 builds the default-only list directly without querying the database.
                    cmbReplaceAESKey.Items.Clear();
                    cmbReplaceAESKey.Items.Add(Constants.DefaultAESKeyName);
                    cmbReplaceAESKey.SelectedItem = Constants.DefaultAESKeyName;
                }
                
                // Must come after LoadAESEncryptionKey, which would otherwise leave the change
                // unmarked.
                m_bDirtyReportingDestination = true;
                btnApply.Enabled = true;

            }
            catch (Exception exception)
            {
                throw exception;

            }
        }


        /// <summary>
        /// Handles chkEnableReplaceSupervisionTime_CheckStateChanged event.
        /// </summary>

        private void chkEnableReplaceSupervisionTime_CheckStateChanged(object sender, System.EventArgs e)
        {
            // The replacement supervision combo is usable only while its checkbox is checked.
            if (chkEnableReplaceSupervisionTime.Checked == false)
            {
                cmbReplaceSupervisionTime.Enabled = false;
            }
            else
            {
                cmbReplaceSupervisionTime.Enabled = true;
            }

            m_bDirtyReportingDestination = true;
            btnApply.Enabled = true;
        }
        #region event controls


		/// <summary>
		/// Any edit disables Activate until the edit is saved, re-enables Delete, and marks the tab
		/// as changed; the handlers below do the same for the other fields.
		/// </summary>
		private void txtSourceNetworkAddreess_TextChanged(object sender, System.EventArgs e)
		{
			btnActivateInstruction.Enabled = false;
			btnDeleteInstruction.Enabled = true;
			m_bDirtyReportingDestination = true;
			btnApply.Enabled = true;

		}

		private void txtReplaceNetworkAddress_TextChanged(object sender, System.EventArgs e)
		{
			btnActivateInstruction.Enabled = false;
			btnDeleteInstruction.Enabled = true;
			m_bDirtyReportingDestination = true;
			btnApply.Enabled = true;
		}

		private void txtSourcePort_TextChanged(object sender, System.EventArgs e)
		{
			btnActivateInstruction.Enabled = false;
			btnDeleteInstruction.Enabled = true;
			m_bDirtyReportingDestination = true;
			btnApply.Enabled = true;
		}

		private void txtReplacePortNumber_TextChanged(object sender, System.EventArgs e)
		{
			btnActivateInstruction.Enabled = false;
			btnDeleteInstruction.Enabled = true;
			m_bDirtyReportingDestination = true;
			btnApply.Enabled = true;
		}

		private void cmbSourceSupervisionTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnActivateInstruction.Enabled = false;
			btnDeleteInstruction.Enabled = true;
			m_bDirtyReportingDestination = true;
			btnApply.Enabled = true;
		}

		/// <summary>
		/// This also fires when LoadAESEncryptionKey changes the selection, and that method clears
		/// the flag again afterwards.
		/// </summary>
		private void cmbReplaceAESKey_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnActivateInstruction.Enabled = false;
			btnDeleteInstruction.Enabled = true;
			m_bDirtyReportingDestination = true;
			btnApply.Enabled = true;
		}

		private void cmbReplaceSupervisionTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnActivateInstruction.Enabled = false;
			btnDeleteInstruction.Enabled = true;
			m_bDirtyReportingDestination = true;
			btnApply.Enabled = true;
		}

		#endregion 


		#region Function
        /// <summary>
        /// Disables the four combo boxes but leaves their checkboxes untouched.
        /// </summary>
        private void InitializeReportingDestinationControls()
        {
            cmbReplaceAESKey.Enabled = false;
            cmbReplaceAESKeySize.Enabled = false;
            cmbReplaceSupervisionTime.Enabled = false;
            cmbSourceSupervisionTime.Enabled = false;
        }

		/// <summary>
		/// Used after a successful save: both instruction groups are locked, Edit and Activate
		/// become available, and Delete is disabled.
		/// </summary>
		private void DisableReportingDestinationControls()
		{

			gpFindInstruction.Enabled = false;
			gpReplaceInstruction.Enabled = false;
			btnEditInstruction.Enabled = true;
			btnActivateInstruction.Enabled = true;
			btnDeleteInstruction.Enabled = false;

		}

		#endregion


		/// <summary>
		/// Rejects every key that is neither a digit nor a control character, so typed letters
		/// never reach the box; control keys such as Backspace still work.
		/// </summary>
		private void txtSourcePort_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{				
			if( !Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) )
			{
				e.Handled = true;
			}

		
		}


		private void txtReplacePortNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) )
			{
				e.Handled = true;
			}
		}

        #region Configure Panels
        /// <summary>
        /// Needs at least one panel in the database and a count of unattended panels set by
        /// dgFirmwareFilesClicked. A count of zero shows an information message instead of opening
        /// the dialog, and any exception is logged but not rethrown.
        /// </summary>
        private void btnConfigurePanelsForFWSend_Click(object sender, System.EventArgs e)
        {
            try
            {                
                if (CDatabaseManager.GetInstance().GetRowCount(TableType.Panel_RowCount) > 0)
                {
                    if(unattendedPanelCount == 0 )
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.ResourceStrings.strBulkPanelOperation_noPanelTooltip),
                                              m_oResourceManger.GetResourceString(Constants.ResourceStrings.strInformation), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        frmBulkPanelConfigFWSend panelConfigFWSend = new frmBulkPanelConfigFWSend();
                        // Set on the class, not the instance, before the panel type list is
                        // loaded.
                        frmBulkPanelConfigFWSend.selectedFirmwareVersion = this.selectedFirwmareversion;
                        panelConfigFWSend.LoadPanelTypeDropDown(panelGroupselected);
                        // Runs modally, so the status button below is refreshed only after the
                        // dialog closes.
                        panelConfigFWSend.ShowDialog();

                        UpdateFWupdateStatusButton();
                    }
                }
                else
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.ResourceStrings.strRegularPanelOperationNoMatchingFirmwareFileText),
                                      m_oResourceManger.GetResourceString(Constants.ResourceStrings.strError), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, Constants.strRAMVMainform, Constants.strLoadAction);
            }
        }

        #endregion

        #region Firmware update Status

        /// <summary>
        /// Opens the firmware status dialog modally.
        /// </summary>
        private void btnPanelFWSendStatus_Click(object sender, System.EventArgs e)
        {
            RAMVMain.FirmwareStatusDialog panelFWSendStatus = new FirmwareStatusDialog();
            panelFWSendStatus.ShowDialog();
        }
        #endregion

        /// <summary>
        /// method to check, if the current reporting destination values are same as default one or not
        /// </summary>
        /// <returns>true if values are default</returns>
        public bool CheckDefaultReportingDestination() 
        {
            // Returns true only when every listed control holds its default, including the default
            // AES entry at index 0; SelectedItem must not be null for the key check.
            if ((txtSourceNetworkAddreess.Text == Constants.DefaultNetworkAddressValue) &&
                (txtSourcePort.Text == Constants.DefaultPortNumberValue) &&
                (chkEnableSourceSupervisionTime.Checked == false) &&
                (cmbReplaceSupervisionTime.SelectedIndex==(int)SupervisionTimeType.None) &&            
                (txtReplaceNetworkAddress.Text == Constants.DefaultNetworkAddressValue) &&
                (txtReplacePortNumber.Text == Constants.DefaultPortNumberValue) &&
                (chkEnableAESKeySize.Checked == false) &&
                (cmbReplaceAESKey.SelectedIndex==0) &&
                (cmbReplaceAESKey.SelectedItem.ToString() == Constants.DefaultAESKeyName) &&
                (chkEnableReplaceSupervisionTime.Checked == false) &&
                (cmbReplaceSupervisionTime.SelectedIndex == (int)SupervisionTimeType.None)
                )
            {
                return true;

            }

            return false;
        }

        #region Panel FW Files
        private void dgFirmwareFilesClicked(object sender, System.EventArgs e)
        {
            try
            {
                // The grid's data source is read as a DataView, and the current cell's row number
                // is used to index that view.
                System.Data.DataView dv = (System.Data.DataView)this.dgFirmwareFiles.DataSource;
                int currentRow = this.dgFirmwareFiles.CurrentCell.RowNumber;

                if (dv.Count > 0)
                {
                    System.Data.DataRowView dr = dv[currentRow];

                    // The chosen firmware version is stored both on the form and on
                    // PanelFWMapping, for the bulk send dialog.
                    selectedFirwmareversion = dr[Constants.Columns.strfirmware_version].ToString();
                    PanelFWMapping.SelectedFirmwareVersion = selectedFirwmareversion;

                    panelGroupselected = dr[Constants.Columns.strpanel_type_group].ToString();

                    // Queries the selected panel group and stores its unattended configured count,
                    // which btnConfigurePanelsForFWSend_Click checks.
                    objpanelconfigdboperation = new BulkPanelConfigureFWSendDBOperation();
                    objpanelconfigdboperation.GetPanelFWUpdateDetails(panelGroupselected);
                    unattendedPanelCount = objpanelconfigdboperation.unattendedConfiguredCount;

                    btnConfigurePanelsForFWSend.Visible = true;
                    btnPanelFWSendStatus.Visible = true;

                    //13808 & 13812 PRS17 and PRS26 should be enabled all time
                    if (Convert.ToInt32(panelGroupselected) == (int)PanelType.PRS17 || Convert.ToInt32(panelGroupselected) == (int)PanelType.PRS26)//#18907
                    {
                        btnConfigurePanelsForFWSend.Enabled = true;
                    }
                    else
                    {
                        btnConfigurePanelsForFWSend.Enabled = false;
                    }
                }
                else
                {
                    // An empty view disables the configure button but leaves the visibility of
                    // both buttons unchanged.
                    btnConfigurePanelsForFWSend.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                logInfo.WriteExceptionLog(exc, Constants.strRAMVMainform, Constants.strLoadAction);
            }
        }
        #endregion

        /// <summary>
        /// Method to update FW update status button.
        /// </summary>
        public void UpdateFWupdateStatusButton()     
        {
            try
            {
                BulkPanelConfigureFWSendDBOperation objBulkPanelConfigFWSendDBOperation = new BulkPanelConfigureFWSendDBOperation();
                // The status button is enabled only when the database reports firmware status
                // information; if the call throws, the exception is logged and the button keeps
                // its state.
                if (objBulkPanelConfigFWSendDBOperation.GetPanelFirmwareStatusInfo() == true)
                {
                    btnPanelFWSendStatus.Enabled = true;
                }
                else
                {
                    btnPanelFWSendStatus.Enabled = false;
                }

            }

            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, Constants.strRAMVMainform, Constants.strLoadAction);
            }
        }
    }
}
