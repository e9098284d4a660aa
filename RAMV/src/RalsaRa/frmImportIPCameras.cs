/*
 * Imports IP camera definitions from an encrypted export file into a panel's parameter object.
 * DisplayCameraSettingsImport stores the parameter object and panel type, fills the start-slot
 * combo from the existing camera names, and shows the form modally. On Continue, ReadDatabase and
 * ReadXml decrypt the file with AES, using a key derived from the typed password, and load the
 * result as XML. Each Cameras/Camera element is parsed into a DataTable row of name, IP, path,
 * port, protocol flag, username, password and domain. SaveToPIF_US1A or SaveToPIF_US1B_V2 then
 * writes those rows into consecutive camera slots from the selected one, and the caller gets the
 * updated object only when the dialog returns OK and bSuccess is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Localization;
using Microsoft.Win32;
using RpsTLB;
using RAMV;
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;
using RAMV.UTIL;
namespace RalsaRa
{
    public partial class frmImportIPCameras : Form
    {
        /// <summary>
        /// Working copy of the caller's parameter object. The Load methods read camera names from
        /// it, and the Save methods write into it before it is handed back through the ref
        /// argument.
        /// </summary>
        IPifDef m_oPifDef;
        /// <summary>
        /// Panel type picks which concrete clsPif cast is used and the slot count: 59 or 8 for the
        /// US1A types, and 6, 4 or 2 for the US1B types.
        /// </summary>
        short m_panelType;
        /// <summary>
        /// Result of the last save attempt. btnContinue_Click sets it, and
        /// DisplayCameraSettingsImport reads it after ShowDialog returns.
        /// </summary>
        bool bSuccess;
        /// <summary>
        /// Next zero-based camera slot to write. It starts at the combo selection and advances once
        /// per imported row.
        /// </summary>
        int m_iCameraNum;
        /// <summary>
        /// Count of rows written in the last save, shown in the success message.
        /// </summary>
        int m_iNoOfCamersImported;
        /// <summary>
        /// Designed location of the start-number label and combo. It is saved before they are moved
        /// into the password row so the TextChanged handler can put them back.
        /// </summary>
        int X_lblCameraNum;
        int Y_lblCameraNum;
        int X_CmbBoxCameraNum;
        int Y_CmbBoxCameraNum;
        CResourceManger m_oResourceManger;

        public frmImportIPCameras()
        {
            InitializeComponent();

            this.Icon = CGlobalSettings.GetProjectIcon();

            CUtility.SetUniCodeFont(this.Controls);

            m_oResourceManger = CResourceManger.GetInstance();
            // Looks up the info text by resource key, with a built-in fallback string.
            lblInfo.Text = m_oResourceManger.GetResourceString("ST50158", StringTable.LookupText842());
        }
        /// <summary>
        /// Prepares and shows the dialog modally. Returns true only when the dialog ends with OK
        /// and the save succeeded; only on that path is oPifDef replaced with the updated object.
        /// Any exception yields false and leaves oPifDef unchanged.
        /// </summary>
        public bool DisplayCameraSettingsImport(ref IPifDef oPifDef, short panelType)
        {
            try
            {
                // Remembers the designed positions, then moves the start-number controls to where
                // the password row sits. They stay in the password row's space until a file path
                // is entered.
                X_lblCameraNum = lblImportStartNum.Location.X;
                Y_lblCameraNum = lblImportStartNum.Location.Y;
                X_CmbBoxCameraNum = cmbImportStartNum.Location.X;
                Y_CmbBoxCameraNum = cmbImportStartNum.Location.Y;
                lblImportStartNum.Location = new Point(lblPassword.Location.X, lblPassword.Location.Y);
                cmbImportStartNum.Location = new Point(txtPassword.Location.X, txtPassword.Location.Y);

                m_oPifDef = oPifDef;
                m_panelType = panelType;
                // The US1A types use the PDUS1A parameter layout. Every other type goes through
                // the PDUS1B_V2 loader, which assigns slots only for the three US1B types.
                if ((m_panelType == (short)PanelConstants.PNLT_US1A) || (m_panelType == (short)PanelConstants.PNLT_US1A_DUAL))
                {
                    LoadCamerasUS1A();
                }
                else
                {
                    LoadCamerasUS1B_V2();
                }
                if (DialogResult.OK == this.ShowDialog())
                {
                    if (bSuccess)
                    {
                        // The caller's reference is replaced only here; on cancel or failure the
                        // caller keeps its original object.
                        oPifDef = m_oPifDef;
                    }
                    return bSuccess;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Fills the start-slot combo with one "n. name" entry per camera slot read from the
        /// parameter object, then selects the first. Any exception is swallowed, which can leave
        /// the combo partly filled or empty.
        /// </summary>
        public  void LoadCamerasUS1A()
        {
            try
            {
                int maxCameras = 0;
                short Index1, Index2, DataBufLen;
                object Value;
                PDUS1A.clsPif oPif;

                switch (m_panelType)
                {
                    case (short)PanelConstants.PNLT_US1A:
                        maxCameras = 59;
                        break;
                    case (short)PanelConstants.PNLT_US1A_DUAL:
                        maxCameras = 8;
                        break;
                }

                Value = null;
                oPif = (PDUS1A.clsPif)m_oPifDef;
                for (int i = 0; i < maxCameras; i++)
                {
                    // Slots 0–31 live in PIF_IP_CAMERA_SETTINGS, and slots 32 and above are
                    // rebased into PIF_IP_CAMERA_SETTINGS3. For example, slot 40 reads index 8 of
                    // the second table.
                    if (i > 31)
                    {
                        Index1 = (short)PIF.PIF_IP_CAMERA_SETTINGS3;
                        Index2 = (short)(i - 32);
                    }
                    else
                    {
                        Index1 = (short)PIF.PIF_IP_CAMERA_SETTINGS;
                        Index2 = (short)i;
                    }

                    // DataBufLen carries the PIFIndex field selector here, so this call reads the
                    // camera's name.
                    DataBufLen = (short)PIFIndex.NAME;
                    oPif.IPifDef_GetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);
                    // Items are numbered from 1, so combo index i corresponds to camera slot i.
                    cmbImportStartNum.Items.Insert(i, (i + 1) + ". " + Value.ToString());
                }
                cmbImportStartNum.SelectedIndex = 0;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Works like LoadCamerasUS1A, but for the US1B layout, where all slots sit in one table.
        /// For a panel type outside the three listed cases, maxCameras stays 0 and the combo stays
        /// empty. Selecting index 0 on that empty combo then throws, and the catch ends the method.
        /// </summary>
        public void LoadCamerasUS1B_V2()
        {
            try
            {
                int maxCameras = 0;
                short Index1, Index2, DataBufLen;
                object Value;
                PDUS1B_V2.clsPif oPif;

                switch (m_panelType)
                {
                    case (short)(PanelConstants.PNLT_US1B):
                        maxCameras = 6;
                        break;
                    case (short)(PanelConstants.PNLT_US1B_2):
                        maxCameras = 4;
                        break;
                    case (short)(PanelConstants.PNLT_US1B_3):
                        maxCameras = 2;
                        break;
                }


                Value = null;
                oPif = (PDUS1B_V2.clsPif)m_oPifDef;
                for (int i = 0; i < maxCameras; i++)
                {
                    Index1 = (short)PIF.PIF_IP_CAMERA_SETTINGS;
                    Index2 = (short)i;

                    DataBufLen = (short)PIFIndex.NAME;
                    oPif.IPifDef_GetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);
                    cmbImportStartNum.Items.Insert(i, (i + 1) + ". " + Value.ToString());
                }
                cmbImportStartNum.SelectedIndex = 0;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Marks the import as not done and closes, so DisplayCameraSettingsImport returns false.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            bSuccess = false;
            this.Close();
        }

        /// <summary>
        /// Once a file path is present, the start-number controls return to their designed
        /// positions and the password row is shown. Clearing the path hides the password row but
        /// leaves the start-number controls where they are.
        /// </summary>
        private void txtCameraSettingsExportedFilepath_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtCameraSettingsExportedFilepath.Text))
            {
                lblImportStartNum.Location = new Point(X_lblCameraNum, Y_lblCameraNum);
                cmbImportStartNum.Location = new Point(X_CmbBoxCameraNum, Y_CmbBoxCameraNum);
                lblPassword.Visible = true;
                txtPassword.Visible = true;
            }
            else
            {
                lblPassword.Visible = false;
                txtPassword.Visible = false;
            }
        }

        /// <summary>
        /// Validates the inputs, decrypts and parses the chosen file, converts each camera entry
        /// into a row, saves the rows into the parameter object, and closes the form with a summary
        /// message.
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtCameraSettingsExportedFilepath.Text))
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString("ST50159", StringTable.LookupText845()), m_oResourceManger.GetResourceString("CAP40078", StringTable.LookupText847()), MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting DialogResult back to None keeps the modal dialog open so the input can
                // be corrected.
                this.DialogResult = DialogResult.None;
                return;
            }

            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString("ST50160", StringTable.LookupText849()), m_oResourceManger.GetResourceString("CAP40078", StringTable.LookupText847()), MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.None;
                return;
            }
            try
            {
                XmlDocument document = new XmlDocument();

                // ReadDatabase returns false, after showing its own message, when the decrypted
                // document has no nodes.
                if (!ReadDatabase(txtCameraSettingsExportedFilepath.Text, txtPassword.Text, document))
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }
                // Columns hold untyped values. The Save methods read every field back with
                // ToString, so unset cells become empty strings.
                DataTable dtCameraDetails = new DataTable();
                dtCameraDetails.Columns.Add("CameraName");
                dtCameraDetails.Columns.Add("IP");
                dtCameraDetails.Columns.Add("Path");
                dtCameraDetails.Columns.Add("Port");
                dtCameraDetails.Columns.Add("UseHTTPS");
                dtCameraDetails.Columns.Add("Username");
                dtCameraDetails.Columns.Add("Password");
                dtCameraDetails.Columns.Add("Domain");


                DataRow row;
                XmlNode Cameranodes;
                int cameracountlimit = 0;
                string originalUrl = string.Empty;
                string username = string.Empty;
                int atCharacterPosition = 0;

                // Uses the same per-type slot counts as the Load and Save methods, here to limit
                // how many rows are collected.
                int maxCameras = 0;
                switch (m_panelType)
                {
                    case (short)PanelConstants.PNLT_US1A:
                        maxCameras = 59;
                        break;
                    case (short)PanelConstants.PNLT_US1A_DUAL:
                        maxCameras = 8;
                        break;
                    case (short)(PanelConstants.PNLT_US1B):
                        maxCameras = 6;
                        break;
                    case (short)(PanelConstants.PNLT_US1B_2):
                        maxCameras = 4;
                        break;
                    case (short)(PanelConstants.PNLT_US1B_3):
                        maxCameras = 2;
                        break;
                }


                atCharacterPosition = -1;
                string protocolString = "http://";
                // Only Camera elements directly under a root element named Cameras are read. Url
                // falls back to the parent's Url element when the camera has none, and an empty
                // CameraName falls back to the parent's CameraName.
                foreach (XmlNode node in document.SelectNodes("Cameras/Camera"))
                {
                    Cameranodes = node.ParentNode;
                    originalUrl = (node["Url"] ?? Cameranodes["Url"]).InnerText;
                    row = dtCameraDetails.NewRow();
                    if (string.IsNullOrEmpty(node["CameraName"].InnerText))
                    {
                        username = Cameranodes["CameraName"].InnerText;
                        if (string.IsNullOrEmpty(username))
                        {
                            row["CameraName"] = string.Empty;
                        }
                        else
                            row["CameraName"] = username;
                    }
                    else
                        row["CameraName"] = node["CameraName"].InnerText;

                    // The scheme prefix sets the UseHTTPS flag ("1" for https and http, "2" for
                    // rtsp) and is stripped. A URL with none of these prefixes leaves the flag
                    // unset, and the Save methods then write 0 for it, as for http.
                    if (!string.IsNullOrEmpty(originalUrl))
                    {
                        if (originalUrl.StartsWith("https://"))
                        {
                            row["UseHTTPS"] = "1";
                            originalUrl = originalUrl.Replace("https://", "");
                            protocolString = "https://";

                        }
                        else if (originalUrl.StartsWith("rtsp://"))
                        {
                            row["UseHTTPS"] = "2";
                            originalUrl = originalUrl.Replace("rtsp://", "");
                            protocolString = "rtsp://";

                        }
                        else if (originalUrl.StartsWith("http://"))
                        {
                            row["UseHTTPS"] = "1";
                            originalUrl = originalUrl.Replace("http://", "");
                            protocolString = "http://";

                        }

                        string processedUrl = originalUrl;


                        atCharacterPosition = originalUrl.LastIndexOf('@');
                        if (atCharacterPosition != -1)
                        {
                            processedUrl = originalUrl.Substring((atCharacterPosition + 1));
                            string usernameTemp = originalUrl.Substring(0, atCharacterPosition);
                            atCharacterPosition = usernameTemp.IndexOf(':');
                            if (atCharacterPosition != -1)
                            {


                                string domainTemp = usernameTemp.Substring(0, (atCharacterPosition));
                                if (domainTemp == "na")
                                {
                                    row["Username"] = usernameTemp.Substring((atCharacterPosition + 1));
                                    row["Domain"] = "na";
                                    row["Password"] = "";
                                }
                                else
                                {
                                    row["Domain"] = domainTemp;
                                    row["Password"] = usernameTemp.Substring((atCharacterPosition + 1));
                                    row["Username"] = "";
                                }
                            }
                            else
                            {
                                string domainTemp = usernameTemp;
                                if (domainTemp == "na")
                                {
                                    row["Domain"] = "na";
                                }
                                else
                                {
                                    row["Domain"] = domainTemp;
                                }
                            }


                        }
                        else
                        {
                            // Without an '@' there are no credentials, so Domain gets the "na"
                            // marker.
                            row["Domain"] = "na";
                        }



                        // The host part is split on ':'. The first piece is the IP, and the
                        // second, if present, is the port. Without an explicit port, the scheme's
                        // default is used: 443 for https, 80 for http and 554 for rtsp. Path is
                        // set to "/" in each case.
                        List<string> sample = processedUrl.Split(':').ToList();
                        if (sample.Count > 0)
                        {
                            row["IP"] = sample[0].ToString();
                            if (sample.Count > 1)
                            {
                                if (protocolString == "https://")
                                {
                                    row["Path"] = "/";
                                    row["Port"] = sample[1];
                                }
                                else
                                {
                                    row["Path"] = "/";
                                    row["Port"] = sample[1];
                                }
                            }
                            else
                            {
                                if (protocolString == "https://")
                                {
                                    row["Path"] = "/";
                                    row["Port"] = 443;
                                }
                                else if (protocolString == "http://")
                                {
                                    row["Path"] = "/";
                                    row["Port"] = 80;
                                }
                                else if (protocolString == "rtsp://")
                                {
                                    row["Path"] = "/";
                                    row["Port"] = 554;
                                }
                            }
                        }
                    }
                    else
                    {
                        // An empty URL leaves IP blank and gets port 80, path "/" and Domain "na".
                        row["Path"] = "/";
                        row["Port"] = 80;
                        row["Domain"] = "na";

                    }
                    dtCameraDetails.Rows.Add(row);
                    // Collection stops once the table holds maxCameras rows. For a panel type
                    // outside the listed cases, maxCameras is 0, so only the first camera is
                    // collected.
                    if (dtCameraDetails.Rows.Count >= maxCameras)
                    {
                        break;
                    }

                    cameracountlimit++;
                }
                // Rows go to the saver that matches the panel family, and the saver starts at the
                // combo's selected slot.
                if (dtCameraDetails.Rows.Count > 0)
                {
                    if ((m_panelType == (short)PanelConstants.PNLT_US1A) || (m_panelType == (short)PanelConstants.PNLT_US1A_DUAL))
                    {
                        bSuccess = SaveToPIF_US1A( dtCameraDetails);
                    }
                    else
                    {
                        bSuccess = SaveToPIF_US1B_V2( dtCameraDetails);
                    }
                    // The form closes before the message box, so the summary appears after the
                    // dialog is gone. It reports how many cameras were written and the one-based
                    // starting camera number.
                    this.Close();
                    if (bSuccess)
                    {
                        CMessageBox.Show(m_iNoOfCamersImported + StringTable.LookupText870() + m_oResourceManger.GetResourceString("ST50162", StringTable.LookupText872()) + StringTable.LookupText870() + (cmbImportStartNum.SelectedIndex + 1) + StringTable.LookupText873(), m_oResourceManger.GetResourceString("CAP40078", StringTable.LookupText847()), MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                }
                else
                {
                    
                    // A file with no Camera entries counts as a failed import.
                    this.Close();
                    bSuccess = false;
                    CMessageBox.Show(m_oResourceManger.GetResourceString("ST50164", StringTable.LookupText875()), m_oResourceManger.GetResourceString("CAP40078", StringTable.LookupText847()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception x)
            {
                // Any exception during parsing or saving, including those rethrown by the Save
                // methods, closes the form as a failure. It is then reported through the error
                // log, wrapped as the inner exception.
                this.Close();
                bSuccess = false;
                CErrorLog.GetInstance().ShowMessage(new Exception(m_oResourceManger.GetResourceString("ST50165", StringTable.LookupText877()), new Exception(m_oResourceManger.GetResourceString("ST40223", StringTable.LookupText879()), x)));
            }
        }
        /// <summary>
        /// Writes each row into consecutive US1A slots from the combo selection, stops when slots
        /// run out, and returns true; exceptions reach btnContinue_Click. Example: US1A_DUAL has 8
        /// slots; starting at index 6 with 5 rows writes slots 6 and 7, and m_iNoOfCamersImported
        /// ends at 2.
        /// </summary>
        private bool SaveToPIF_US1A(DataTable dtCameraDetails)
        {
            try
            {
                int maxCameras = 0;
                short Index1, Index2, DataBufLen;
                object Value;
                PDUS1A.clsPif oPif = (PDUS1A.clsPif)m_oPifDef;

                switch (m_panelType)
                {
                    case (short)PanelConstants.PNLT_US1A:
                        maxCameras = 59;
                        break;
                    case (short)PanelConstants.PNLT_US1A_DUAL:
                        maxCameras = 8;
                        break;
                }

                m_iCameraNum = cmbImportStartNum.SelectedIndex;
                if (m_iCameraNum == -1)
                    m_iCameraNum = 0;
                m_iNoOfCamersImported = 0;

                for (int iImportRows = 0; iImportRows < dtCameraDetails.Rows.Count; iImportRows++)
                {
                    if (m_iCameraNum >= maxCameras)
                        break;
                    // Uses the same slot mapping as LoadCamerasUS1A: slots past 31 are rebased
                    // into the second settings table.
                    if (m_iCameraNum > 31)
                    {
                        Index1 = (short)PIF.PIF_IP_CAMERA_SETTINGS3;
                        Index2 = (short)(m_iCameraNum - 32);
                    }
                    else
                    {
                        Index1 = (short)PIF.PIF_IP_CAMERA_SETTINGS;
                        Index2 = (short)m_iCameraNum;
                    }

                    DataBufLen = (short)PIFIndex.NAME;
                    // A camera without a name gets "IpCamera" plus its one-based slot number, so
                    // slot index 2 becomes IpCamera3.
                    if (string.IsNullOrEmpty(dtCameraDetails.Rows[iImportRows]["CameraName"].ToString()))
                    {
                        Value = "IpCamera" + (m_iCameraNum + 1);
                        oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);
                    }
                    else
                    {
                        Value = dtCameraDetails.Rows[iImportRows]["CameraName"].ToString();
                        oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);
                    }

                    // Each following field goes to the same slot; only the PIFIndex selector in
                    // DataBufLen changes.
                    DataBufLen = (short)PIFIndex.IP_ADDRESS;
                    Value = dtCameraDetails.Rows[iImportRows]["IP"].ToString();
                    oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);

                    DataBufLen = (short)PIFIndex.PATH;
                    Value = dtCameraDetails.Rows[iImportRows]["Path"].ToString();
                    oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);

                    DataBufLen = (short)PIFIndex.USER_NAME;
                    Value = dtCameraDetails.Rows[iImportRows]["Username"].ToString();
                    oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);

                    DataBufLen = (short)PIFIndex.PORT;
                    Value = dtCameraDetails.Rows[iImportRows]["Port"].ToString();
                    oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);

                    DataBufLen = (short)PIFIndex.DOMAIN;
                    Value = dtCameraDetails.Rows[iImportRows]["Domain"].ToString();
                    oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);

                    DataBufLen = (short)PIFIndex.ENCRYPTED_PASSWORD;
                    Value = dtCameraDetails.Rows[iImportRows]["Password"].ToString();
                    oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);

                    // Protocol: RTSP if USB number is 1, otherwise HTTP
                    DataBufLen = (short)PIFIndex.USB_NO;
                    // The rtsp flag "2" maps to 1, and any other flag, including an unset one,
                    // maps to 0.
                    if (dtCameraDetails.Rows[iImportRows]["UseHTTPS"].ToString() == "2")
                    {
                        Value = 1;
                        oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);
                    }
                    else
                    {
                        Value = 0;
                        oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);
                    }

                    m_iCameraNum++;
                    m_iNoOfCamersImported++;
                }
                // Keeps the field pointing at the updated object so DisplayCameraSettingsImport
                // can return it.
                m_oPifDef = (IPifDef)oPif;
                return true;
            }
            catch (Exception x)
            {
                throw x;
            }

        }

        /// <summary>
        /// US1B counterpart of SaveToPIF_US1A. It uses one settings table with 6, 4 or 2 slots by
        /// panel type, and the same field-by-field writes and naming fallback.
        /// </summary>
        private bool SaveToPIF_US1B_V2(DataTable dtCameraDetails)
        {
            try
            {
                int maxCameras = 0;
                short Index1, Index2, DataBufLen;
                object Value;
                PDUS1B_V2.clsPif oPif = (PDUS1B_V2.clsPif)m_oPifDef;

                switch (m_panelType)
                {
                    case (short)(PanelConstants.PNLT_US1B):
                        maxCameras = 6;
                        break;
                    case (short)(PanelConstants.PNLT_US1B_2):
                        maxCameras = 4;
                        break;
                    case (short)(PanelConstants.PNLT_US1B_3):
                        maxCameras = 2;
                        break;
                }

                m_iCameraNum = cmbImportStartNum.SelectedIndex;
                if (m_iCameraNum == -1)
                    m_iCameraNum = 0;
                m_iNoOfCamersImported = 0;

                for (int iImportRows = 0; iImportRows < dtCameraDetails.Rows.Count; iImportRows++)
                {
                    if (m_iCameraNum >= maxCameras)
                        break;
                    Index1 = (short)PIF.PIF_IP_CAMERA_SETTINGS;
                    Index2 = (short)m_iCameraNum;
                    DataBufLen = (short)PIFIndex.NAME;
                    if (string.IsNullOrEmpty(dtCameraDetails.Rows[iImportRows]["CameraName"].ToString()))
                    {
                        Value = "IpCamera" + (m_iCameraNum + 1);
                        oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);
                    }
                    else
                    {
                        Value = dtCameraDetails.Rows[iImportRows]["CameraName"].ToString();
                        oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);
                    }


                    DataBufLen = (short)PIFIndex.IP_ADDRESS;
                    Value = dtCameraDetails.Rows[iImportRows]["IP"].ToString();
                    oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);

                    DataBufLen = (short)PIFIndex.PATH;
                    Value = dtCameraDetails.Rows[iImportRows]["Path"].ToString();
                    oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);

                    DataBufLen = (short)PIFIndex.USER_NAME;
                    Value = dtCameraDetails.Rows[iImportRows]["Username"].ToString();
                    oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);

                    DataBufLen = (short)PIFIndex.PORT;
                    Value = dtCameraDetails.Rows[iImportRows]["Port"].ToString();
                    oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);

                    DataBufLen = (short)PIFIndex.DOMAIN;
                    Value = dtCameraDetails.Rows[iImportRows]["Domain"].ToString();
                    oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);

                    DataBufLen = (short)PIFIndex.ENCRYPTED_PASSWORD;
                    Value = dtCameraDetails.Rows[iImportRows]["Password"].ToString();
                    oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);

                    // Protocol: RTSP if USB number is 1, otherwise HTTP
                    DataBufLen = (short)PIFIndex.USB_NO;
                    if (dtCameraDetails.Rows[iImportRows]["UseHTTPS"].ToString() == "2")
                    {
                        Value = 1;
                        oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);
                    }
                    else
                    {
                        Value = 0;
                        oPif.IPifDef_SetParam(ref Index1, ref Index2, ref DataBufLen, ref Value);
                    }


                    m_iCameraNum++;
                    m_iNoOfCamersImported++;
                }
                m_oPifDef = (IPifDef)oPif;
                return true;
            }
            catch (Exception x)
            {
                throw x;
            }
        }
        /// <summary>
        /// Opens the file read-only, decrypts it and loads it into document. It returns false,
        /// after showing an error, when nothing was loaded. A missing file or an XML parse error
        /// throws to the caller.
        /// </summary>
        public bool ReadDatabase(string path, string password, XmlDocument document)
        {
            using (BinaryReader streamReader = new BinaryReader(File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read)))
            {
                ReadXml(document, path, streamReader, password);

                if (document.ChildNodes.Count == 0)
                {
                    CErrorLog.GetInstance().ShowMessage(new Exception(m_oResourceManger.GetResourceString("ST50201", StringTable.LookupText882()), new Exception(m_oResourceManger.GetResourceString("ST50202", StringTable.LookupText884()))));
                    return false;
                }
                return true;
            }
        }
    
        /// <summary>
        /// Derives a 16-byte AES key: SHA-1 over the UTF-8 bytes of the fixed prefix followed by
        /// the password, truncated from 20 to 16 bytes. The same password yields the same key each
        /// time, and an empty password still yields a key.
        /// </summary>
        internal static byte[] GetKey(string password)
        {
            byte[] bytes = new byte[16];

            var salt = Encoding.UTF8.GetBytes("MSMSaltPad" + password);
            var keyData = new byte[0];

            using (var sha = SHA1.Create())
            {
                keyData = sha.ComputeHash(salt);
            }

            Array.Copy(keyData, bytes, bytes.Length);
            return bytes;
        }

        public static bool ReadXml(XmlDocument document, string path, BinaryReader streamReader, string password)
        {
            // The first 8 bytes of the file are skipped. The next 16 are read as the IV, and
            // everything after them is decrypted as AES ciphertext.
            streamReader.BaseStream.Seek(8, SeekOrigin.Begin);

            byte[] dataKey = GetKey(password);


            try
            {
                if (streamReader.BaseStream.Position == 0)
                {
                    streamReader.BaseStream.Seek((long)8, SeekOrigin.Begin);
                }

                byte[] data = streamReader.ReadBytes(16);
                // AesManaged defaults to CBC mode with PKCS7 padding. A wrong password therefore
                // normally fails padding removal and raises CryptographicException, which returns
                // false here.
                using (var rijndaelManaged = new AesManaged())
                {
                    using (ICryptoTransform decryptor = rijndaelManaged.CreateDecryptor(dataKey, data))
                    {
                        using (var transform = new CryptoStream(streamReader.BaseStream, decryptor, CryptoStreamMode.Read))
                        {
                            // The decrypted stream is read as UTF-8 text, honouring a byte-order
                            // mark if one is present, and parsed as XML.
                            var reader = XmlReader.Create(new StreamReader(transform, Encoding.UTF8, true));


                            document.Load(reader);
                        }

                    }
                }
            }
            catch (CryptographicException)
            {
                streamReader.Close();
                return false;
            }
            streamReader.Close();

            // Success is judged by whether the document gained any child nodes.
            if (document.ChildNodes.Count > 0)
                return true;
            else return false;
        }

        /// <summary>
        /// Lets the user pick the export file. The chosen path fills the path box, which triggers
        /// the layout change in its TextChanged handler.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofdBrowseDatabase = new OpenFileDialog()
            {
                Title = StringTable.LookupText886(),
                DefaultExt = ".default",

                Filter = StringTable.LookupText888()
            };
            if (ofdBrowseDatabase.ShowDialog() == DialogResult.OK)
            {
                txtCameraSettingsExportedFilepath.Text = ofdBrowseDatabase.FileName;
            }
        }

        /// <summary>
        /// Opens this form's help topic. The help install folder is read from a machine-wide
        /// registry value and combined with the topic path.
        /// </summary>
        private void frmImportIPCameras_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            var ParentLink = StringTable.LookupText889();
            string controlName = StringTable.LookupText890();
            var key = Registry.LocalMachine.OpenSubKey(StringTable.GetString215(), false).GetValue("HelpInstallPath").ToString();
            System.Windows.Forms.Help.ShowHelp(this, key + StringTable.LookupText892() + ParentLink, System.Windows.Forms.HelpNavigator.Topic, controlName);

        }
    }
}
