/*
 * Asks the user to confirm a program upgrade and reports the choice as a DialogResult. Yes means
 * continue with a database backup, No means continue without one, and Cancel means stop. The
 * constructor builds the message, loads an icon bitmap from the resources folder and rethrows any
 * failure, so the form is not created.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace RAMV
{
    public partial class DatabaseBackupConfirmation : Form
    {
        public DatabaseBackupConfirmation()
        {
            try
            {
                InitializeComponent();

                // Checked by default, so Continue gives Yes unless the user unticks the box.
                chkDatabaseBackup.Checked = true;
                string msg = string.Empty;

                msg += "<B>" + CResourceManger.GetInstance().GetResourceString("RAMV::10268", "Program Upgrade Detected") + "</B>\n";
                msg += "\n";
                msg += "The existing files will be updated. ";
                msg += CResourceManger.GetInstance().GetResourceString("COMMON::10169", "Warning") + " ";
                msg += "Any modifications made directly to the database file will be overwritten with the new default values." + "\n";
                msg += CResourceManger.GetInstance().GetResourceString("COMMON::10170", "Note") + " ";
                msg += "To continue this upgrade, you must make sure that no other applications are running and that all Ixdalin Security Systems, Inc windows are closed.";
                lblUpgradeMessage.Text = msg;
                string resourceFolder = GlobalSettings.CGlobalSettings.GetResourcesFolder() + "error.bmp";
                // Loads the bitmap from disk; if it is missing or unreadable, the constructor
                // fails.
                pbIcon.Image = Image.FromFile(resourceFolder);
                DialogResult = DialogResult.Cancel;
                Icon = GlobalSettings.CGlobalSettings.GetProjectIcon();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles the button click event of continue button
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it with this value, so no Close call is
            // needed.
            if (chkDatabaseBackup.Checked)
                DialogResult = DialogResult.Yes;
            else
                DialogResult = DialogResult.No;
        }
        /// <summary>
        /// Handles the button click event of cancel button
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel also closes the modal form, and callers treat it as stopping the upgrade.
            DialogResult = DialogResult.Cancel;
        }
    }
}
