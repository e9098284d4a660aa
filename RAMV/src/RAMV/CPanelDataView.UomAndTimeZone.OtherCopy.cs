/*
 * Loads one account record into the panel dialog, switches the dialog between view and edit, and
 * handles the account's panel-type change, the UOM tab and the time-zone picker. Setting Data
 * fills the screen, and AllowDataEdit retitles the dialog and refreshes control access. Changing
 * the panel type is a two-step sequence: ChangePanelType lists the allowed target types with the
 * current type at index 0. ChangePifDataFile then converts a temporary DAT copy of the account to
 * the chosen type and can file a renamed backup account. UpdateUOMControls decodes an integer
 * action mask into combo and check-box choices, BuildActionMask encodes those choices back, and
 * WriteUOMInfoInDatabase stores the mask with a zone offset. The time-zone combo shares the
 * bKeyDown and bKeyEnter flags between its KeyDown and SelectedIndexChanged handlers, so keyboard
 * and mouse selection each take their own path.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Data.Common;
using System.Management;
using System.Security.Cryptography;
using Microsoft.Win32;
using RAMV.DataBaseManager;
using RAMV.ExceptionHandler;
using RAMVMain;
using Strings = RAMV.CGlobalizationHelper;

namespace RAMV
{
	public partial class CPanelDataView : CBaseDataViewDialog
	{
		#region Class Definition...Begin
		/// <summary>
		/// Setting this stores the flag and rebuilds the window title from two resource strings
		/// joined by the binding space: the account word, then either the edit word or the view
		/// word.
		/// </summary>
		public override bool AllowDataEdit
		{
			set
			{
				m_bAllowDataEdit = value;
				if(m_bAllowDataEdit)
				{
					this.Text = m_oResourceManger.GetResourceString (Strings.RESOURCE_STRING_32019, Strings.DEFAULT_STRING_ACCOUNT) + Strings.DEFAULT_STRING_BINDIG_SPACE +
						m_oResourceManger.GetResourceString (Strings.RESOURCE_STRING_40218, Strings.DEFAULT_STRING_EDIT);
				}
				else
				{
					this.Text = m_oResourceManger.GetResourceString (Strings.RESOURCE_STRING_32019, Strings.DEFAULT_STRING_ACCOUNT) + Strings.DEFAULT_STRING_BINDIG_SPACE +
						m_oResourceManger.GetResourceString (Strings.RESOURCE_STRING_40217, Strings.DEFAULT_STRING_VIEW);
				}

                // Runs on every set, even when the value is unchanged, so control access is
                // refreshed each time the property is assigned.
                UpdateScreenAccess();
			}
            get { return m_bAllowDataEdit; }
		}

		public override bool IsNew
		{
			set
			{
				m_bIsNew = value;
			}
            get { return m_bIsNew; }
		}

		/// <summary>
		/// The getter hands back the live account object rather than a copy.
		/// </summary>
		public override object Data
		{
			get{ return m_oPanelData; }
			set
			{
				// Any object that is not a CAccountData throws InvalidCastException here, before
				// any screen work is done.
				m_oPanelData = (RAMV.DataStorage.CAccountData)value;
				// The flag stays true only while PopulateScreenWithData runs, so handlers fired by
				// the population can tell a programmatic load from a user edit.
				m_bLoadFirstTime = true;
				PopulateScreenWithData();
				m_bLoadFirstTime = false;
			}
		}

		#endregion Class Definition...End

		/// <summary>
		/// Fills cmbKey only when it is empty, so repeated calls add nothing. It first adds a
		/// localized default entry. It then adds one entry per key from GetEncryptionKeys, built as
		/// the key ID, the comma-space separator and the key name. When the list is null or empty,
		/// only the default entry remains.
		/// </summary>
		private void UpdateEncryptionKey()
		{            
			string str = Strings.DEFAULT_STRING_BLANK;
			RAMV.ConfigurationSettings.CEncryptionSettings oEncryptionSettings = RAMV.ConfigurationSettings.CEncryptionSettings.GetInstance();
			
			if (cmbKey.Items.Count <= 0)
			{
				cmbKey.Items.Add (m_oResourceManger.GetResourceString (Strings.RESOURCE_STRING_32141, Strings.RESOURCE_STRING_33943)); //Default)
				List<RAMV.DataStorage.CEncryptionData> oList = oEncryptionSettings.GetEncryptionKeys(128);
				if (oList != null)
				{
					if(oList.Count > 0)
					{
						foreach( RAMV.DataStorage.CEncryptionData oEncryptionData in oList)
						{
							str = oEncryptionData.ID.ToString() + Strings.DEFAULT_STRING_COMMA_SPACE + oEncryptionData.Name;
							cmbKey.Items.Add(str);
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills cmbDataLock with a blank first entry plus one "ID, name" entry per data-lock
		/// setting. Items are read one-based, from 1 through Count. After one fill the combo holds
		/// Count + 1 items, so the guard stops a refill. For example, with 3 settings the combo
		/// gets 4 items, and the next call sees 4 &lt; 3 as false.
		/// </summary>
		private void UpdateDataLock()
		{
			string str = Strings.DEFAULT_STRING_BLANK;
			RAMV.ConfigurationSettings.CDatalockSettings oDatalockSettings = RAMV.ConfigurationSettings.CDatalockSettings.GetInstance();
			
			if (cmbDataLock.Items.Count < oDatalockSettings.Count)
			{
				cmbDataLock.Items.Add (DEFAULT_STRING_BLANK);
				for (short nCount = 1; nCount <= oDatalockSettings.Count; nCount++)
				{
					str = oDatalockSettings.Items(nCount).ID.ToString() + Strings.DEFAULT_STRING_COMMA_SPACE + 
						oDatalockSettings.Items(nCount).Name;
					cmbDataLock.Items.Add(str);
				}
			}
		}	

		/*Change the panel type when the user press the SAVE button
		 * so user can choose new panel type
		 * */
		private void ChangePanelType()
		{
			// Works only for a saved account (non-blank GUID) in edit mode. RequestInfo fills
			// dataArray for the current panel type. Its fourth element is taken as the array of
			// candidate panel-type IDs. A first entry of -1 keeps the read-only label. Any other
			// value shows cmbPanelType, with the current type first and the candidates after it.
			if(m_oPanelData.GUID != Strings.DEFAULT_STRING_BLANK && m_bAllowDataEdit)
			{
				Array dataArray = null;
				RequestInfo (m_oPanelData.PanelType, ref dataArray);
				Array temparray;
				temparray = (Array) dataArray.GetValue (3);
				// The first entry is parsed as Int16, so a non-numeric value throws out of this
				// method.
				if(Int16.Parse(temparray.GetValue(0).ToString()) !=-1)
				{
					lblPanelTypeData.Visible = false;
					cmbPanelType.Visible = true;
					DataTable dataTable = CDatabaseManager.GetInstance().GetDataTable (TableType.PIF_DATA);
					SPanelType panelType;

					// The current type must have a PIF_DATA row; if Select finds none, datarow[0]
					// throws, and this lookup is not inside the try below.
					DataRow[] datarow = dataTable.Select (Strings.DEFAULT_STRING_PANEL_TYPE_LABEL + m_oPanelData.PanelType.ToString());
					panelType.nPanelTypeId = Int16.Parse (datarow[0] [Strings.DEFAULT_STRING_DB_ID]. ToString());
					panelType.sPifDataFile = datarow [0] [Strings.DEFAULT_STRING_FILE_NAME]. ToString();
					panelType.sPanelTypeName = datarow [0] [Strings.DEFAULT_STRING_NAME]. ToString();
					// SPanelType is used without new and filled field by field, so it is a value
					// type. Each Items.Add boxes its own copy, which lets the loop reuse panelType
					// without changing entries already added.
					cmbPanelType.Items.Add (panelType);

					foreach (object item in temparray)
					{
						// Each candidate has its own try. An ID with no PIF_DATA row, or with a
						// non-numeric ID column, is skipped silently while the remaining
						// candidates still load.
						try
						{
						datarow = dataTable.Select (Strings.DEFAULT_STRING_PANEL_TYPE_LABEL + item.ToString());
						panelType.nPanelTypeId = Int16.Parse (datarow[0] [Strings.DEFAULT_STRING_DB_ID]. ToString());
						panelType.sPanelTypeName = datarow [0] [Strings.DEFAULT_STRING_NAME]. ToString();
						panelType.sPifDataFile = datarow [0] [Strings.DEFAULT_STRING_FILE_NAME]. ToString();
						// Candidates in these families get a localized family suffix after a
						// space; any other type keeps its plain database name.
						if(panelType.nPanelTypeId == (int)PanelTypes.SRK1061A ||
							panelType.nPanelTypeId == (int)PanelTypes.SRK1071A ||
							panelType.nPanelTypeId == (int)PanelTypes.SRK1051A)
						{
							panelType.sPanelTypeName += Strings.DEFAULT_STRING_SPACE + m_oResourceManger.GetResourceString(Strings.RESOURCE_STRING_13875, Strings.RESOURCE_STRING_13876);
						}
						else if(panelType.nPanelTypeId == (int)PanelTypes.SRK3000 ||
							panelType.nPanelTypeId == (int)PanelTypes.SRK3001 ||
							panelType.nPanelTypeId == (int)PanelTypes.SRK3002)
						{
							panelType.sPanelTypeName += Strings.DEFAULT_STRING_SPACE + m_oResourceManger.GetResourceString(Strings.RESOURCE_STRING_13873, Strings.RESOURCE_STRING_13874);
						}
						else if(panelType.nPanelTypeId == (int)PanelTypes.SRK1040A ||
							panelType.nPanelTypeId == (int)PanelTypes.SRK1020A ||
							panelType.nPanelTypeId == (int)PanelTypes.SRK1030A)
						{
							panelType.sPanelTypeName += Strings.DEFAULT_STRING_SPACE + m_oResourceManger.GetResourceString(Strings.RESOURCE_STRING_13881, Strings.RESOURCE_STRING_13882);
						}
						else if(panelType.nPanelTypeId == (int)PanelTypes.SRK5010A ||
							panelType.nPanelTypeId == (int)PanelTypes.SRK5020A)
						{
							panelType.sPanelTypeName += Strings.DEFAULT_STRING_SPACE + m_oResourceManger.GetResourceString(Strings.RESOURCE_STRING_13884, Strings.RESOURCE_STRING_13885);
						}
						else if(panelType.nPanelTypeId == (int)PanelTypes.SRK8010A ||
							panelType.nPanelTypeId == (int)PanelTypes.SRK8020A ||
							panelType.nPanelTypeId == (int)PanelTypes.SRK8030A)
						{
							panelType.sPanelTypeName += Strings.DEFAULT_STRING_SPACE + m_oResourceManger.GetResourceString(Strings.RESOURCE_STRING_13879, Strings.RESOURCE_STRING_13880);
						}

						
						cmbPanelType.Items.Add (panelType);

						}
						catch(Exception)
						{}
					}	
					// Index 0 is the current type, so the combo opens on "no change";
					// ChangePifDataFile also returns to index 0 when the user cancels a warning.
					cmbPanelType.SelectedIndex = 0;	
				}
				else
				{
					cmbPanelType.Visible = false;
					lblPanelTypeData.Visible = true;
				}
			}
		}

		/*
		 * Function to change the pif data file and dat file to
		 * the selected new panel type
		 * */
		private bool ChangePifDataFile(int nNewPanelTypeId)
		{
			// Returns true only when the converter succeeds and the follow-up DAT update
			// completes. It returns false when an earlier conversion failure is still flagged,
			// when either warning dialog is cancelled, when Convert returns false, or when the
			// follow-up steps throw. While lblPifUpgradeFailedError is visible, every attempt is
			// refused with an error box.
			if(lblPifUpgradeFailedError.Visible)
			{
				// The Convert.exe failed before !!! Lockout all the control. The user need to do panel reset in order to 
				// load certificate and re-createTempPIF.dat... 
				RAMV.UTIL.CMessageBox.Show(string.Format(Strings.DEFAULT_STRING_PIF_CONVERSION_OLD_CERTIFICATE_INFO, 
					m_oResourceManger.GetResourceString(Strings.RESOURCE_STRING_35322, Strings.RESOURCE_STRING_35344), 
					m_oResourceManger.GetResourceString(Strings.RESOURCE_STRING_35391, Strings.RESOURCE_STRING_35392)), 
					m_oResourceManger.GetResourceString(Strings.DEFAULT_STRING_BLANK, Strings.RESOURCE_STRING_34939), MessageBoxButtons.OK, MessageBoxIcon.Error);

				return false;
			}
			// convert pif data into dat and call pif upgrade to fix bug 11576 
			string tempPifFile = Strings.DEFAULT_STRING_BLANK;
			string tempDatFile = Strings.DEFAULT_STRING_BLANK;
			bool bReturn = false;
			bool bConvertNeedUOM = false;
			bool bV3AccountUpgrade = false;

			// validation according to bug#27478
			if (m_oPanelData.PanelType == (int)PanelTypes.SRK7010A || m_oPanelData.PanelType == (int)PanelTypes.SRK7020A
				|| m_oPanelData.PanelType == (int)PanelTypes.SRK7020A_WithNiceware)
			{
				if (nNewPanelTypeId == (int)PanelTypes.SRK8010A || nNewPanelTypeId == (int)PanelTypes.SRK8020A
					|| nNewPanelTypeId == (int)PanelTypes.SRK8030A || (int)PanelTypes.SRK8020A_WithNiceware == nNewPanelTypeId)
				{
					// warn user that upon conversion residential arming per day has expired
					V3UpgradeWarningMessage oV3UpgradeWarningMsg = new V3UpgradeWarningMessage();
					if (oV3UpgradeWarningMsg.DisplayDialog() == DialogResult.Cancel)
					{
						bReturn = false;
						cmbPanelType.SelectedIndex = 0;
						return(bReturn);
					}
					else
					{
						bV3AccountUpgrade = true;
					}
				}
			}

			// For SRK1080 or SRK1070 targets, or after an accepted V3 warning, the account is
			// cloned before the dialog. The dialog's out value decides whether a converted backup
			// copy is filed after a successful conversion.
			if (nNewPanelTypeId == (int) PanelTypes.SRK1080 || nNewPanelTypeId == (int) PanelTypes.SRK1070 || bV3AccountUpgrade)
			{
				m_oTempPanelData = m_oPanelData.Clone();
				UpgradeWarningMessage upgradeWarningMsg = new RAMVMain.UpgradeWarningMessage();
				if (upgradeWarningMsg.DisplayDialog(out bConvertNeedUOM) == DialogResult.Cancel)
				{
					bReturn = false;
					cmbPanelType.SelectedIndex = 0;
					return(bReturn);
				}
			}


			SPanelType panelType;
			DataTable dataTable = CDatabaseManager.GetInstance().GetDataTable (TableType.PIF_DATA);
			// The target type must have a PIF_DATA row, or datarow[0] throws before any file work
			// starts.
			DataRow[] datarow = dataTable.Select (Strings.DEFAULT_STRING_PANEL_TYPE_LABEL + nNewPanelTypeId.ToString());
			panelType.nPanelTypeId = Int16.Parse (datarow[0] [Strings.DEFAULT_STRING_DB_ID]. ToString());
			panelType.sPifDataFile = datarow [0] [Strings.DEFAULT_STRING_FILE_NAME]. ToString();
			panelType.sPanelTypeName = datarow [0] [Strings.DEFAULT_STRING_NAME]. ToString();

			// Folder and file name are joined by plain concatenation, with no separator added.
			tempPifFile = GlobalSettings.CGlobalSettings.GetTempDATFolder() + panelType.sPifDataFile;
			// Generate Tempary Dat file for conversion;
			RAMV.DatFileIntegration.DatFileOperations oHelper = new RAMV.DatFileIntegration.DatFileOperations();
			
			// CreateTempDat returns the path of a temporary DAT built for this account under
			// ACTIVE_PANEL_GUID. The converter rewrites that file, and UpdateDATFileInDatabase and
			// DeleteTempDatFile later consume and remove it.
			tempDatFile = oHelper.CreateTempDat(m_oPanelData.GUID, ACTIVE_PANEL_GUID);

			Convert.clsConvertMainClass oPifDatConvert = new Convert.clsConvertMainClass();
			// Convert runs on the UI thread, so the wait cursor covers its whole run.
			this.Cursor = Cursors.WaitCursor;

			string sCertificatePath = GlobalSettings.CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.CERTIFICATES);
			// The converter receives the PIF file of the new type, the temporary DAT, the old and
			// new type IDs, and the certificates folder.
			bReturn = oPifDatConvert.Convert(tempPifFile, tempDatFile,m_oPanelData.PanelType ,(short) nNewPanelTypeId, sCertificatePath);

			this.Cursor = Cursors.Arrow;

			if(bReturn)
			{
				try
				{
					// bConvertNeedUOM can be true only when the upgrade dialog above was shown and
					// accepted.
					if(bConvertNeedUOM)
					{
						if(grpUnattendedMode.Enabled)
						{
							// With unattended mode enabled, CLottery.Create is called and the
							// account being filed as the backup gets a fresh work-list GUID.
							RAMV.DataStorage.CLottery.Create();		
							m_oPanelData.WorkListGUID = RAMV.GlobalSettings.CUtility.GetGUID();

						}
						UpdateUOMInfo();
						oCurrentList = CPanelList.GetInstance();				
						// The backup gets a unique name. Its Template points at the clone's GUID,
						// which ties it to the account kept in the dialog.
						m_oPanelData.Name = GetUniquePanelName(m_oPanelData.Name, 0);     //change a unique panel name for backup panel
						m_oPanelData.Template = ((RAMV.DataStorage.CAccountData)m_oTempPanelData).GUID;
						m_oPanelData.IsRemotePasswordNew = false;
						// The live object is registered as a separate panel, and m_oPanelData then
						// switches to the clone taken before the dialog. As a result, the edits
						// made just above stay only on the filed backup.
						oCurrentList.New(m_oPanelData);
						m_oPanelData = (RAMV.DataStorage.CAccountData)m_oTempPanelData;  //swith back the unconvert panel data
					}

					// The converted DAT is stored under the GUID of whatever m_oPanelData now
					// holds, which is the clone when a backup was filed. The temporary file is
					// deleted afterwards.
					oHelper.UpdateDATFileInDatabase(m_oPanelData.GUID, ACTIVE_PANEL_GUID);
					oHelper.DeleteTempDatFile(ACTIVE_PANEL_GUID);

				}
				catch (Exception e)
				{
					// Any failure after a successful conversion turns the result into false and
					// shows the raw exception text.
					bReturn = false;
					MessageBox.Show(e.ToString());
				}
                finally
                {
                    m_oTempPanelData = null;
                }
			}
			return(bReturn);
		}

        /// <summary>
        /// Check is the name is unique, if not return one name with unique surfix
        /// like PanelName_xxx
        /// </summary>
        /// <param name="pnlName"> current panel name </param>
        /// <param name="count"> input 0 in the first time call </param>
        /// <returns></returns>
        private string GetUniquePanelName(string pnlName, int count)
        {
            // Builds a panel name that no PANELS row uses. If the suffix constant is missing, it
            // is appended first. Everything from its last occurrence onward is then dropped to get
            // the base, and base+suffix, base+suffix+"1", base+suffix+"2" and so on are tried
            // until the name filter matches nothing. For example, if base+suffix and
            // base+suffix+"1" both exist, base+suffix+"2" is returned.
            const int BACKUP_PANEL_NAME_LENGTH_LIMIT = 32;  // length limit of panel name

            DataTable dataTable = null;
            dataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PANELS);
            string sNewPanelName = string.Empty;

            if (!pnlName.Contains(Strings.DEFAULT_STRING_SURFIX_UNIQUENAME))
            {
                pnlName += Strings.DEFAULT_STRING_SURFIX_UNIQUENAME;
            }

            // Because everything after the last suffix is dropped, a name that already ends in
            // suffix+"4" is renumbered from the unnumbered candidate upward.
            string szPND = pnlName.Substring(0, pnlName.LastIndexOf(Strings.DEFAULT_STRING_SURFIX_UNIQUENAME));
            string szNewPND = szPND + Strings.DEFAULT_STRING_SURFIX_UNIQUENAME;
            int counter = 1;//to commpute if the name exsit or unique

            bool bLoop = false;//to loop or not

            while (!bLoop)
            {
                // Single quotes are doubled so an apostrophe in a panel name stays inside the
                // DataTable filter's string literal.
                DataRow[] r2 = dataTable.Select(Strings.DEFAULT_STRING_PANEL_NAME_FILTER + szNewPND.Replace("'", "''") + Strings.DEFAULT_STRING_CLOSE);
                if (r2 != null && r2.Length>0)
                {
                    szNewPND = szPND + Strings.DEFAULT_STRING_SURFIX_UNIQUENAME + counter.ToString();
                    counter++;
                }
                else
                {
                    sNewPanelName = szNewPND;
                    bLoop = true;
                }

            }

            // A name of 32 characters or more goes to PanelBackupNameChange, seeded with the
            // account type. OK returns the name the user typed. Any other result returns pnlName,
            // which is the input with the suffix appended if it lacked one.
            if (sNewPanelName.Length >= BACKUP_PANEL_NAME_LENGTH_LIMIT)  // over limit length for backup panel
            {
                PanelBackupNameChange oPanelBackupNameChange = new PanelBackupNameChange();
                oPanelBackupNameChange.pnlBackupAccountType = m_oPanelData.Type;  
                         
                if(oPanelBackupNameChange.DisplayDialog() == DialogResult.OK)
                {
                    pnlName = oPanelBackupNameChange.pnlBackupAccountName;  // display the reset backup name
                }
            }
            else
            {
                pnlName = sNewPanelName;   // a unique name for backup panel
            }

            return pnlName;
        }      

		private void ShowDataLockCombo()
		{
			// Accounts with no panel type leave the data-lock and encryption controls as they are.
			if (m_oPanelData.PanelType == (int) PanelTypes.NONE)
			{
				return;
			}
			Array dataArray = null;
			RequestInfo (m_oPanelData.PanelType, ref dataArray);
            bool bDataLock;
            bool bEncryption;
            // Both flags come from the RequestInfo array at the RequestIndex positions; an element
            // that is not a bool makes the cast throw.
            bDataLock = (bool)dataArray.GetValue((int) RequestIndex.DATALOCK_FOR_PANEL);
            bEncryption = (bool)dataArray.GetValue((int) RequestIndex.ENCRYPTION_FOR_PANEL);

			cmbDataLock.Visible = bDataLock;
			lblDataLock.Visible = bDataLock;
			// A single encryption flag drives both the encryption pair and the key pair, so the
			// key chooser is never shown without the encryption chooser.
			cmbEncryption   .Visible = bEncryption;
			lblEncryption   .Visible = bEncryption;
			cmbKey   .Visible = bEncryption;
			lblKey   .Visible = bEncryption;
		}
		
		private void lblKey_Click(object sender, EventArgs e)
		{
		
		}

		private void cmbKey_SelectedIndexChanged(object sender, EventArgs e)
		{

		}


		private void txtAck1_TextChanged(object sender, EventArgs e)
		{
		}

		private void txtAck1_Enter(object sender, EventArgs e)
		{
			// Stores the value the field holds on entry, which txtAck1_Leave writes back when a
			// new entry is rejected.
			if (txtAck1.Text.Trim() != DEFAULT_STRING_BLANK)
			{
				m_oPanelData.Ack1 =  int.Parse (txtAck1.Text);
			}
		}

		private void txtAck1_Leave(object sender, EventArgs e)
		{
			// Validates only; an accepted value is not copied into Ack1 here. Blank text passes.
			// Values from 5 to 30 inclusive stay: for example, 4 and 31 are replaced by the stored
			// Ack1, while 30 is kept. Out-of-range input is routed through the thrown exception so
			// it shares the message path with non-numeric input.
			try
			{
				if (txtAck1.Text.Trim() != DEFAULT_STRING_BLANK)
				{
					if (int.Parse (txtAck1.Text) < 5 || int.Parse (txtAck1.Text) > 30)
					{
						txtAck1.Text = m_oPanelData.Ack1.ToString();
						throw new RAMVGeneralException (m_oResourceManger.GetResourceString (RESOURCE_STRING_37244, RESOURCE_STRING_37245));
					}
				}
			}
			catch (RAMVGeneralException err)
			{
				CErrorLog.GetInstance().ShowMessage (err);
			}
			catch (FormatException)
			{
				txtAck1.Text = m_oPanelData.Ack1.ToString();
				CErrorLog.GetInstance().ShowMessage (new RAMVGeneralException (m_oResourceManger.GetResourceString (RESOURCE_STRING_37244, RESOURCE_STRING_37245)));
			}
		}

		private void txtAck2_Enter(object sender, EventArgs e)
		{
			// Same entry snapshot as txtAck1_Enter, for Ack2.
			if (txtAck2.Text.Trim() != DEFAULT_STRING_BLANK)
			{
				m_oPanelData.Ack2 =  int.Parse (txtAck2.Text);
			}
		}

		private void txtAck2_Leave(object sender, EventArgs e)
		{
			// Same 5 to 30 inclusive check as txtAck1_Leave, restoring from Ack2 on rejection.
			try
			{
				if (txtAck2.Text.Trim() != DEFAULT_STRING_BLANK)
				{
					if (int.Parse (txtAck2.Text) < 5 || int.Parse (txtAck2.Text) > 30)
					{
						txtAck2.Text = m_oPanelData.Ack2.ToString();
						throw new RAMVGeneralException (m_oResourceManger.GetResourceString (RESOURCE_STRING_37244, RESOURCE_STRING_37245));
					}
				}
			}
			catch (RAMVGeneralException err)
			{
				CErrorLog.GetInstance().ShowMessage (err);
			}
			catch (FormatException)
			{
				txtAck2.Text = m_oPanelData.Ack2.ToString();
				CErrorLog.GetInstance().ShowMessage (new RAMVGeneralException (m_oResourceManger.GetResourceString (RESOURCE_STRING_37244, RESOURCE_STRING_37245)));
			}
		}

		private void txtAck1_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter runs the same validation as leaving the field, without moving focus.
			if (e.KeyCode == Keys.Return)
			{
				txtAck1_Leave(sender, e);
			}
		}

		private void txtAck2_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtAck2_Leave(sender, e);
			}
		}

		private void cmbKey_MouseHover(object sender, EventArgs e)
		{
			// The tooltip is reset to the combo's current text on each hover, so it follows the
			// latest selection.
			m_oToolTip.SetToolTip(cmbKey, cmbKey.Text);
		}

		private void cmbDataLock_MouseHover(object sender, EventArgs e)
		{
			m_oToolTip.SetToolTip(cmbDataLock, cmbDataLock.Text);
		}

		private void nmrHoursUTC_ValueChanged(object sender, EventArgs e)
		{
			// At +13 or -12 hours the minutes are forced to 0 and locked. At any other hour the
			// minutes are editable only in edit mode, so 12 re-enables them when editing and
			// leaves them disabled when viewing.
			if (nmrHoursUTC.Value == 13 || nmrHoursUTC.Value == -12)
			{
				nmrMinUTC.Value = 0;
				nmrMinUTC.Enabled = false;
			}
			else
			{
				nmrMinUTC.Enabled = m_bAllowDataEdit;
			}
		}

        private void UpdateUOMControls()
        {
            #region..Load ComboBoxArming Content
            // Adjusts the UOM combos' item lists for the panel type, resets every choice, and then
            // decodes the stored action mask. The mask comes from the account's UOM record or,
            // when there is none, from registry defaults chosen by panel type. The zone offset
            // goes to udPanelTime.
            if (m_oPanelData.PanelType == (int)PanelTypes.SRK1081A) 
            {
                Load_ComboboxArming();
            }
            #endregion
            #region..Set PanelSync Content
            if (m_oPanelData.PanelType == (int)PanelTypes.SRK1010A)
            {
                
                // The count check adds the extra history entry only once, taking the combo from 2
                // to 3 items so index 2 exists for the partial-only decode below.
                if (cmbHistory.Items.Count == 2)
                {
                    cmbHistory.Items.Add(m_oResourceManger.GetResourceString(RESOURCE_STRING_38585, RESOURCE_STRING_38586));
                }
            }
            #endregion
            #region..Set Panel Sync Content
                if (m_oPanelData.PanelType == (int)PanelTypes.SRK1010A || m_oPanelData.PanelType == (int)PanelTypes.SRK1081A)  
            {
                // Same one-time guard for the fourth panel-sync entry. SRK1010A and SRK1081A get
                // one resource text and the listed other types get another, and index 3 stands for
                // the return or backdoor bit to match.
                if (cmbPanelSync.Items.Count == 3)
                {
                    cmbPanelSync.Items.Add(m_oResourceManger.GetResourceString(RESOURCE_STRING_38599, RESOURCE_STRING_38600));
                }
            }else
                if( m_oPanelData.PanelType== (int)PanelTypes.SRK3002 || m_oPanelData.PanelType == (int)PanelTypes.SRK3001 ||
                m_oPanelData.PanelType == (int)PanelTypes.SRK3000 || m_oPanelData.PanelType == (int)PanelTypes.SRK1051A ||
                    m_oPanelData.PanelType == (int)PanelTypes.SRK1071A || m_oPanelData.PanelType == (int)PanelTypes.SRK1061A ||
				m_oPanelData.PanelType == (int)PanelTypes.SRK1030A ||
                m_oPanelData.PanelType == (int)PanelTypes.SRK1020A || m_oPanelData.PanelType == (int)PanelTypes.SRK1040A ||
                m_oPanelData.PanelType == (int)PanelTypes.SRK5020A || m_oPanelData.PanelType == (int)PanelTypes.SRK5010A)
            {   
                if (cmbPanelSync.Items.Count == 3)
                {
                    cmbPanelSync.Items.Add(m_oResourceManger.GetResourceString(RESOURCE_STRING_38595, RESOURCE_STRING_38596));
                }
            }
            #endregion
            cmbPanelSync.SelectedIndex = 0;
            cmbHistory.SelectedIndex = 0;
            cmbArmingOptions.SelectedIndex = 0; //Arming
            cmbResetWarning.SelectedIndex = 0;
            chkSystemErrors.Checked = false;

            chkSetPanelTime.Checked = false;
            CDatabaseManager oDatabaseMgr = CDatabaseManager.GetInstance();
            // Starts as a blank record keyed by the account GUID. A stored UOM record replaces it,
            // and otherwise only the registry branches below change its zone offset.
            RAMV.DataStorage.CUOMData oUOMData = RAMV.DataStorage.CUOMData.Create();
            oUOMData.ActionMask = 0;
            oUOMData.GUID = m_oPanelData.GUID;
            int lActionMask;

            try
            {
                oUOMData = (RAMV.DataStorage.CUOMData) oDatabaseMgr.GetRecord(DataBaseManager.DataType.UOM,
                    oUOMData.GUID.ToString());
                lActionMask = oUOMData.ActionMask;
            }
            catch (NoRecordException)
            {
                lActionMask = 0;
                // Registry defaults are read only when the UOM key exists under HKLM; otherwise
                // the mask stays 0. Each value is parsed with Int32.Parse, so a stored value that
                // is not a whole number throws out of this method.
                if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Strings.REGISTRY_KEY_UOM) != null)
                {
                    if (m_oPanelData.PanelType == (int)PanelTypes.SRK1081A)
                        lActionMask = Int32.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(Strings.REGISTRY_UOM_ARMING,Strings.DEFAULT_STRING_ZERO));
                    else
                        if (m_oPanelData.PanelType == (int)PanelTypes.SRK1010A)
                        lActionMask =
                            Int32.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(Strings.REGISTRY_UOM_HISTORY,Strings.DEFAULT_STRING_ZERO));
                    else
                        if (m_oPanelData.PanelType == (int)PanelTypes.SRK1030A ||
                            m_oPanelData.PanelType == (int)PanelTypes.SRK1020A ||
                            m_oPanelData.PanelType == (int)PanelTypes.SRK1040A ||
                            m_oPanelData.PanelType == (int)PanelTypes.SRK5020A ||
                            m_oPanelData.PanelType == (int)PanelTypes.SRK5010A)
                    {
                        oUOMData.UOMZoneOffset =Int32.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(Strings.REGISTRY_UOM_SRK5_ZONE_OFFSET, Strings.DEFAULT_STRING_ZERO));
                        lActionMask = Int32.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(Strings.REGISTRY_UOM_SRK_PANEL_UNDER_5_0, Strings.DEFAULT_STRING_ZERO));
                    }
                    else
                        if( m_oPanelData.PanelType== (int)PanelTypes.SRK7020A ||
                            m_oPanelData.PanelType == (int)PanelTypes.SRK7020A_WithNiceware ||
                            m_oPanelData.PanelType == (int)PanelTypes.SRK7010A ||
                            m_oPanelData.PanelType == (int)PanelTypes.SRK8020A ||
                            m_oPanelData.PanelType == (int)PanelTypes.SRK8030A ||
                            m_oPanelData.PanelType == (int)PanelTypes.SRK8010A ||
                            m_oPanelData.PanelType == (int)PanelTypes.SRK8020A_WithNiceware)
                        {
                            oUOMData.UOMZoneOffset =
                                Int32.Parse(
                                    RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(
                                        Strings.REGISTRY_UOM_SRK_GENSAFETY_ZONE_OFFSET, Strings.DEFAULT_STRING_ZERO));
                            lActionMask = Int32.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(Strings.REGISTRY_UOM_SRK_GENSAFETY_STICKYBIT_MASK, Strings.DEFAULT_STRING_ZERO));
                        }
                    else
                        if (m_oPanelData.PanelType == (int)PanelTypes.SRK1070 ||
                            m_oPanelData.PanelType == (int)PanelTypes.SRK1080
                            )
                        {
                            oUOMData.UOMZoneOffset = 0;
                            lActionMask = Int32.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(Strings.REGISTRY_UOM_SRK_RESIDENTIALGENERAL_STICKYBIT_MASK, Strings.DEFAULT_STRING_ZERO));
                        }
                    else
                        if (cboPanelVersion.SelectedIndex == 1) //V3+
                    {
                        if (m_oPanelData.PanelType == (int) PanelTypes.SRK3002 ||
                            m_oPanelData.PanelType == (int) PanelTypes.SRK3001 ||
                            m_oPanelData.PanelType == (int) PanelTypes.SRK3000 ||
                            m_oPanelData.PanelType == (int) PanelTypes.SRK1051A ||
                            m_oPanelData.PanelType == (int) PanelTypes.SRK1071A ||
                            m_oPanelData.PanelType == (int) PanelTypes.SRK1061A)
                        {
                            lActionMask = Int32.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(Strings.REGISTRY_UOM_V3PLUS_V335_STICKYBIT_MASK, Strings.DEFAULT_STRING_ZERO));
                            oUOMData.UOMZoneOffset =
                                Int32.Parse(
                                    RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(
                                        Strings.REGISTRY_UOM_V3PLUS_V34_ZONE_OFFSET, Strings.DEFAULT_STRING_ZERO));
                        }
                    }

                }
            }

            // Sync bits are tested in priority order: return, then backdoor (both map to index 3),
            // then stop (2), then normal (1), else 0. A mask with several sync bits shows only the
            // first match.
            if ((lActionMask & RAMV.DataStorage.CUOMData.UOM_PANELSYNC_RETURNBIT_MASK) ==
                RAMV.DataStorage.CUOMData.UOM_PANELSYNC_RETURNBIT_MASK)
            {
                cmbPanelSync.SelectedIndex = 3;
            }
            else if ((lActionMask & RAMV.DataStorage.CUOMData.UOM_PANELSYNC_BACKDOORBIT_MASK) ==
                RAMV.DataStorage.CUOMData.UOM_PANELSYNC_BACKDOORBIT_MASK)
                {
                    cmbPanelSync.SelectedIndex = 3;
                }
            else if ((lActionMask & RAMV.DataStorage.CUOMData.UOM_PANELSYNC_STOPBIT_MASK) ==
                RAMV.DataStorage.CUOMData.UOM_PANELSYNC_STOPBIT_MASK)
            {
                cmbPanelSync.SelectedIndex = 2;
            }
            else if ((lActionMask & RAMV.DataStorage.CUOMData.UOM_PANELSYNC_INORMAL_MASK) ==
                RAMV.DataStorage.CUOMData.UOM_PANELSYNC_INORMAL_MASK)
            {
                cmbPanelSync.SelectedIndex = 1;
            }
            else
            {
                cmbPanelSync.SelectedIndex = 0;
            }
            
            // Partial-only takes precedence over full-only, so a mask with both shows index 2.
            if ((lActionMask & RAMV.DataStorage.CUOMData.UOM_HISTORY_RETRIEVAL_PARTIAL_ONLY_MASK) ==
                RAMV.DataStorage.CUOMData.UOM_HISTORY_RETRIEVAL_PARTIAL_ONLY_MASK)
            {
                cmbHistory.SelectedIndex = 2;
            }
            else
            {
                if ((lActionMask & RAMV.DataStorage.CUOMData.UOM_HISTORY_RETRIEVAL_FULL_ONLY_MASK) ==
                    RAMV.DataStorage.CUOMData.UOM_HISTORY_RETRIEVAL_FULL_ONLY_MASK)
                {
                    cmbHistory.SelectedIndex = 1;
                }
                else
                {
                    cmbHistory.SelectedIndex = 0;
                }
                
            }

            if ((lActionMask & RAMV.DataStorage.CUOMData.UOM_SETPANELTIME_MASK) ==
                RAMV.DataStorage.CUOMData.UOM_SETPANELTIME_MASK)
            {                
                chkSetPanelTime.Checked = true;
            }
            else
            {
                chkSetPanelTime.Checked = false;
            }          

            // == binds tighter than &, so each test reads as (bit present) AND (type check). The
            // arm/disarm-without-PIN bit selects arming index 3 only for SRK1081A.
            if ((lActionMask & RAMV.DataStorage.CUOMData.UOM_ARMINGOPTIONS_ARMSTAY_MASK) ==
                RAMV.DataStorage.CUOMData.UOM_ARMINGOPTIONS_ARMSTAY_MASK)
            {
                cmbArmingOptions.SelectedIndex = 1;
            }
            else
            {
                if ((lActionMask & RAMV.DataStorage.CUOMData.UOM_ARMINGOPTIONS_ARMINSTANT_MASK) ==
                    RAMV.DataStorage.CUOMData.UOM_ARMINGOPTIONS_ARMINSTANT_MASK)
                {
                    cmbArmingOptions.SelectedIndex = 2;
                }
                else
                 if ((lActionMask & RAMV.DataStorage.CUOMData.UOM_ARMINGOPTION_ARMDISARMWITHOUTPIN_MASK) ==
               RAMV.DataStorage.CUOMData.UOM_ARMINGOPTION_ARMDISARMWITHOUTPIN_MASK &
               m_oPanelData.PanelType == (int)PanelTypes.SRK1081A)
                {
                    cmbArmingOptions.SelectedIndex = 3;
                }
                else
                {
                    cmbArmingOptions.SelectedIndex = 0;
                }
                
            }

            if ((lActionMask & RAMV.DataStorage.CUOMData.UOM_ARMINGOPTIONS_WARNING_MASK) ==
                RAMV.DataStorage.CUOMData.UOM_ARMINGOPTIONS_WARNING_MASK)
            {
                cmbResetWarning.SelectedIndex = 2;
            }
            else
            {
                if ((lActionMask & RAMV.DataStorage.CUOMData.UOM_ARMINGOPTIONS_PIN_MASK) ==
                    RAMV.DataStorage.CUOMData.UOM_ARMINGOPTIONS_PIN_MASK)
                {
                    cmbResetWarning.SelectedIndex = 1;
                }
                else
                {
                    cmbResetWarning.SelectedIndex = 0;
                }
            }

            // The same arm/disarm-without-PIN bit has a second meaning. On every type other than
            // SRK1081A it checks chkSystemErrors instead of choosing an arming option.
            if ((lActionMask & RAMV.DataStorage.CUOMData.UOM_ARMINGOPTION_ARMDISARMWITHOUTPIN_MASK) ==
               RAMV.DataStorage.CUOMData.UOM_ARMINGOPTION_ARMDISARMWITHOUTPIN_MASK &
               !(m_oPanelData.PanelType == (int)PanelTypes.SRK1081A))
            {
                chkSystemErrors.Checked = true;
            }
            else
            {
                chkSystemErrors.Checked = false;
            }

            if (m_oPanelData != null)
            {
                // The zone offset is whatever the record or the matching registry branch supplied.
                udPanelTime.Value = oUOMData.UOMZoneOffset;
            }
            else
            {
                udPanelTime.Value = 0;
            }
        }

        private int BuildActionMask()
        {
            // Encodes the UOM controls back into a mask by adding one constant per chosen option,
            // mirroring UpdateUOMControls. Index 0 and unchecked boxes add nothing. For example,
            // sync index 2, history index 1 and set-panel-time checked give STOPBIT + FULL_ONLY +
            // SETPANELTIME. Adding equals a bitwise OR only when each constant is added once and
            // the constants share no bits.
            int oUOM = 0;

            oUOM = 0;
            if (cmbPanelSync.SelectedIndex == 1)
            {
                oUOM += RAMV.DataStorage.CUOMData.UOM_PANELSYNC_INORMAL_MASK;
            }
            else
            {                
                if (cmbPanelSync.SelectedIndex == 2)
                {
                    oUOM += RAMV.DataStorage.CUOMData.UOM_PANELSYNC_STOPBIT_MASK;
                }
                else
                {
                    if (cmbPanelSync.SelectedIndex == 3)
                    {                        
                        // Index 3 becomes the return bit on SRK1081A and SRK1010A and the backdoor
                        // bit on every other type, matching the decode order in UpdateUOMControls.
                        oUOM += m_oPanelData.PanelType == (int)PanelTypes.SRK1081A ||
                                m_oPanelData.PanelType == (int)PanelTypes.SRK1010A ? 
                                    DataStorage.CUOMData.UOM_PANELSYNC_RETURNBIT_MASK : 
                                    DataStorage.CUOMData.UOM_PANELSYNC_BACKDOORBIT_MASK;                        
                    }
                }
            }
            
            if (cmbHistory.SelectedIndex == 2)
            {                
                oUOM+=RAMV.DataStorage.CUOMData.UOM_HISTORY_RETRIEVAL_PARTIAL_ONLY_MASK;
            }
            else
            {
                if (cmbHistory.SelectedIndex == 1)
                {
                    oUOM+=RAMV.DataStorage.CUOMData.UOM_HISTORY_RETRIEVAL_FULL_ONLY_MASK;
                }
            }
            if (chkSetPanelTime.Checked)
            {
                oUOM+=RAMV.DataStorage.CUOMData.UOM_SETPANELTIME_MASK;
            }

            if (cmbArmingOptions.SelectedIndex == 1)
            {
                oUOM += RAMV.DataStorage.CUOMData.UOM_ARMINGOPTIONS_ARMSTAY_MASK;
            }
            else
            {
                if (cmbArmingOptions.SelectedIndex == 2)
                {
                    oUOM += RAMV.DataStorage.CUOMData.UOM_ARMINGOPTIONS_ARMINSTANT_MASK;
                }
                else
                {
                    if (cmbArmingOptions.SelectedIndex == 3)
                    {
                        oUOM += RAMV.DataStorage.CUOMData.UOM_ARMINGOPTION_ARMDISARMWITHOUTPIN_MASK;
                    }
                    
                }
            }

            if (cmbResetWarning.SelectedIndex == 1)
            {
                oUOM+=RAMV.DataStorage.CUOMData.UOM_ARMINGOPTIONS_PIN_MASK;
            }
            else
            {
                if (cmbResetWarning.SelectedIndex == 2)
                {
                    oUOM+=RAMV.DataStorage.CUOMData.UOM_ARMINGOPTIONS_WARNING_MASK;
                }
            }

            if (chkSystemErrors.Checked)
            {
                oUOM += RAMV.DataStorage.CUOMData.UOM_ARMINGOPTION_ARMDISARMWITHOUTPIN_MASK;
            }          

            return oUOM;
        }

        private void WriteUOMInfoInDatabase(int lActionMask, int lZoneOffset)
        {
            // Builds a fresh record from the arguments plus the account GUID and panel type.
            // GetRecord only probes whether the row exists: on NoRecordException the row is
            // inserted first. SetRecord then runs in both cases, so a new row is written twice
            // with the same values. Other exceptions propagate.
            CDatabaseManager oDatabaseMgr = CDatabaseManager.GetInstance();
            RAMV.DataStorage.CUOMData oUOMData = RAMV.DataStorage.CUOMData.Create();
            oUOMData.ActionMask = lActionMask;
            oUOMData.GUID = m_oPanelData.GUID;
            oUOMData.PanelID = (int)m_oPanelData.PanelType;
            oUOMData.UOMZoneOffset = lZoneOffset;

            try
            {
                oDatabaseMgr.GetRecord(RAMV.DataBaseManager.DataType.UOM,oUOMData.GUID.ToString() );                
            }
            catch (NoRecordException)
            {
                oDatabaseMgr.InsertRecord(RAMV.DataBaseManager.DataType.UOM, oUOMData);
            }
            oDatabaseMgr.SetRecord(RAMV.DataBaseManager.DataType.UOM, oUOMData);
        }

        private void Load_ComboboxArming()
        {
            // Rebuilds the arming list from scratch, so repeated calls never duplicate entries.
            // SRK1010A gets three entries and every other type gets four, and only the four-entry
            // list has the index 3 that the arm/disarm-without-PIN bit decodes to.
            cmbArmingOptions.Items.Clear();
            cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(RESOURCE_STRING_38592, RESOURCE_STRING_38593));
            if (m_oPanelData.PanelType == (int)PanelTypes.SRK1010A)
            {
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(RESOURCE_STRING_38601, RESOURCE_STRING_38602));
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(RESOURCE_STRING_38609, RESOURCE_STRING_38610));
                return;
            }
            cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(RESOURCE_STRING_38603, RESOURCE_STRING_38604));
            cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(RESOURCE_STRING_38605, RESOURCE_STRING_38606));
            cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(RESOURCE_STRING_38607, RESOURCE_STRING_38608));
        }

        private void cbotimezone_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Does nothing while the list is dropped down. Otherwise it takes one of three paths.
            // After a Down key (bKeyDown), it shows the country of the selected zone, or the next
            // listed country when the item has no Col1. After a mouse click, it shows the country
            // row of the selected zone. Right after Enter, it only clears bKeyEnter because
            // KeyDown already did the work.
            if (!cbotimezone.DroppedDown)
            {
                if (bKeyDown)
                {
                    string sCol2 = cbotimezone.SelectedItem.Col2;

                    // The single-quote constant inside Col2 is swapped for the double-quote
                    // constant, and the filter is closed with the single-quote constant.
                    string sFilter = Strings.DEFAULT_STRING_TIME_ZONE_FILTER +
                        sCol2.Replace(DEFAULT_STRING_SINGLE_QUOTE, DEFAULT_STRING_DOUBLE_QUOTE) +
                        DEFAULT_STRING_SINGLE_QUOTE;

                    // The first column of the first dataComplete row for the zone is taken as its
                    // country; with no matching row, [0] throws.
                    string sCountry = dataComplete.Select(sFilter)[0].ItemArray[0].ToString();
                    int count = dataTable.Rows.Count;
                    int oldIndex = 0;
                    // The loop stops at count - 1, so an unmatched country leaves oldIndex on the
                    // last row. For example, with 5 rows and no match, oldIndex ends at 4.
                    for (oldIndex = 0; oldIndex < count - 1; oldIndex++)
                    {
                        if (dataTable.Rows[oldIndex][0].ToString() == sCountry)
                        {
                            break;
                        }
                    }

                    string sNextCountry = sCountry;
                    if (cbotimezone.SelectedItem.Col1 == DEFAULT_STRING_BLANK)
                    {
                        count = dataTable.Rows.Count;
                        // The loop walks forward to the next country that is non-blank and
                        // different. For rows A, blank, A, B, starting at A it skips the blank and
                        // the repeat A and stops on B. When nothing qualifies, sNextCountry holds
                        // the last row's value.
                        for (; oldIndex < count - 1; oldIndex++)
                        {
                            sNextCountry = dataTable.Rows[oldIndex + 1][0].ToString();
                            if (sNextCountry != sCountry && sNextCountry != DEFAULT_STRING_BLANK)
                            {
                                break;
                            }
                        }
                    }

                    if (oldIndex != -1)
                    {
                        // The handler is detached while Text is set, so the assignment cannot
                        // re-enter this method.
                        cbotimezone.SelectedIndexChanged -= new EventHandler(cbotimezone_SelectedIndexChanged);
                        if (sNextCountry != DEFAULT_STRING_BLANK)
                            cbotimezone.Text = sNextCountry;
                        else
                            cbotimezone.Text = sCountry;

                        cbotimezone.SelectedIndexChanged += new EventHandler(cbotimezone_SelectedIndexChanged);

                    }
                    // The region box shows Col2 trimmed, whichever country was written into the
                    // combo text.
                    txtRegionName.Text = cbotimezone.SelectedItem.Col2.Trim();
                    bKeyDown = false;
                }
                else
                {
                    if (!bKeyEnter)   // mouse click function
                    {
                        string sCol2 = cbotimezone.SelectedItem.Col2;
                        txtRegionName.Text = cbotimezone.SelectedItem.Col2.Trim();
                        string sFilter = Strings.DEFAULT_STRING_TIME_ZONE_FILTER +
                            sCol2.Replace(DEFAULT_STRING_SINGLE_QUOTE, DEFAULT_STRING_DOUBLE_QUOTE) + DEFAULT_STRING_SINGLE_QUOTE;
                        DataRow[] r = dataComplete.Select(sFilter);
                        int iRow = dataComplete.Rows.IndexOf(r[0]);
                        this.cbotimezone.SelectedIndexChanged -= new EventHandler(cbotimezone_SelectedIndexChanged);
                        this.cbotimezone.Text = dataComplete.Rows[iRow][0].ToString();
                        this.cbotimezone.SelectedIndexChanged += new EventHandler(cbotimezone_SelectedIndexChanged);                        
                    }
                    else   // bKeyEnter = true;
                    {
                        bKeyEnter = false;                        
                    }
                }
            }
        }

        private void cbotimezone_KeyDown(object sender, KeyEventArgs e)
        {
           
            // With the list closed, Down sets bKeyDown and returns early so the next
            // SelectedIndexChanged takes the keyboard path; any other key clears it.
            if (!cbotimezone.DroppedDown)
            {
                if (e.KeyCode == Keys.Down)
                {
                    bKeyDown = true;
                    return;
                }
                else
                {
                    bKeyDown = false;
                }
            }
 
            // Enter with a selection performs the mouse-path lookup here, closes the list, and
            // sets bKeyEnter so the next closed-list SelectedIndexChanged only clears that flag.
            if (e.KeyCode == Keys.Return && cbotimezone.SelectedItem != null)
            {
                
               string sCol2 = cbotimezone.SelectedItem.Col2;
                    txtRegionName.Text = cbotimezone.SelectedItem.Col2.Trim();
                string sFilter = Strings.DEFAULT_STRING_TIME_ZONE_FILTER +
                        sCol2.Replace(DEFAULT_STRING_SINGLE_QUOTE, DEFAULT_STRING_DOUBLE_QUOTE) + DEFAULT_STRING_SINGLE_QUOTE;
                DataRow[] r = dataComplete.Select(sFilter);
                int iRow = dataComplete.Rows.IndexOf(r[0]);
                this.cbotimezone.SelectedIndexChanged -= new EventHandler(cbotimezone_SelectedIndexChanged);
                this.cbotimezone.Text = dataComplete.Rows[iRow][0].ToString();
                this.cbotimezone.SelectedIndexChanged += new EventHandler(cbotimezone_SelectedIndexChanged);
                this.cbotimezone.DroppedDown = false;
                bKeyEnter = true; 
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.cbotimezone.DroppedDown = false;
            }
            // Reached for every key except a Down press on the closed list, so only that key
            // leaves bKeyDown set.
            bKeyDown = false;
        }

        private void CPanelDataView_Load(object sender, EventArgs e)
        {
            // The message filter is added for the whole application while the dialog is open, and
            // CPanelDataView_FormClosing removes it.
            msgFilter = new PanelMessageFilter();
            Application.AddMessageFilter(msgFilter);
            pictureBox1.Image = imageList1.Images[0];
            
            // Keeps the product ID label 5 pixels to the right of the picture box.
            lblPanelProductID.Left = pictureBox1.Right + 5;

            if (isOSKMapped) 
            {
                label6.Text= Strings.DEFAULT_STRING_STACKING_PLACE_REGION;
                label7.Text = Strings.DEFAULT_STRING_STACKING_PLACE_LOCATION;
            }
            // Places the conversion-failure label 20 pixels above grpAdditionalInfo, keeping its
            // horizontal position.
            lblPifUpgradeFailedError.Location = new Point(lblPifUpgradeFailedError.Location.X, grpAdditionalInfo.Location.Y - 20);
                  
        }

        private void CPanelDataView_FormClosing(object sender, FormClosingEventArgs e)
        {
            Application.RemoveMessageFilter(msgFilter);
            // A Cancel result closes only when discardNewCloudAccount is set; it then clears Dirty
            // so nothing treats the account as unsaved. Cancel without that flag keeps the dialog
            // open, and any other result closes normally.
            if (DialogResult == DialogResult.Cancel && discardNewCloudAccount)
            {
                m_oPanelData.Dirty = false;
                e.Cancel = false;
                return;
            }
            if (DialogResult == DialogResult.Cancel && !discardNewCloudAccount)
            {
                e.Cancel = true;
                return;
            }
        }

        private void lblHoursUTC_Click(object sender, EventArgs e)
        {

        }

        private void cmbCountryCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only while btnEdit is disabled is the selected index passed on as a country code.
            if (!btnEdit.Enabled)
            {
                ChangeWSNData(cmbCountryCode.SelectedIndex);
            }
        }

        /// <summary>
        /// Sets the WSN system according to the country code
        /// 0:: United States, 1:: Canada
        /// </summary>
        /// <param name="nCountryCode"></param>
        private void ChangeWSNData(int nCountryCode)
        {
     
                // The listed country codes select ConstructiCon_501 and all others select Squawky.
                // The combo index is set equal to the enum value, so cmbWSNSystem's item order
                // must match eWSNSystemType. For example, the Germany code gives
                // ConstructiCon_501.
                switch (nCountryCode)          
                {

                    case (int)eCountryCode.United_States:
                    case (int)eCountryCode.Canada:
                    case (int)eCountryCode.Etats_Unis:
                    case (int)eCountryCode.Verenigde_Staten_Van_Amerika:
                    case (int)eCountryCode.Vereinigte_Staaten:
                    case (int)eCountryCode.Albania:
                    case (int)eCountryCode.Argentina:
                    case (int)eCountryCode.Andorre:
                    case (int)eCountryCode.Arabie_Saoudite:
                    case (int)eCountryCode.Austria:
                    case (int)eCountryCode.Armenia:
                    case (int)eCountryCode.Azerbaijan:
                    case (int)eCountryCode.Bulgaria:
                    case (int)eCountryCode.Brazil:
                    case (int)eCountryCode.United_Arab_Emirates:
                    case (int)eCountryCode.Canary_Island:
                    case (int)eCountryCode.Czech_Republic:
                    case (int)eCountryCode.Germany:
                    case (int)eCountryCode.Denmark:
                    case (int)eCountryCode.Finland:
                    case (int)eCountryCode.France:
                    case (int)eCountryCode.Greece:
                    case (int)eCountryCode.Guatemala:
                    case (int)eCountryCode.Croatia:
                    case (int)eCountryCode.Hungary:
                    case (int)eCountryCode.Indonesia:
                    case (int)eCountryCode.Iceland:
                    case (int)eCountryCode.Israel:
                    case (int)eCountryCode.Italy:
                    case (int)eCountryCode.Jordan:
                    case (int)eCountryCode.Kuwait:
                    case (int)eCountryCode.Lebanon:

                        m_oPanelData.WSNSystem = (int)eWSNSystemType.ConstructiCon_501;
                        cmbWSNSystem.SelectedIndex = m_oPanelData.WSNSystem;
                        break;

                    default:
                        m_oPanelData.WSNSystem = (int)eWSNSystemType.Squawky;
                        cmbWSNSystem.SelectedIndex = m_oPanelData.WSNSystem;
                        break;
                }
            
        }

        private void ShowUOMTab()
        {
            // When UOM is supported, the tab page is added if missing, its controls are refilled,
            // and each direct child is enabled only in edit mode. Nested controls keep their own
            // state. When UOM is not supported, the page is removed.
            if (m_bUOMSupported)
            {
                if (!this.tbPanelData.Controls.Contains(this.tpModem))
                {
                    this.tbPanelData.Controls.Add(this.tpModem);
                }

                UpdateUOMControls();       

                for (int iCount = tpModem.Controls.Count, i = 0; i < iCount; i++)
                {
                    tpModem.Controls[i].Enabled = m_bAllowDataEdit;
                }
            }
            else
            {
                if (this.tbPanelData.Controls.Contains(this.tpModem))
                {
                    this.tbPanelData.TabPages.Remove(this.tpModem);
                }
            }            
        }

        private void lblHistoryRetrievalOption_Click(object sender, EventArgs e)
        {

        }        
    }
}
