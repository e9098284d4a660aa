/*
 * Reconfigures the template dialog whenever the panel version combo changes, and handles the
 * cellular tab's query and plan actions. The version handler branches on groups of
 * m_oTemplateData.PanelType values. It sets the UOM and cellular flags, adds or removes the
 * cellular tab, rewrites the encryption, language and daylight-saving combos, and, when the
 * template GUID is empty, swaps PanelType between paired values. The MEID text box enables the
 * query buttons. The query handler builds a CellularService from a global INI path, validates and
 * tests it, then fills in the IP address and cell number. Plan activation builds a plan table and
 * hands it to a modal form. Tab changes set the help keyword and, on the cloud tab, read a pairing
 * flag from the registry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using ResourceHandler;
using RPSReportManager;
using RAMV.Panel;
using DatabaseManager;
using RPSCellular;
using DataCache;
using ConfigurationSettings;
using RalsaRa;
using Microsoft.Win32;

// Namespace containing classes managing the DataView interface.

namespace RAMV
{
   public partial class CTemplateDataView : CBaseDataViewDialog
   {
      /// <summary>
      /// Occurs when combobox selected index is changed.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void cboPanelVersion_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Panel types 63 to 68 take their UOM and cellular support from the version index. Any
         // index other than Standard or Cellular is handled exactly like Standard.
         if (m_oTemplateData.PanelType == 63 || m_oTemplateData.PanelType == 66
            || m_oTemplateData.PanelType == 64 || m_oTemplateData.PanelType == 67
            || m_oTemplateData.PanelType == 65 || m_oTemplateData.PanelType == 68)
         {
            switch (cboPanelVersion.SelectedIndex)
            {
               case (int)ModeTorvavio.Standard:
                  m_bUOMSupported = false;
                  m_bCellularSupported = false;
                  break;
               case (int)ModeTorvavio.Cellular:
                  m_bUOMSupported = true;
                  m_bCellularSupported = true;
                  // The Cellular version always uses one entry. This count sets how many
                  // CCellularData objects are created below and is copied to
                  // m_oTemplateData.CellularCount.
                  m_CellularCount = 1;
                  break;
               default:
                  m_bUOMSupported = false;
                  m_bCellularSupported = false;
                  break;
            }

            // user has modified the UOM or Cellular, we need to change the tab display
            ShowUOMTab();

            // Contains is checked before TabPages.Add, so switching between versions repeatedly
            // never adds the cellular page twice.
            if (m_bCellularSupported)
            {
               // if cellular supported shows cellular tab
               if (!tbPanelData.Controls.Contains(tpCellular))
               {
                  // add cellular tab
                  tbPanelData.TabPages.Add(tpCellular);
               }

               // update the cellular flag is true
               m_oTemplateData.IsCellularSupport = true;
               // cellular supported
               m_bCellularSupported = true;

               lblCellularType.Visible = false;
               cmbCellularConnector.Visible = false;

               // CellularData is rebuilt only while the main tab is the active tab type. It is
               // cleared and then refilled with m_CellularCount blank entries, so with a count of
               // 1 it ends up holding exactly one new CCellularData.
               if (tabType == TabList.MainTab)
               {
                  // clear old values
                  m_oTemplateData.CellularData.Clear();

                  // add cellular data
                  for (int ndx = 0; ndx < m_CellularCount; ndx++)
                  {
                     m_oTemplateData.CellularData.Add(new CCellularData());
                  }
               }

               // The stored connector value is reset to -1, then the combo is refilled with two
               // resource strings and its first entry is selected.
               CellularConnectorValue = -1;

               cmbCellularConnector.Items.Clear();
               cmbCellularConnector.Items.Add(m_oResourceManger.GetResourceString(CStyleGuide.five89(), CStyleGuide.five90()));
               cmbCellularConnector.Items.Add(m_oResourceManger.GetResourceString(CStyleGuide.five91(), CStyleGuide.six27()));

               cmbCellularConnector.SelectedIndex = 0;

               m_oTemplateData.CellularCount = m_CellularCount;

               // add UnattendedModem to unattended mode
               if (!cmbUnattendedMode.Items.Contains(CStyleGuide.fiftyfive()))
               {
                  // The extra unattended-mode item is added only when absent, and the else branch
                  // removes it only when present. This keeps the list free of duplicates however
                  // often the version changes.
                  cmbUnattendedMode.Items.Add(CStyleGuide.fiftyfive());
               }

               // Runs last, after CellularData, CellularCount and the support flag have all been
               // updated.
               UpdatePanelCellularInfo();
            }
            else
            {
               // With cellular off, the connector controls are hidden and the cellular tab is
               // removed only if it is currently attached.
               lblCellularType.Visible = false;
               cmbCellularConnector.Visible = false;
               // remove cellular tab
               if (tbPanelData.Controls.Contains(tpCellular))
               {
                  // remove cellular tab
                  tbPanelData.TabPages.Remove(tpCellular);
               }

               // remove UnattendedModem to unattended mode
               if (cmbUnattendedMode.Items.Contains(CStyleGuide.fiftyfive()))
               {
                  cmbUnattendedMode.Items.Remove(CStyleGuide.fiftyfive());
               }

               // update the cellular flag is false
               m_oTemplateData.IsCellularSupport = false;
            }
         }
         // For panel types 69 and 70, Version2 hides the panel time adjustment rows and every
         // other index shows them. Each call moves controls relative to where they currently are.
         if (m_oTemplateData.PanelType == 69 || m_oTemplateData.PanelType == 70)
         {
            if (cboPanelVersion.SelectedIndex == (int)ModePint.Version2)
            {
               TogglePanelTimeAdjestment(false);
            }
            else
               TogglePanelTimeAdjestment(true);
         }

         // For panel types 69, 70, 72 and 73: Standard and any unlisted index restore encryption
         // from the template and enable it according to m_bAllowDataEdit. Version2 forces
         // encryption, hides its controls and turns cellular support on.
         if (m_oTemplateData.PanelType == 69 || m_oTemplateData.PanelType == 72 
            || m_oTemplateData.PanelType == 70 || m_oTemplateData.PanelType == 73)
         {
            switch (cboPanelVersion.SelectedIndex)
            {
               case (int)ModePint.Standard:
                  // EncryptionType is used directly as a combo index, so it must be within the
                  // combo's item range.
                  cmbEncryption.SelectedIndex = m_oTemplateData.EncryptionType;
                  cmbEncryption.Enabled = m_bAllowDataEdit;
                  cmbKey.Enabled = m_bAllowDataEdit;
                  cmbEncryption.Visible = true;
                  cmbKey.Visible = true;
                  lblEncryption.Visible = true;
                  lblKey.Visible = true;
                  m_bCellularSupported = true;
                  break;
               case (int)ModePint.Version2:
                  // Encryption is fixed at index 1. The key is set to the first entry only when
                  // the key list has items, because setting index 0 on an empty combo would throw.
                  cmbEncryption.SelectedIndex = 1;
                  if (cmbKey.Items.Count > 0)
                     cmbKey.SelectedIndex = 0;
                  cmbEncryption.Enabled = false;
                  cmbKey.Enabled = false;
                  cmbEncryption.Visible = false;
                  cmbKey.Visible = false;
                  lblEncryption.Visible = false;
                  lblKey.Visible = false;
                  // if cellular supported shows cellular tab
                  if (!tbPanelData.Controls.Contains(tpCellular))
                  {
                     // add cellular tab
                     tbPanelData.TabPages.Add(tpCellular);
                  }

                  // update the cellular flag is true
                  m_oTemplateData.IsCellularSupport = true;
                  // cellular supported
                  m_bCellularSupported = true;
                  // Refreshes cellular info after the cellular tab is attached and both cellular
                  // flags are set.
                  UpdatePanelCellularInfo();
                  break;
               default:
                  cmbEncryption.SelectedIndex = m_oTemplateData.EncryptionType;
                  cmbEncryption.Enabled = m_bAllowDataEdit;
                  cmbKey.Enabled = m_bAllowDataEdit;
                  cmbEncryption.Visible = true;
                  cmbKey.Visible = true;
                  lblEncryption.Visible = true;
                  lblKey.Visible = true;
                  break;
            }
         }

         // Panel types 74 to 76 and 79 to 82 edit the language and daylight-saving lists. This
         // first block only applies when index 0 (standard) is chosen, and excludes type 82.
         if (m_oTemplateData.PanelType == 75 || m_oTemplateData.PanelType == 76
            || m_oTemplateData.PanelType == 74 || m_oTemplateData.PanelType == 80
            || m_oTemplateData.PanelType == 81 || m_oTemplateData.PanelType == 79 
            || m_oTemplateData.PanelType == 82)
         {
            if (cboPanelVersion.SelectedIndex == 0)
            { // standard
               if (m_oTemplateData.PanelType == 74 || m_oTemplateData.PanelType == 75 
                  || m_oTemplateData.PanelType == 76 
                  || m_oTemplateData.PanelType == 79 || m_oTemplateData.PanelType == 80
                  || m_oTemplateData.PanelType == 81)
               {
                  // The previous flag value is kept in bValue and restored after the two
                  // SelectedIndex assignments, so m_bLoadFirstTime is forced true only while those
                  // assignments run.
                  bool bValue = m_bLoadFirstTime;
                  m_bLoadFirstTime = true;

                  // If either language combo currently shows one of these five entries, its
                  // selection is moved to index 0 or 1 before the entries are removed below.
                  string[] strlanguages = { CResourceManger.Instance.languages(), CStyleGuide.thirtyfive(),
                                             CStyleGuide.thirtyseven(), CStyleGuide.forty(), CResourceManger.Instance.english()};

                  // SelectedItem must not be null here, because ToString is called on it directly.
                  if (strlanguages.Contains(cboFirstLanguage.SelectedItem.ToString()))
                  {
                     cboFirstLanguage.SelectedIndex = 0;
                     // The remembered previous indices are kept in step with the forced
                     // selections.
                     m_previousFirstLangIndex = 0;
                  }
                  if (strlanguages.Contains(cboSecondLanguage.SelectedItem.ToString()))
                  {
                     cboSecondLanguage.SelectedIndex = 1;
                     m_previousSecondLangIndex = 1;
                  }

                  m_bLoadFirstTime = bValue;

                  // Eight entries are removed from each combo. ObjectCollection.Remove does
                  // nothing when an item is missing, so running this again on already trimmed
                  // lists is harmless.
                  cboFirstLanguage.Items.Remove(CResourceManger.Instance.languages());
                  cboFirstLanguage.Items.Remove(CStyleGuide.thirtyfive());
                  cboFirstLanguage.Items.Remove(CStyleGuide.thirtyseven());
                  cboFirstLanguage.Items.Remove(CStyleGuide.forty());
                  cboFirstLanguage.Items.Remove(CResourceManger.Instance.english());
                  cboFirstLanguage.Items.Remove(CResourceManger.Instance.french());
                  cboFirstLanguage.Items.Remove(CResourceManger.Instance.german());
                  cboFirstLanguage.Items.Remove(CResourceManger.Instance.italian());

                  cboSecondLanguage.Items.Remove(CResourceManger.Instance.languages());
                  cboSecondLanguage.Items.Remove(CStyleGuide.thirtyfive());
                  cboSecondLanguage.Items.Remove(CStyleGuide.thirtyseven());
                  cboSecondLanguage.Items.Remove(CStyleGuide.forty());
                  cboSecondLanguage.Items.Remove(CResourceManger.Instance.english());
                  cboSecondLanguage.Items.Remove(CResourceManger.Instance.french());
                  cboSecondLanguage.Items.Remove(CResourceManger.Instance.german());
                  cboSecondLanguage.Items.Remove(CResourceManger.Instance.italian());
               }
            }

            // Everything below in this block runs only when the template GUID is empty; otherwise
            // PanelType and the daylight-saving list are left unchanged.
            if (m_oTemplateData.GUID == string.Empty)
            {
               // Index 0 maps 79 to 74, 80 to 75 and 81 to 76, and leaves 74 to 76 unchanged; type
               // 82 keeps its value. For example, type 80 becomes 75 here, and choosing a non-zero
               // index later maps it back to 80.
               if (cboPanelVersion.SelectedIndex == 0)
               {// standard
                  if (m_oTemplateData.PanelType == 79 || m_oTemplateData.PanelType == 74)
                  {
                     m_oTemplateData.PanelType = 74;
                  }
                  else if (m_oTemplateData.PanelType == 80 || m_oTemplateData.PanelType == 75)
                  {
                     m_oTemplateData.PanelType = 75;
                  }
                  else if (m_oTemplateData.PanelType == 81 || m_oTemplateData.PanelType == 76)
                  {
                     m_oTemplateData.PanelType = 76;
                  }

                  if (m_oTemplateData.PanelType == 74
                     || m_oTemplateData.PanelType == 75
                     || m_oTemplateData.PanelType == 76)
                  {
                     // A two-entry dictionary becomes the combo's data source. Dictionary.Add
                     // throws ArgumentException if the two keys are equal.
                     Dictionary<string, int> source = new Dictionary<string, int>();
                     source.Add(CStyleGuide.eightythree(), (int)IsdaylightsavingEnable.No);
                     source.Add(CStyleGuide.noValue, (int)IsdaylightsavingEnable.Yes);
                     cbodaylightsaving.DataSource = new BindingSource(source, null);
                     cbodaylightsaving.DisplayMember = CStyleGuide.boolean();
                     cbodaylightsaving.ValueMember = CStyleGuide.textString();

                     // A daylight value of 0 from the time zone selects No; any other value
                     // selects Yes.
                     if (TimeZoneInformation.GetCurrentdaylightFromTZ == 0)
                     {
                        cbodaylightsaving.SelectedIndex = (int)IsdaylightsavingEnable.No;
                     }
                     else
                     {
                        cbodaylightsaving.SelectedIndex = (int)IsdaylightsavingEnable.Yes;
                     }
                  }
               }
               else
               {
                  // Any non-zero index applies the reverse mapping: 74 to 79, 75 to 80 and 76 to
                  // 81. Type 82 passes through unchanged and is included in the block below.
                  if (m_oTemplateData.PanelType == 79 || m_oTemplateData.PanelType == 74)
                  {
                     m_oTemplateData.PanelType = 79;
                  }
                  else if (m_oTemplateData.PanelType == 80 || m_oTemplateData.PanelType == 75)
                  {
                     m_oTemplateData.PanelType = 80;
                  }
                  else if (m_oTemplateData.PanelType == 81 || m_oTemplateData.PanelType == 76)
                  {
                     m_oTemplateData.PanelType = 81;
                  }

                  if (m_oTemplateData.PanelType == 79 
                     || m_oTemplateData.PanelType == 80
                     || m_oTemplateData.PanelType == 81
                     || m_oTemplateData.PanelType == 82)
                  {
                     // An eight-entry dictionary replaces the daylight-saving data source.
                     // Selection still uses only index 0 or 1, chosen from the time-zone daylight
                     // value exactly as in the two-entry case.
                     Dictionary<string, int> source1 = new Dictionary<string, int>();
                     source1.Add(CStyleGuide.eightytwo(), (int)Languageitems.English);
                     source1.Add(CStyleGuide.eightyfour(), (int)Languageitems.French);
                     source1.Add(CStyleGuide.eightysix(), (int)Languageitems.German);
                     source1.Add(CStyleGuide.eightyeight(), (int)Languageitems.Italian);
                     source1.Add(CStyleGuide.nintysix(), (int)Languageitems.Portuguese);
                     source1.Add(CStyleGuide.ninetyeight(), (int)Languageitems.Russian);
                     source1.Add(CStyleGuide.hundred(), (int)Languageitems.Chinese);
                     source1.Add(CStyleGuide.hundredtwo(), (int)Languageitems.Japanese);

                     cbodaylightsaving.DataSource = new BindingSource(source1, null);
                     cbodaylightsaving.DisplayMember = CStyleGuide.boolean();
                     cbodaylightsaving.ValueMember = CStyleGuide.textString();

                     if (TimeZoneInformation.GetCurrentdaylightFromTZ == 0)
                     {
                        cbodaylightsaving.SelectedIndex = 0;
                     }
                     else
                     {
                        cbodaylightsaving.SelectedIndex = 1;
                     }

                     // Each language entry removed by the standard branch is appended back only if
                     // it is missing. Entries that come back are placed after the existing items,
                     // in the order of these checks.
                     if (!cboFirstLanguage.Items.Contains(CResourceManger.Instance.languages()))
                     {
                        cboFirstLanguage.Items.Add(CResourceManger.Instance.languages());
                     }

                     if (!cboFirstLanguage.Items.Contains(CStyleGuide.thirtyfive()))
                     {
                        cboFirstLanguage.Items.Add(CStyleGuide.thirtyfive());
                     }

                     if (!cboFirstLanguage.Items.Contains(CStyleGuide.thirtyseven()))
                     {
                        cboFirstLanguage.Items.Add(CStyleGuide.thirtyseven());
                     }

                     if (!cboFirstLanguage.Items.Contains(CStyleGuide.thirtyseven()))
                     {
                        cboFirstLanguage.Items.Add(CStyleGuide.thirtyseven());
                     }

                     if (!cboFirstLanguage.Items.Contains(CStyleGuide.forty()))
                     {
                        cboFirstLanguage.Items.Add(CStyleGuide.forty());
                     }

                     if (!cboFirstLanguage.Items.Contains(CResourceManger.Instance.english()))
                     {
                        cboFirstLanguage.Items.Add(CResourceManger.Instance.english());
                     }

                     if (!cboFirstLanguage.Items.Contains(CResourceManger.Instance.french()))
                     {
                        cboFirstLanguage.Items.Add(CResourceManger.Instance.french());
                     }

                     if (!cboFirstLanguage.Items.Contains(CResourceManger.Instance.german()))
                     {
                        cboFirstLanguage.Items.Add(CResourceManger.Instance.german());
                     }

                     if (!cboFirstLanguage.Items.Contains(CResourceManger.Instance.italian()))
                     {
                        cboFirstLanguage.Items.Add(CResourceManger.Instance.italian());
                     }

                     // The second language combo is restored the same way, using the same
                     // missing-only checks and the same order.
                     if (!cboSecondLanguage.Items.Contains(CResourceManger.Instance.languages()))
                     {
                        cboSecondLanguage.Items.Add(CResourceManger.Instance.languages());
                     }

                     if (!cboSecondLanguage.Items.Contains(CStyleGuide.thirtyfive()))
                     {
                        cboSecondLanguage.Items.Add(CStyleGuide.thirtyfive());
                     }

                     if (!cboSecondLanguage.Items.Contains(CStyleGuide.thirtyseven()))
                     {
                        cboSecondLanguage.Items.Add(CStyleGuide.thirtyseven());
                     }

                     if (!cboSecondLanguage.Items.Contains(CStyleGuide.thirtyseven()))
                     {
                        cboSecondLanguage.Items.Add(CStyleGuide.thirtyseven());
                     }

                     if (!cboSecondLanguage.Items.Contains(CStyleGuide.forty()))
                     {
                        cboSecondLanguage.Items.Add(CStyleGuide.forty());
                     }

                     if (!cboSecondLanguage.Items.Contains(CResourceManger.Instance.english()))
                     {
                        cboSecondLanguage.Items.Add(CResourceManger.Instance.english());
                     }

                     if (!cboSecondLanguage.Items.Contains(CResourceManger.Instance.french()))
                     {
                        cboSecondLanguage.Items.Add(CResourceManger.Instance.french());
                     }

                     if (!cboSecondLanguage.Items.Contains(CResourceManger.Instance.german()))
                     {
                        cboSecondLanguage.Items.Add(CResourceManger.Instance.german());
                     }

                     if (!cboSecondLanguage.Items.Contains(CResourceManger.Instance.italian()))
                     {
                        cboSecondLanguage.Items.Add(CResourceManger.Instance.italian());
                     }
                  }
               }
               // Runs after PanelType may have been remapped above, and only on the empty-GUID
               // path.
               UpdateScreenAccess();
            }
         }

         // Version2 shows the additional info for types 69 and 70 and any other index hides it.
         // This is the reverse of the time adjustment toggle above.
         if (m_oTemplateData.PanelType == 69 || m_oTemplateData.PanelType == 70)
         {
            if (cboPanelVersion.SelectedIndex == (int)ModePint.Version2)
            {
               ToggleAddinfo(true);
            }
            else
               ToggleAddinfo(false);
         }
      }

      /// <summary>
      /// Shows the encryption combo.
      /// </summary>
      private void ShowEncryptionCombo()
      {
         // A panel type of 0 returns before any control or encryption value is touched.
         if (m_oTemplateData.PanelType == 0)
            return;

         Array moArray = null;
         // RequestInfo fills moArray by reference. The slot at MoInfoItems.bIsEncriptionCapable is
         // cast to bool, so it must hold a boxed bool or the cast throws.
         CPanelDataView.RequestInfo(m_oTemplateData.PanelType, ref moArray);
         bool bEncriptionCapable = (bool)(moArray.GetValue((int)MoInfoItems.bIsEncriptionCapable));

         // All four encryption and key controls share one visibility, taken from the capability
         // flag.
         cmbEncryption.Visible = bEncriptionCapable;
         lblEncryption.Visible = bEncriptionCapable;
         cmbKey.Visible = bEncriptionCapable;
         lblKey.Visible = bEncriptionCapable;

         // For these ten panel types the template's EncryptionType is set to AES-128, whatever the
         // capability flag said.
         if (m_oTemplateData.PanelType == 77 || m_oTemplateData.PanelType == 78 || m_oTemplateData.PanelType == 75 || m_oTemplateData.PanelType == 74
                      || m_oTemplateData.PanelType == 76 || m_oTemplateData.PanelType == 80
                       || m_oTemplateData.PanelType == 79 || m_oTemplateData.PanelType == 81
                       || m_oTemplateData.PanelType == 82 || m_oTemplateData.PanelType == 83)
         {
            m_oTemplateData.EncryptionType = (int)CPanelData.EncryptionTypes.eAES128;
         }
      }

      /// <summary>
      /// Toggles the panel time adjestment.
      /// </summary>
      /// <param name="bShow">if set to <c>true</c> [b show].</param>
      private void TogglePanelTimeAdjestment(bool bShow)
      {
         // Show moves the system-errors row up into the reset-warning row's place and pushes
         // reset-warning down 30 pixels. Positions are relative, so two calls with true in a row
         // move reset-warning down 60 pixels in total.
         if (bShow)
         {
            // Order matters: each Top is read before the control it came from is moved.
            lblSystemErrors.Top = lblResetWarning.Top;
            lblResetWarning.Top = lblResetWarning.Top + 30;
            chkSystemErrors.Top = cmbResetWarning.Top;
            cmbResetWarning.Top = cmbResetWarning.Top + 30;
            lblPanelTimeAdjustment.Visible = true;
            udPanelTimeAdjustment.Visible = true;
            lblPanelTimeAdj.Visible = true;
            udPanelTime.Visible = true;
         }
         else
         {
            // Hide shifts each row into the slot of the row above, copying a position before it is
            // overwritten. The time adjustment controls' own Top values are left unchanged.
            lblResetWarning.Top = lblSystemErrors.Top;
            lblSystemErrors.Top = lblPanelTimeAdj.Top;
            cmbResetWarning.Top = chkSystemErrors.Top;
            chkSystemErrors.Top = udPanelTime.Top;
            lblPanelTimeAdjustment.Visible = false;
            udPanelTimeAdjustment.Visible = false;
            lblPanelTimeAdj.Visible = false;
            udPanelTime.Visible = false;
         }
      }

      /// <summary>
      /// Handles the TextChanged event of the txtMEID control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
      private void txtMEID_TextChanged(object sender, EventArgs e)
      {
         // A whitespace-only MEID counts as empty. The query, plans and installer-service link are
         // enabled or disabled together.
         if (txtMEID.Text.Trim() == string.Empty) // no MEID specified
         {
            btnCellularQuery.Enabled = false;
            btnGetPlans.Enabled = false;
            linklblmanageinstallerservice_cell.Enabled = false;
         }
         else
         {
            btnCellularQuery.Enabled = true;
            btnGetPlans.Enabled = true;
            linklblmanageinstallerservice_cell.Enabled = true;
         }

         // if there is a connection ID we want to clear out the cellular info
         if (bConnectionIDAvailable)
         {
            txtCellularIPAddress.Text = string.Empty;
            txtCellNumber.Text = string.Empty;
         }
      }

      /// <summary>
      /// Does nothing when the service is null. It gets the radio type for the MEID, enumerates
      /// plans with -1, rebuilds oDataTableDataPlan, then shows the activation form modally with
      /// that table.
      /// </summary>
      private void ActivateCellularPlan(CellularService service)
      {
         if (service != null)
         {
            string meid = txtMEID.Text;

            // The MEID is passed by reference into a local copy. The form later receives
            // txtMEID.Text, not this variable.
            Cellular.RadioTech radioType = service.GetRadioType(ref meid);
            CellularDataPlan[] plans = service.EnumeratePlans(-1);
            int count = 0;

            // The grid is detached from its data source before the rows are cleared.
            dgvDataPlan.DataSource = null;
            m_oDataplanLookup = DataPlanLookup.GetInstance();
            oDataTableDataPlan.Rows.Clear();

            // A placeholder row with plan ID 0, empty names and zero wait and retry values is
            // always added first, even when no plan matches.
            DataRow row = oDataTableDataPlan.NewRow();
            row[CStyleGuide.five14()] = string.Format(CStyleGuide.five02()); // plan ID and name
            row[CStyleGuide.five13()] = 0; // planID
            row[CStyleGuide.five11()] = string.Empty; // simple name
            row[CStyleGuide.five09()] = string.Empty; // name
            row[CStyleGuide.five27()] = CStyleGuide.six10(); // DataPlan
            row[CStyleGuide.five30()] = CStyleGuide.six10(); // SMS
            row[CStyleGuide.five33()] = CStyleGuide.six10(); // pint
            row[CStyleGuide.five36()] = 0; // ackwait time 
            row[CStyleGuide.five39()] = 0; // retries
            oDataTableDataPlan.Rows.Add(row);

            foreach (CellularDataPlan plan in plans)
            {
               // Only plans whose PlanType equals the MEID's radio type get a row.
               if (radioType == plan.PlanType) // implicit filter applied here
               {
                  row = oDataTableDataPlan.NewRow();

                  // combine planid and name so we can sort by it
                  string unit = string.Empty;

                  // The label uses SimpleName when it is not blank, and Name otherwise; it is then
                  // combined with PlanID using the format from CStyleGuide.five17().
                  if (!String.IsNullOrWhiteSpace(plan.SimpleName))
                  {
                     unit = plan.SimpleName;
                  }
                  else
                  {
                     unit = plan.Name;
                  }
                  row[CStyleGuide.five14()] = string.Format(CStyleGuide.five17(), plan.PlanID, unit); // combine planid and name so we can sort by it
                  row[CStyleGuide.five13()] = plan.PlanID.ToString();
                  // A null SimpleName is stored as empty. Name.ToString() requires Name to be
                  // non-null.
                  row[CStyleGuide.five11()] = plan.SimpleName ?? string.Empty;
                  row[CStyleGuide.five09()] = plan.Name.ToString();
                  row[CStyleGuide.five27()] = plan.DataPlanMax.ToString();
                  row[CStyleGuide.five30()] = plan.SMSMax.ToString();
                  row[CStyleGuide.five09()] = plan.Name.ToString();

                  string strpoll = CStyleGuide.six10();
                  int ackWaittime = 0;
                  int retryCount = 0;

                  // Poll rate, wait time and retries come from a lookup keyed by DataPlanMax. If
                  // the plan ID matches CStyleGuide.six10() or the lookup returns null, they stay
                  // at six10(), 0 and 0.
                  if (plan.PlanID != CStyleGuide.six10()) //plan without any name
                  {
                     CCellularDataPlan objdataplan = m_oDataplanLookup.GetDataPlanLookup(plan.DataPlanMax);
                     if (objdataplan != null)
                     {
                        strpoll = objdataplan.PollRate;
                        ackWaittime = objdataplan.AckWaitTime;
                        retryCount = objdataplan.RetryCount;
                     }
                  }

                  row[CStyleGuide.five33()] = strpoll;

                  row[CStyleGuide.five36()] = ackWaittime;
                  row[CStyleGuide.five39()] = retryCount;

                  oDataTableDataPlan.Rows.Add(row);

                  count++;
               }
            }

            this.Cursor = Cursors.Default;
            
            // The account number is the first comma-separated part of AccountID. For example,
            // "A1,B2" gives "A1", while a blank AccountID leaves it empty.
            string AccountName = m_oTemplateData.Name;
            string AccountNumber = string.Empty;
            if (!String.IsNullOrWhiteSpace(m_oTemplateData.AccountID))
            {
               string[] ids = m_oTemplateData.AccountID.Split(new[] { ',' });
               if (ids != null && ids.Length > 0)
               {
                  AccountNumber = ids[0];
               }
            }

            // ShowDialog blocks until the activation form closes, and then the cursor is reset
            // again.
            RAMVMain.ActivateRadioForm form = new RAMV.RAMVMain.ActivateRadioForm ();
            form.ResourceManager = m_oResourceManger;
            form.CellService = service;
            form.MEID = txtMEID.Text;
            form.PlanDataTable = oDataTableDataPlan;
            form.AccountName = AccountName;
            form.AccountNumber = AccountNumber;
            form.ShowDialog();

            this.Cursor = Cursors.Default;
         }
      }

      private void btnCellularQuery_Click(object sender, EventArgs e)
      {
         // The wait cursor is restored in finally on every path, including exceptions.
         this.Cursor = Cursors.WaitCursor;
         string strErrorMsg = string.Empty;

         try
         {
            // The INI path is the global folder value joined with a name from Strings. The service
            // then loads its details for the logged-in operator's GUID.
            string iniPath = CGlobalSettings.GetFolderValue(FolderType.eFolderGlobal) + Strings.peglocateename();

            CellularService cellService = new CellularService();
            cellService.INIPath = iniPath;
            cellService.GetWylessDetails(m_oLoggedInOperatorData.GUID);

            // Set Plan is disabled before validation, whatever the query's outcome.
            btnSetPlan.Enabled = false;
            // A service that fails validation gets a warning. A valid one is tested, and only a
            // stOK result goes on to the MEID lookup.
            if (ValidateCellularService(cellService))
            {
               RPSCellular.Cellular.WSConnectionStatus cellConnectionTest = RPSCellular.Cellular.WSConnectionStatus.stFAIL;
               if (cellService != null)
               {
                  cellConnectionTest = cellService.TestService(ref strErrorMsg, false);
               }

               if (cellService != null && cellConnectionTest == RPSCellular.Cellular.WSConnectionStatus.stOK)
               {
                  string MEID = txtMEID.Text.Trim();
                  string cellularNumber = string.Empty;
                  string ipAddress = string.Empty;

                  //clear plan grid info if there is any
                  dgvDataPlan.DataSource = null;
                  // The grid is detached, the table cleared and the view recreated before the
                  // lookup, so old plans disappear even if the lookup fails.
                  oDataTableDataPlan.Rows.Clear();
                  CreateDataPlanTableView();

                  // MEID, IP address and number are passed by reference. Only on success are the
                  // returned IP address and number copied into the text boxes.
                  if (cellService.GetPanelCellularDetailsFromMEID(ref MEID, ref ipAddress, ref cellularNumber))
                  {
                     txtCellularIPAddress.Text = ipAddress;
                     txtCellNumber.Text = cellularNumber;
                     CMessageBox.Show(m_oResourceManger.GetResourceString(CStyleGuide.four86(), CStyleGuide.four87()), m_oResourceManger.GetResourceString(CStyleGuide.two49(), CStyleGuide.two50()), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                  }
                  else
                  {
                     CMessageBox.Show(CStyleGuide.index158(), m_oResourceManger.GetResourceString(CStyleGuide.two49(), CStyleGuide.two50()), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                  }
               }
               else
               {
                  // Every status other than stOK is turned into message text by
                  // GetCellularConnectionError.
                  CMessageBox.Show(GetCellularConnectionError(cellConnectionTest), m_oResourceManger.GetResourceString(CStyleGuide.two49(), CStyleGuide.two50()), MessageBoxButtons.OK, MessageBoxIcon.Warning);
               }
            }
            else
            {
               CMessageBox.Show(m_oResourceManger.GetResourceString(CStyleGuide.four82(), CStyleGuide.five19()), m_oResourceManger.GetResourceString(CStyleGuide.two49(), CStyleGuide.two50()), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
         }
         catch (System.Exception exc)
         {
            // Any exception from building, validating or querying the service is shown as an error
            // box, not rethrown.
            CMessageBox.Show(exc.Message, m_oResourceManger.GetResourceString(CStyleGuide.four49(), CStyleGuide.four50()), MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         finally
         {
            this.Cursor = Cursors.Default;
         }
      }


      /// <summary>
      /// Starts from a default resource string for statuses not listed below, then replaces it per
      /// listed status. Every status except stFAIL, including stOK and unlisted ones, gets an extra
      /// suffix; for example, stTIMEOUT returns the timeout text plus the suffix, while stFAIL
      /// returns the fail text alone.
      /// </summary>
      private string GetCellularConnectionError(Cellular.WSConnectionStatus cellConnection)
      {
         string strMsg = m_oResourceManger.GetResourceString(CStyleGuide.one85(), CStyleGuide.one86());

         switch (cellConnection)
         {
            case RPSCellular.Cellular.WSConnectionStatus.stFAIL:
               {
                  strMsg = m_oResourceManger.GetResourceString(CStyleGuide.four75(), CStyleGuide.four76());
               }
               break;
            case RPSCellular.Cellular.WSConnectionStatus.stTIMEOUT:
               {
                  strMsg = m_oResourceManger.GetResourceString(CStyleGuide.one87(), CStyleGuide.one88());
               }
               break;
            case RPSCellular.Cellular.WSConnectionStatus.stOK:
               {
                  strMsg = m_oResourceManger.GetResourceString(CStyleGuide.one89(), CStyleGuide.one90());
               }
               break;
            case RPSCellular.Cellular.WSConnectionStatus.stBADCREDENTIALS:
               {
                  strMsg = m_oResourceManger.GetResourceString(CStyleGuide.one91(), CStyleGuide.one92());
               }
               break;
            case RPSCellular.Cellular.WSConnectionStatus.stINVALID_DISTRIBUTOR:
               {
                  strMsg = m_oResourceManger.GetResourceString(CStyleGuide.one93(), CStyleGuide.one94());
               }
               break;
            case RPSCellular.Cellular.WSConnectionStatus.stINVALIDENDPOINT:
               {
                  strMsg = m_oResourceManger.GetResourceString(CStyleGuide.one95(), CStyleGuide.one96());
               }
               break;
         }


         // Add a message suggesting the use of the link.
         if (cellConnection != RPSCellular.Cellular.WSConnectionStatus.stFAIL)
         {
            strMsg += m_oResourceManger.GetResourceString(CStyleGuide.four73(), CStyleGuide.four74());
         }
         return strMsg;
      }


      /// <summary>
      /// Picks the help keyword by comparing the selected tab's Name with each known page's Name.
      /// Every branch sets the same namespace and Topic navigator; only the keyword differs. If no
      /// tab matches, the earlier help settings stay, and SelectedTab must be non-null.
      /// </summary>
      private void SetHelpID()
      {

         if (tbPanelData.SelectedTab.Name == tpPanelInfo.Name)
         {
            m_oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            //following id is for panel information

            m_oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(CStyleGuide.thirtyeight(), CStyleGuide.forty_two()));

         }
         else if (tbPanelData.SelectedTab.Name == tpNetwork.Name)
         {
            m_oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            m_oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(CStyleGuide.four76(), CStyleGuide.forty_three()));

         }
         else if (tbPanelData.SelectedTab.Name == tpModem.Name)
         {
            m_oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            m_oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(CStyleGuide.four78(), CStyleGuide.four79()));
         }
         else if (tbPanelData.SelectedTab.Name == tpCellular.Name)
         {
            m_oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            m_oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(CStyleGuide.four80(), CStyleGuide.four81()));
         }
         else if (tbPanelData.SelectedTab.Name == tpCloud.Name)
         {
            m_oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            m_oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(CStyleGuide.tencharacters(), CStyleGuide.four82()));
         }
      }

      /// <summary>
      /// Selected Index for Tab Control change event
      /// Set different Help ID for available tabs
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void tbPanelData_SelectedIndexChanged(object sender, EventArgs e)
      {
         // The help keyword is refreshed first on every tab change, before the cloud-tab handling.
         SetHelpID();

         if (tbPanelData.SelectedTab.Name == tpCloud.Name)
         {
            // The registry read is skipped once m_bFirstTimeCBSStatusFetched is true. Here the
            // flag is set only for new or save-as templates, so for other templates this block
            // runs on every visit while the flag stays false.
            if (!m_bFirstTimeCBSStatusFetched)
            {
               if (m_bIsNewTemplate || m_bOpenFromDisplaySaveAsTemplate)
               {
                  m_bFirstTimeCBSStatusFetched = true;
               }

               try
               {
                  WebBridgeServiceHandler objWebBridgeServiceHandler = new WebBridgeServiceHandler();

                  // The key is opened with read access under LocalMachine.
                  RegistryKey objRegistryKey = Registry.LocalMachine.OpenSubKey(Strings.keypath1(), false);

                  // A missing key leaves IsOSTPaired unchanged, and a missing value reads as
                  // false. Any exception is swallowed, which also leaves IsOSTPaired unchanged.
                  if (objRegistryKey != null)
                  {
                     IsOSTPaired = Convert.ToBoolean(objRegistryKey.GetValue(Strings.cbspaired(), false));
                  }
               }
               catch (Exception)
               {

               }
            }

            // The cloud status is fetched only for existing templates that were not opened through
            // save-as, and it runs on every visit to the cloud tab.
            if (!m_bIsNewTemplate && !m_bOpenFromDisplaySaveAsTemplate)
            {
               GetCBSStatusOnCloudTabLoad();
            }
         }
      }
   }
}
