/*
 * Loads the stored cellular, cloud and RSC web service URLs into three AdvancedSettings views,
 * lets the user edit or reset them, and writes the changed ones back when OK is pressed. The
 * constructor builds the views in DisplaySettings, reads the WebServices table into dt, and only
 * then fills the text boxes in GetData, because GetData writes into the views DisplaySettings
 * creates. When a stored URL equals its row's initial URL, the box shows m_DefaultURLValue
 * instead. btnOk_Click maps that text back to the initial URL before saving. The loaded values
 * kept in strCloudDbVal, strCellDbVal and strRSCDbVal let OK skip writing any URL that did not
 * change.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RAMV.UTIL;
using RAMV.DataStorage;
using RAMV.DataBaseManager;
namespace RAMVMain
{
    /// <summary>
    /// class AdvancedSettingsMain
    /// Form to create advanced settings view and events
    /// </summary>
    public partial class AdvancedSettingsMain : RAMV.CBaseDataViewDialog
    {
        #region Private Members
        /// <summary>
        /// Setting views for the cloud, cellular and RSC web service URLs
        /// </summary>
        private AdvancedSettings advsettings, advsettingcellular, advsettingsRSC;
        /// <summary>
        /// WebServices rows read once in the constructor and reused by GetData, the OK handler and
        /// the three reset handlers; they are not reloaded after a save.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Text shown in place of a URL that still equals its initial value; the OK handler treats
        /// this exact text as a request to store the initial URL.
        /// </summary>
        private string m_DefaultURLValue = Constants.launchTypeCloud;
        string strPagename = string.Empty;
        /// <summary>
        /// URLs as loaded from the table, compared in btnOk_Click so an unchanged URL is not
        /// written again.
        /// </summary>
        private string strCloudDbVal, strCellDbVal, strRSCDbVal;
        private RAMV.CResourceManger m_oResourceManger;
        #endregion

        #region Constructor
        /// <summary>
        /// The steps run in a fixed order: resources before any text, views before data, and data
        /// before the reset buttons are wired to views that must already exist.
        /// </summary>
        public AdvancedSettingsMain(string PageName)
        {
            InitializeComponent();
            m_oResourceManger = RAMV.CResourceManger.GetInstance();
            grpAdvSettings.Text = m_oResourceManger.GetResourceString(Constants.AAId_LblAdvSettingsGroupTitle, Constants.RId_LblAdvSettingsGroupTitle);
            btnOk.Text = m_oResourceManger.GetResourceString(Constants.BtnOk, Constants.RId_BtnOk);
            btnCancel.Text = m_oResourceManger.GetResourceString(Constants.LblNoMtg, Constants.RId_LblNoMtg);
            Icon = RAMV.GlobalSettings.CGlobalSettings.GetProjectIcon();
            // Must run before GetData and the handler wiring below, since both use the three views
            // created here.
            DisplaySettings(PageName);
            strPagename = PageName;
            // Must be loaded before GetData, which returns without filling any box when this table
            // is null.
            dt = RAMV.DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(TableType.WebServices);
            GetData();
            advsettingcellular.btnrestore.Click += new System.EventHandler(btnrestorecellular_Click);
            advsettingcellular.btnrestore.Text = m_oResourceManger.GetResourceString(Constants.BtnReset,Constants.RId_BtnReset);
            advsettings.btnrestore.Click += new System.EventHandler(btnrestoreCloud_Click);
            advsettings.btnrestore.Text = m_oResourceManger.GetResourceString(Constants.BtnReset, Constants.RId_BtnReset);
            advsettingsRSC.btnrestore.Click += new System.EventHandler(btnrestorersc_Click);
            advsettingsRSC.btnrestore.Text = m_oResourceManger.GetResourceString(Constants.BtnReset, Constants.RId_BtnReset);
        }

        /// <summary>
        /// The main window's Advanced Settings menu opens the dialog with no tab page chosen; the page name
        /// changes nothing it shows.
        /// </summary>
        public AdvancedSettingsMain(bool selectedTabPage) : this(string.Empty)
        {
        }
        #endregion

        #region Events
        #region GetData
        /// <summary>
        /// Loads the stored web service URLs into the setting views
        /// </summary>
        private void GetData()
        {
            // With no table every box stays empty, so OK would then stop at the empty cloud URL
            // message.
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // IDs are compared as strings. A row whose ID matches none of the three
                    // constants is ignored, and if two rows share an ID the later row wins.
                    if ((row[Constants.strID]).ToString() == Constants.CellID)
                    {
                        strCellDbVal = (row[Constants.strURL]).ToString();
                        // Example: if URL and the initial URL hold the same text, the box shows
                        // m_DefaultURLValue rather than that URL.
                        if (strCellDbVal==(row[Constants.URLInitial]).ToString())
                        {
                            advsettingcellular.txtCloudUrl.Text = m_DefaultURLValue;
                        }
                        else
                        {
                            advsettingcellular.txtCloudUrl.Text = (row[Constants.strURL]).ToString();
                        }
                    }
                    if ((row[Constants.strID]).ToString() == Constants.CloudID)
                    {
                        strCloudDbVal = (row[Constants.strURL]).ToString();
                        if (strCloudDbVal == (row[Constants.URLInitial]).ToString())
                        {
                            advsettings.txtCloudUrl.Text = m_DefaultURLValue;
                        }
                        else
                        {
                            advsettings.txtCloudUrl.Text = (row[Constants.strURL]).ToString();
                        }
                    }
                    // The RSC URL has no placeholder step and is always shown as stored.
                    if ((row[Constants.strID]).ToString() == Constants.RSCID)
                    {
                        strRSCDbVal = (row[Constants.strURL]).ToString();
                        advsettingsRSC.txtCloudUrl.Text = (row[Constants.strURL]).ToString();
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Display Settings for advanced settings
        /// </summary>
        /// <param name="Pgname"></param>
        private void DisplaySettings(string Pgname)
        {
            advsettings = new AdvancedSettings();
            advsettings.lblUrl.Text = m_oResourceManger.GetResourceString(Constants.AAId_LblCloudUrl, Constants.RId_LblCloudUrl);
            advsettings.grpCloud.Text = m_oResourceManger.GetResourceString(Constants.AAId_LblCloudGroupTitle, Constants.RId_LblCloudGroupTitle);
            pnlContent.Controls.Add(advsettings);
            // The cloud and cellular views are shown together, so the form and group are made
            // taller to hold both.
            pnl.Visible = true;
            this.Height = 430;
            grpAdvSettings.Height = 390;
            advsettingcellular = new AdvancedSettings();
            advsettingcellular.lblUrl.Text = m_oResourceManger.GetResourceString(Constants.AAId_LblCellularUrl, Constants.RId_LblCellularUrl);
            advsettingcellular.grpCloud.Text = m_oResourceManger.GetResourceString(Constants.AAId_LblCellularGroupTitle, Constants.RId_LblCellularGroupTitle);
            pnl.Controls.Add(advsettingcellular);
            // The RSC panel is hidden and has zero size, so its view is never on screen, yet its
            // URL is still loaded and saved on OK.
            pnlRSC.Visible = false;
            advsettingsRSC = new AdvancedSettings();
            advsettingsRSC.lblUrl.Text = m_oResourceManger.GetResourceString(Constants.AAId_LblRSCUrl, Constants.RId_LblRSCUrl);
            advsettingsRSC.grpCloud.Text = m_oResourceManger.GetResourceString(Constants.AAId_LblRSCGroupTitle, Constants.RId_LblRSCGroupTitle);
            pnlRSC.Controls.Add(advsettingsRSC);
        }

        /// <summary>
        ///  Ok click event to Save cloud URL in database for advanced settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {

            RAMV.DataBaseManager.CDatabaseManager db = RAMV.DataBaseManager.CDatabaseManager.GetInstance();

            RAMV.DataStorage.CWebServicesData record = RAMV.DataStorage.CWebServicesData.Create();
            // IDs 2, 1 and 3 are the cloud, cellular and RSC rows that GetData matches by CloudID,
            // CellID and RSCID.
            record.ID = 2;
            // An empty box stops the save here, before any row is written.
            if (advsettings.txtCloudUrl.Text.ToString() == String.Empty)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.AAId_MsgSpecifyUrl, Constants.RId_MsgSpecifyUrl), m_oResourceManger.GetResourceString(Constants.AAId_LblAdvSettingsGroupTitle, Constants.RId_LblAdvSettingsGroupTitle), MessageBoxButtons.OK);
                return;
            }
            if (advsettings.txtCloudUrl.Text.ToString() == m_DefaultURLValue)
            {
                // Turns the placeholder back into the stored initial URL of row 2, so keeping the
                // placeholder leaves the row at its initial value.
                DataRow urlRows = dt.AsEnumerable().Where(r => r.Field<int>(Constants.strID) == 2).FirstOrDefault();
                record.URL = urlRows[Constants.URLInitial].ToString();
            }
            else
                record.URL = advsettings.txtCloudUrl.Text.ToString();
            // Example: loaded value equals initial URL, box still shows the placeholder, so
            // record.URL equals strCloudDbVal and nothing is written.
            if (strCloudDbVal!=record.URL)
            db.SetRecord(RAMV.DataBaseManager.DataType.Webservice, record);
            record = RAMV.DataStorage.CWebServicesData.Create();
            record.ID = 1;
            // By the time this check runs, a changed cloud URL has already been saved, so an empty
            // cellular box stops after the cloud write.
            if (advsettingcellular.txtCloudUrl.Text.ToString() == String.Empty)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.AAId_MsgSpecifyUrl, Constants.RId_MsgSpecifyUrl), m_oResourceManger.GetResourceString(Constants.AAId_LblAdvSettingsGroupTitle, Constants.RId_LblAdvSettingsGroupTitle), MessageBoxButtons.OK);
                return;
            }

            if (advsettingcellular.txtCloudUrl.Text.ToString() == m_DefaultURLValue)
            {
                DataRow urlRows = dt.AsEnumerable().Where(r => r.Field<int>(Constants.strID) == 1).FirstOrDefault();
                record.URL = urlRows[Constants.URLInitial].ToString();
            }
            else
                record.URL = advsettingcellular.txtCloudUrl.Text.ToString();
            if (strCellDbVal!=record.URL)
            db.SetRecord(RAMV.DataBaseManager.DataType.Webservice, record);
            record = RAMV.DataStorage.CWebServicesData.Create();
            record.ID = 3;
            // The RSC URL is saved as typed, with no empty-text check and no placeholder mapping.
            record.URL = advsettingsRSC.txtCloudUrl.Text.ToString();
            if (strRSCDbVal != advsettingsRSC.txtCloudUrl.Text.ToString())
            db.SetRecord(RAMV.DataBaseManager.DataType.Webservice, record);
            // Setting DialogResult ends the dialog when it is shown with ShowDialog, and the
            // caller sees OK only after every save step above has run.
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region btnrestoreCloud_Click
        /// <summary>
        /// This  method is used to reseting the url of cloud to default.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnrestoreCloud_Click(object sender, EventArgs e)
        {
            RAMV.DataBaseManager.CDatabaseManager db = RAMV.DataBaseManager.CDatabaseManager.GetInstance();

            RAMV.DataStorage.CWebServicesData record = RAMV.DataStorage.CWebServicesData.Create();
            record.ID = 2;
            foreach (DataRow row in dt.Rows)
            {
                if ((row[Constants.strID]).ToString() == Constants.CloudID)
                {
                    record.URL = (row[Constants.URLInitial]).ToString();
                    // Only the text box changes here; the row is written by btnOk_Click, which
                    // maps this placeholder back to the initial URL.
                    advsettings.txtCloudUrl.Text = m_DefaultURLValue;
                }
            }
        }
        #endregion

        #region btnrestorecellular_Click
        /// <summary>
        /// This method is used to reseting the url of cellular to default.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnrestorecellular_Click(object sender, EventArgs e)
        {
            RAMV.DataBaseManager.CDatabaseManager db = RAMV.DataBaseManager.CDatabaseManager.GetInstance();

            RAMV.DataStorage.CWebServicesData record = RAMV.DataStorage.CWebServicesData.Create();
            record.ID = 1;
            foreach (DataRow row in dt.Rows)
            {
                if ((row[Constants.strID]).ToString() == Constants.CellID)
                {
                    record.URL = (row[Constants.URLInitial]).ToString();
                    // As with the cloud reset, only the box changes, and OK turns the placeholder
                    // into the initial URL.
                    advsettingcellular.txtCloudUrl.Text = m_DefaultURLValue;
                }
            }
        }
        /// <summary>
        /// Resets the RSC box to the initial URL stored for row 3; nothing is written until OK.
        /// </summary>
        private void btnrestorersc_Click(object sender, EventArgs e)
        {
            RAMV.DataBaseManager.CDatabaseManager db = RAMV.DataBaseManager.CDatabaseManager.GetInstance();

            RAMV.DataStorage.CWebServicesData record = RAMV.DataStorage.CWebServicesData.Create();
            record.ID = 3;
            foreach (DataRow row in dt.Rows)
            {
                if ((row[Constants.strID]).ToString() == Constants.RSCID)
                {
                    record.URL = (row[Constants.URLInitial]).ToString();
                    // The RSC box gets the initial URL itself, because btnOk_Click does no
                    // placeholder mapping for this row.
                    advsettingsRSC.txtCloudUrl.Text = (row[Constants.URLInitial]).ToString();
                }
            }
        }
        #endregion

        #region btnCancel_Click

        /// <summary>
        /// Click event to exit from advanced settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves the table untouched; the designer also makes this the form's CancelButton, so
            // Esc takes the same path.
            DialogResult = DialogResult.Cancel;
        }
        #endregion

    }
}
