/*
 * Holds the event handlers and helpers that the configuration dialog runs when the user edits
 * fields or presses buttons. Most edit handlers only set a per-tab dirty flag and enable Apply,
 * and the update routines later read those flags to decide what to save. Some buttons go further:
 * they test the cloud connection, resize and compress a dealer logo into dealerLogoByteArray, or
 * back up and restore the database during an upgrade. The password policy tab is loaded by
 * InitializePasswordPolicy and saved by UpdatePasswordPolicyTabData, with
 * ValidateInputBoundaryLimit checking the ranges first. The reporting destination handlers show,
 * enable, activate or reset one find-and-replace instruction.
 */
#region Using directives

using System;
using System.Linq;
using System.Linq.Expressions;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Windows.Forms.VisualStyles;
using RAMV.Encryption;

using RAMV.UTIL;
using RAMV.Archive;
using RAMV.GlobalSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.DatFileIntegration;
using RAMV.DataBaseManager.CollectionDBData;
using System.Data;
using RpsConfigurationServices;
using RAMV.ConfigurationSettings;
using RPSCloud;
using RalsaRa;
using Microsoft.IdentityModel;
using Bosch;
using Bosch.AccountAssistant;
using Bosch.CertMakerComponent.Api;
using System.Threading.Tasks;
using IdentityModel.OidcClient;
using System.Net.Http;
using System.IdentityModel.Tokens.Jwt;
using Newtonsoft.Json.Linq;
#endregion

namespace RAMV
{
    public partial class CConfigurationDialog : Form
    {
        #region Control Handlers

        /// <summary>
        /// Click event of btnCBSDetailsTest. Connect and test the CBS settings from CBS server.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCBSDetailsTest_Click(object sender, EventArgs e)
        {
            // Every failure below, including one thrown from the cloud test, ends in the catch at
            // the bottom, which shows the exception message instead of letting it leave the click
            // handler.
            try
            {
                // Other code in the dialog can read this flag to learn that the test button was
                // pressed at least once.
                btnCBSTestClicked = true;
                // Two gates run first, each with its own message and an early return: cloud
                // connections must be allowed, and internet access must be present. Nothing is
                // contacted until both pass.
                if (!RPSCloud.CloudRestfulService.AllowCBSAuthCloudPanelConnections)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceStrings.IDS_EXTERNAL_PROCESS_DISABLED), ResourceStrings.DEMO_MODE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!NetworkTest.CheckInternetavailability())
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceStrings.IDS_NOTIFICATION_INTERNET_NOT_AVAILABLE), ResourceStrings.DEMO_MODE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Both values are passed by ref to TestCloudConnection, which fills them. The
                // status starts at NONE, so the final branch reports an error if the call never
                // changes it.
                string clientName = string.Empty;
                RPSCloud.CloudRestfulService.CloudConnectionStatus cloudConnectionStatus = RPSCloud.CloudRestfulService.CloudConnectionStatus.NONE;

                // If the proxy test fails, this handler shows nothing more, because the whole test
                // sits inside this branch.
                if (TestProxyConnection(false))
                {
                    #region Dealer and Password should not be empty
                    // The message appears only when both fields are blank after trimming. If only
                    // one is blank, the test goes on with that value.
                    if (txtCBSDealerID.Text.Trim().Equals(string.Empty) && txtCBSPassword.Text.Trim().Equals(string.Empty))
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceStrings.IDS_DEALERID_PASSWORD_REQUIRED), ResourceStrings.DEMO_MODE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    #endregion

                    //1 load dealer, password and endpoint from database
                    oCBSSettings = CBSSettings.GetInstance();

                    // UpdateCBSObject is given the stored settings instance, and its result is
                    // what gets tested, so the values used for the test come from UpdateCBSObject
                    // rather than straight from the database.
                    oCBSSettings = this.UpdateCBSObject(oCBSSettings);

                    // Certificate validation is switched on before the service object is built, so
                    // the test request runs with it enabled.
                    CBSRESTful.ToggleValidatingCerts(true);

                    //initialization
                    RPSCloud.CloudRestfulService cloudService = new RPSCloud.CloudRestfulService();

                    //check network connectivity - setup web service
                    cloudService.GetOnlyCBSDetails(oCBSSettings.CBSDetails);
                    // The protocol version and client ID are set after the CBS details are loaded
                    // and before the test call, so the test uses these values.
                    cloudService.ProtocolVersion = CConstantScreenVersioning.RPS62;
                    cloudService.ClientID = RpsConstants.OST_CLIENT_ID;

                    //StarNET-21366 Changing the cursor to waiting until the TestCloudConnection step gets completed so that user session wont timeout before completion of TestCloudConnection.
                    Cursor.Current = Cursors.WaitCursor;
                    // TestCloudConnection runs synchronously on the UI thread, so the wait cursor
                    // stays visible until it returns, and both cursor settings are then put back.
                    this.UseWaitCursor = true;
                    cloudService.TestCloudConnection(ref clientName, ref cloudConnectionStatus);
                    this.UseWaitCursor = false;
                    Cursor.Current = Cursors.Default;

                    // The status is handled in three ways. CONNECTED shows success and sets
                    // CloudConnectionTest. A status whose numeric value is -1 rereads the pairing
                    // flag from the registry. Every other status only shows the mapped error text.
                    if (cloudConnectionStatus == RPSCloud.CloudRestfulService.CloudConnectionStatus.CONNECTED)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceStrings.IDS_CONNECTION_SUCCESSFUL), m_oResourceManger.GetResourceString(ResourceStrings.IDS_MESSAGE_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        CloudConnectionTest = true;
                    }
                    else if ((Int32)cloudConnectionStatus == -1)
                    {
                        // This updates IsOSTPaired from the registry. CloudConnectionTest is
                        // cleared only when the machine is not paired, so a paired machine keeps
                        // its earlier test result even though an error is shown.
                        GetIsOSTPairedRegistryValue();
                        if (!IsOSTPaired)
                        {
                            CloudConnectionTest = false;
                        }
                        CMessageBox.Show(GetCBSConnectionError(cloudConnectionStatus), m_oResourceManger.GetResourceString(ResourceStrings.IDS_MESSAGE_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        CMessageBox.Show(GetCBSConnectionError(cloudConnectionStatus), m_oResourceManger.GetResourceString(ResourceStrings.IDS_MESSAGE_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // The settings reference is dropped after each test, so the next click loads
                    // it again from CBSSettings.GetInstance.
                    oCBSSettings = null;
                }

            }
            catch (Exception ex)
            {
                // The exception text goes to the user as it is. Only the cellular settings
                // reference is cleared here; oCBSSettings keeps whatever it held when the
                // exception was thrown.
                CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(ResourceStrings.IDS_MESSAGE_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
                oCellularSettings = null;
            }
        }
        /// <summary>
        /// Reads the pairing flag from the settings key under HKEY_LOCAL_MACHINE into IsOSTPaired.
        /// A missing value counts as false, and any exception is swallowed, leaving IsOSTPaired
        /// unchanged.
        /// </summary>
        public void GetIsOSTPairedRegistryValue()
        {
            try
            {
                 // The key is opened read-only, since the value is only read. A missing key
                 // leaves IsOSTPaired at its previous value.
                 Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CConstantPathNames.REG_SETTINGS, false);
                if (key != null)
                {
                    // GetValue returns the supplied default false when the value name is absent,
                    // and Convert.ToBoolean turns a stored string such as "True" or a number into
                    // the flag.
                    IsOSTPaired = Convert.ToBoolean(key.GetValue((CUtilConstants.IS_OSTPAIRED), false));
                }

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Handles the KeyPress event of the txtCBSGlobalExposedAddressPort control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void txtCBSGlobalExposedAddressPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass through, so the user can still edit. Any
            // other character that is not a digit is dropped, and a beep sounds.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true; System.Media.SystemSounds.Beep.Play();
            }
        }

        /// <summary>
        /// Handles the KeyPress event of the txtCBSProxyPort control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void txtCBSProxyPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This uses the same digit-only rule as the exposed address port box. Letters, signs
            // and separators are rejected, and each rejection beeps.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true; System.Media.SystemSounds.Beep.Play();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnAdvanced control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            // The advanced settings window is shown modally with the CBS selector, so this dialog
            // waits until the window is closed.
            RAMVMain.AdvancedSettingsMain advancedSettings = new RAMVMain.AdvancedSettingsMain(CValues.CBS_ADVANCED_SETTINGS);
            advancedSettings.ShowDialog();
        }

        /// <summary>
        /// Handles the Click event of the btncellularAdv control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btncellularAdv_Click(object sender, EventArgs e)
        {
            // This opens the same advanced settings window as the CBS button, but passes the
            // cellular selector so that it shows the cellular settings.
            RAMVMain.AdvancedSettingsMain cellularAdvSettings = new RAMVMain.AdvancedSettingsMain(CValues.CELLULAR_ADVANCED_SETTINGS);
            cellularAdvSettings.ShowDialog();
        }

        /// <summary>
        /// Handles the LinkClicked event of the rtfCellularHelpContent control.
        /// Opens the Cellular help content link
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rtfCellularHelpContent_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The clicked link text goes straight to Process.Start, which opens it with the
            // shell's default handler for that kind of link.
            Process.Start(e.LinkText);
        }

        /// <summary>
        /// Handles the LinkClick event of the rtfCBSHelpContent_2 control.
        /// Opens the CBS help content link
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rtfCBSHelpContent_2_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Process.Start(e.LinkText);
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rbtnNetworkProtocolTCPwithfallbacktoUDP control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rbtnNetworkProtocolTCPwithfallbacktoUDP_CheckedChanged(object sender, EventArgs e)
        {
            // The three protocol radio buttons share this pattern. Each change marks the network
            // protocol settings dirty and enables Apply, so the selection is saved only when Apply
            // runs.
            m_bDirtybNetworkProtocol = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rbtnNetworkProtocolTCPonly control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rbtnNetworkProtocolTCPonly_CheckedChanged(object sender, EventArgs e)
        {
            m_bDirtybNetworkProtocol = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rbtnNetworkProtocolUDPonly control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rbtnNetworkProtocolUDPonly_CheckedChanged(object sender, EventArgs e)
        {
            m_bDirtybNetworkProtocol = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Handles the TextChanged event of the txt_customer_id control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txt_customer_id_TextChanged(object sender, EventArgs e)
        {
            // Any text change marks the online services settings dirty, even when the change is
            // the placeholder being put back by the focus handlers below.
            m_bDirtyOnlineServices = true;
            btnApply.Enabled = true;

            // Gray shows that the box holds the default placeholder text and not a real customer
            // ID.
            if (txt_customer_id.Text == CConstantRpsOnlineMessages.CUSTOMER_ID_DEFAULT)
            {
                txt_customer_id.ForeColor = Color.Gray;
            }
            else
            {
                txt_customer_id.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Txt_customer_id Focus Event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_customer_id_GotFocus(object sender, EventArgs e)
        {

            // Clearing the placeholder on focus lets the user type without deleting it first. The
            // TextChanged handler then switches the color to black.
            if (txt_customer_id.Text == CConstantRpsOnlineMessages.CUSTOMER_ID_DEFAULT)
            {
                txt_customer_id.Text = string.Empty;
            }

        }

        /// <summary>
        /// Txt_customer_id LostFocus Event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_customer_id_LostFocus(object sender, EventArgs e)
        {

            // If the user leaves the box empty, the placeholder is written back, and TextChanged
            // turns it gray again.
            if (string.IsNullOrEmpty(txt_customer_id.Text))
            {
                txt_customer_id.Text = CConstantRpsOnlineMessages.CUSTOMER_ID_DEFAULT;
            }
        }

        private void RTBGotFocus(object sender, EventArgs e)
        {
            // Sending a Tab keystroke moves focus straight on to the next control in tab order, so
            // the control that uses this handler never keeps the focus.
            SendKeys.Send("{Tab}");
        }

        /// <summary>
        /// Handles the CheckStateChanged event of the ckenableCiamLogin control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ckenableCiamLogin_CheckStateChanged(object sender, EventArgs e)
        {
            // Changing the login option marks the online services settings dirty; the value is
            // saved only when Apply runs.
            m_bDirtyOnlineServices = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// validation to check the DB credentials dialog red cross mark removed by user
        /// </summary>
        /// <returns></returns>
        private bool checkDBCredentialsValidation()
        {
            // Returns false and shows one error message for the first field, in order server,
            // database, user, password, that matches both Contains checks. The user name and
            // password count only when the authentication combo is at index 1.
            string strServerName = cboSQLServerName.Text;
            string strdDatabaseName = txtDatabaseName.Text;
            string strUserName = txtUserName.Text;
            string strPassword = txtPassword.Text;
            bool status = true;
            // A field fails only when it contains both constants. The checks are chained with
            // else-if, so at most one message is shown for each call.
            if (strServerName.Contains(RpsConstants.STRING_EMPTY) && strServerName.Contains(CConstantCharSet.CROSS_MARK))
            {
                status = false;
                CMessageBox.Show(ResourceStrings.DB_CROSSMARK, ResourceStrings.MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            else if (strdDatabaseName.Contains(RpsConstants.STRING_EMPTY) && strdDatabaseName.Contains(CConstantCharSet.CROSS_MARK))
            {
                status = false;
                CMessageBox.Show(ResourceStrings.DB_CROSSMARK, ResourceStrings.MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (strUserName.Contains(RpsConstants.STRING_EMPTY) && strUserName.Contains(CConstantCharSet.CROSS_MARK))
            {
                // A matching user name with another authentication index still stops the chain, so
                // the password field is not checked in that case.
                if (cboAuthentication.SelectedIndex == 1)
                {
                    status = false;
                    CMessageBox.Show(ResourceStrings.DB_CROSSMARK, ResourceStrings.MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (strPassword.Contains(RpsConstants.STRING_EMPTY) && strPassword.Contains(CConstantCharSet.CROSS_MARK) && cboAuthentication.SelectedIndex == 1)
            {
                status = false;
                CMessageBox.Show(ResourceStrings.DB_CROSSMARK, ResourceStrings.MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            // The method returns true when no branch set the status to false.
            return status;
        }

        /// <summary>
        /// Resize the logo to required size for Checkout and Archieve
        /// </summary>
        /// <param name="height"></param>
        /// <param name="width"></param>
        public void calculateRatio(out int height, out int width)
        {
            // Our Logo image Original Height and width
            int imageHeight = pbLogo.Image.Height;
            // Computes the size at which the logo is drawn. An image that already fits the picture
            // box keeps its own size. Otherwise its longer side is set to four fifths of the box
            // and the other side is scaled to keep the aspect ratio.
            int imageWidth = pbLogo.Image.Width;
            // The image must fit in both height and width to keep its own size; if it is too large
            // in either one, it is scaled.
            if (imageHeight <= pbLogo.Height && imageWidth <= pbLogo.Width)
            {
                height = imageHeight;
                width = imageWidth;
            }
            else if (imageHeight > imageWidth)
            {
                // Example: a box 100 pixels high and an image 200 high by 100 wide gives height
                // 100*4/5 = 80, then width 100*80/200 = 40.
                height = (pbLogo.Height * 4) / 5;
                width = (imageWidth * height) / imageHeight;
            }
            else
            {
                // Example: a box 100 pixels wide and an image 50 high by 300 wide gives width 80,
                // then height 50*80/300 = 13, because integer division drops the remainder.
                width = (pbLogo.Width * 4) / 5;
                height = (imageHeight * width) / imageWidth;
            }
        }
        /// <summary>
        /// This image will store in database and need to fetch the same in Checkout Screen or CD archive (Minimum resolution)
        /// </summary>
        /// <param name="image"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public Bitmap ResizeImage(Image image, int width, int height)
        {
            try
            {
                // Draws the image into a new bitmap of the given size, converts it to bytes, and
                // stores those bytes in dealerLogoByteArray. If the encoded bytes are over 15360
                // (15 × 1024), it re-encodes them as JPEG at quality 80 and stores and returns
                // that smaller version.
                var destinationRect = new Rectangle(0, 0, width, height);
                var destinationImage = new Bitmap(width, height);

                // Copying the source DPI keeps the resized bitmap at the same resolution as the
                // original.
                destinationImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

                using (var graphics = Graphics.FromImage(destinationImage))
                {
                    // SourceCopy overwrites the destination pixels instead of blending them, and
                    // bicubic interpolation gives the smoothest result when scaling.
                    graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                    graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                    using (var wrapMode = new System.Drawing.Imaging.ImageAttributes())
                    {
                        // Mirrored tiling at the edges stops the bicubic filter from pulling in
                        // empty pixels, which would leave a faint border around the resized image.
                        wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipX);
                        graphics.DrawImage(image, destinationRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                    }
                }
                // ImageConverter encodes the bitmap in the image's raw format, and this byte array
                // is what the size check below measures.
                var byteArray = (byte[])new ImageConverter().ConvertTo(destinationImage, typeof(byte[]));
                using (var ms = new MemoryStream(byteArray))
                {
                    //if bytearray is > 15 KB image capacity reducing
                    if (ms.Capacity > 15360)
                    {
                        // The JPEG quality value goes from 0 to 100; 80 trades some detail for a
                        // much smaller byte count.
                        var quality = 80;
                        System.Drawing.Image imgVersion;
                        using (var ms2 = new MemoryStream(byteArray))
                        {
                            imgVersion = System.Drawing.Bitmap.FromStream(ms2);
                            // GetImageDecoders is searched for the codec whose format ID is JPEG,
                            // and that codec object is what is passed to Save. First throws if no
                            // match is found, and the catch then makes the method return null.
                            var jpegEncoder = System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders().First(c => c.FormatID == System.Drawing.Imaging.ImageFormat.Jpeg.Guid);
                            var encoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
                            encoderParameters.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                            using (var outStream = new MemoryStream())
                            {
                                imgVersion.Save(outStream, jpegEncoder, encoderParameters);
                                var renderedImage = outStream.ToArray();
                                // The compressed JPEG bytes replace the raw bytes. These are the
                                // bytes that are kept, and the bitmap that is returned is decoded
                                // from them.
                                dealerLogoByteArray = renderedImage;
                            }
                        }
                        // The bitmap is decoded from a new stream over the stored bytes. That
                        // stream is not disposed here, since a GDI+ image loaded from a stream
                        // needs it to stay open while the image is in use.
                        return (Bitmap)Image.FromStream(new MemoryStream(dealerLogoByteArray));

                    }
                    else
                    {
                        // An image at or under the limit keeps the raw encoded bytes, and the
                        // uncompressed bitmap is returned below.
                        dealerLogoByteArray = byteArray;
                    }
                }
                // This is reached only when no compression was needed, because the compressed path
                // returns earlier.
                return destinationImage;
            }
            catch (Exception ex)
            {
                // On any failure the message is shown and null is returned; dealerLogoByteArray
                // then keeps whatever value it had before the call.
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Refresh Dealer Info from DealerInfo Storage Service
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefershFromDealerService_Click(object sender, EventArgs e)
        {
            // The whole refresh is done in FillDealerInfoDataFromService; this button only starts
            // it.
            FillDealerInfoDataFromService();

        }
        /// <summary>
        /// to show the database health details
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkDBHealth_Click(object sender, EventArgs e)
        {
            try
            {
                //to show the Database Version and Size
                RAMVMain.DatabaseHealthCheck frmDatabaseHealthCheck = new RAMVMain.DatabaseHealthCheck(cboSQLServerName.Text, txtDatabaseName.Text, txtUserName.Text, txtPassword.Text, cboAuthentication.SelectedIndex.ToString());
                // The current, unsaved values in the database fields are passed to the health
                // check window. Any exception from building or showing it is reported as
                // credentials not set.
                frmDatabaseHealthCheck.ShowDialog();
            }
            catch (Exception)
            {
                CMessageBox.Show(ResourceStrings.DATABASE_CREDENTIAL_NOT_SET, ResourceStrings.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method will perform RPSv6 upgrade related backup and restore
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnMigrateExistingDB_Click(object sender, EventArgs e)
        {
            // This runs in two stages. If the service is running, it offers to back up the
            // database. Then, if the upgrade registry key exists, it restores that backup into the
            // database set on this tab and offers to force password changes.
            CLogFileManagerInstallationLog logInfoMigration = CLogFileManagerInstallationLog.GetInstance();

            try
            {
                // Take BackUp for RPSv6
                ServiceController RPSService = new ServiceController(RAMV.GlobalSettings.CApplicationSettings.RPSServiceName);
                // ServiceController.Status throws when the named service is not installed, and
                // that exception reaches the catch below, which logs and rethrows it.
                if (RPSService.Status.Equals(ServiceControllerStatus.Running))
                {
                    // The user's choice is written to the installation log either way, so the log
                    // shows whether a backup was declined.
                    if (CMessageBox.Show(
                                m_oResourceManger.GetResourceString(ResourceStrings.IDS_RPS_UPGRADE_DB_BACKUP),
                                ResourceStrings.DEMO_MODE,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(ResourceStrings.CLICKED_YES_FOR_DB_BACKUP);

                        #region Take data Backup Before upgrade
                        // The previous upgrade status log is deleted before each new backup, so
                        // the restore stage below only finds a log written after this backup.
                        if (File.Exists(GlobalDatabaseAccessSettings.DB_BACKUP_RPSUPGRADE_LOGPATH) == true)
                        {
                            File.Delete(GlobalDatabaseAccessSettings.DB_BACKUP_RPSUPGRADE_LOGPATH);
                        }
                        // Both branches call DbBackup with the same arguments. The only difference
                        // is that the archive folder is created first when it is missing, so the
                        // backup always has a folder to write to.
                        if (!Directory.Exists(ArchiveValues.DEFAULT_ARCHIVE_FOLDER))
                        {
                            Directory.CreateDirectory(ArchiveValues.DEFAULT_ARCHIVE_FOLDER);
                            if (!DbBackup(RPSUpgrade.RPSUPGRADE_DB_BACKUPPATH, LoggedUser, cboSQLServerName.Text, txtUserName.Text, txtPassword.Text, cboAuthentication.SelectedIndex, txtDatabaseName.Text))
                            {
                                CMessageBox.Show(ResourceStrings.DB_BACKUP_FAILED, ResourceStrings.MESSAGE_TITLE, System.Windows.Forms.MessageBoxButtons.OK);
                            }
                        }
                        else
                        {
                            if (!DbBackup(RPSUpgrade.RPSUPGRADE_DB_BACKUPPATH, LoggedUser, cboSQLServerName.Text, txtUserName.Text, txtPassword.Text, cboAuthentication.SelectedIndex, txtDatabaseName.Text))
                            {
                                CMessageBox.Show(ResourceStrings.DB_BACKUP_FAILED, ResourceStrings.MESSAGE_TITLE, System.Windows.Forms.MessageBoxButtons.OK);
                            }
                        }
                        #endregion
                    }

                    else
                    {
                        CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(ResourceStrings.CLICKED_NO_FOR_DB_BACKUP);
                    }
                }
                // RPSv6 Backup done and RPSv7 Installed
                if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RPSUpgrade.RPSv7Registry, true) != null)
                {
                    // The static flag is raised only around the GetInstance call with the form's
                    // credentials, and lowered again after a successful connectivity check.
                    RAMV.DataBaseManager.CDatabaseManager.createNewInstance = true;

                    RAMV.DataBaseManager.CDatabaseManager objNewDatabaseManager = RAMV.DataBaseManager.CDatabaseManager.GetInstance(cboSQLServerName.Text, txtDatabaseName.Text, txtUserName.Text, txtPassword.Text, cboAuthentication.SelectedIndex.ToString());
                    if (objNewDatabaseManager.CheckDatabaseConnectivity() == true)
                    {
                        // From here on, GetInstance calls elsewhere see the flag lowered again.
                        RAMV.DataBaseManager.CDatabaseManager.createNewInstance = false;
                        // FileInfo is used only to get the full path of the backup file that is
                        // passed to DbRestore.
                        FileInfo rpsUpgradefileInfo = new FileInfo(RPSUpgrade.RPSUPGRADE_DB_BACKUPPATH);

                        if (File.Exists(GlobalDatabaseAccessSettings.DB_BACKUP_RPSUPGRADE_LOGPATH) == true)
                        {
                            // If the log holds anything other than the success marker, a new
                            // attempt line is appended. If it holds exactly the success marker,
                            // the file is replaced with a single attempt line.
                            if (File.ReadAllText(GlobalDatabaseAccessSettings.DB_BACKUP_RPSUPGRADE_LOGPATH) != RPSUpgrade.RPSUPGRADE_SUCCESS)
                            {
                                File.AppendAllText(GlobalDatabaseAccessSettings.DB_BACKUP_RPSUPGRADE_LOGPATH, Environment.NewLine + string.Format(ResourceStrings.DB_RESTORE_ON_RPSUPGRADE_STATUS, System.DateTime.Now, ResourceStrings.ATTEMPTED_NOT_COMPLETED));
                            }
                            else
                            {
                                File.WriteAllText(GlobalDatabaseAccessSettings.DB_BACKUP_RPSUPGRADE_LOGPATH, string.Format(ResourceStrings.DB_RESTORE_ON_RPSUPGRADE_STATUS, System.DateTime.Now, ResourceStrings.ATTEMPTED_NOT_COMPLETED));
                            }
                        }

                        logInfoMigration.WriteLogFileStatus(string.Concat(ResourceStrings.DB_RESTORE_ATTEMPT_STARTED_ON_RPSUPGRADE, RPSUpgrade.RPSUPGRADE_DB_BACKUPPATH));

                        // DbRestore checks the same registry key again before importing. The
                        // success or failure lines are written only to the installation log and
                        // are not shown to the user.
                        if (DbRestore(rpsUpgradefileInfo.FullName, LoggedUser))
                        {
                            logInfoMigration.WriteLogFileStatus(string.Concat(ResourceStrings.DB_RESTORE_ATTEMPT_SUCCEEDED_ON_RPSUPGRADE, RPSUpgrade.RPSUPGRADE_DB_BACKUPPATH));
                        }
                        else
                        {
                            logInfoMigration.WriteLogFileStatus(string.Concat(ResourceStrings.DB_RESTORE_ATTEMPT_FAILED_ON_RPSUPGRADE, RPSUpgrade.RPSUPGRADE_DB_BACKUPPATH));
                        }
                    }
                    else
                    {
                        // A failed connectivity check skips the restore, tells the user to enter
                        // valid credentials, and logs the restore as failed.
                        CMessageBox.Show(ResourceStrings.VALID_CREDENTIALS, ResourceStrings.MESSAGE_TITLE, System.Windows.Forms.MessageBoxButtons.OK);
                        logInfoMigration.WriteLogFileStatus(string.Concat(ResourceStrings.DB_RESTORE_ATTEMPT_FAILED_ON_RPSUPGRADE, RPSUpgrade.RPSUPGRADE_DB_BACKUPPATH));
                    }
                    // Till here RPSv6 Backup and RPSv7 Restored
                    // Existing RPSv7 Environment

                    if (ConfirmationDialog.ShowConfirmationDialog(m_oResourceManger.GetResourceString(ResourceStrings.IDS_OPER_CHANGE_PWD_REQUEST_NEXT_RPS_LOGIN), ValidationRules.CHANGE_PASSWORD))
                    {
                        // When confirmed, every operator must change their password at the next
                        // login. This runs whether or not the restore above succeeded.
                        RAMV.DataBaseManager.CDatabaseManager.GetInstance().UpdateOperatorsChangePasswordAtNextLogin();
                    }
                }
            }
            catch (Exception ex)
            {
                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, MethodInfo.GetCurrentMethod().Name, ResourceStrings.PASSWORD_CERTIFICATE_MIGRATION_ERROR);
                // After logging, the exception is thrown again. Because this handler is async
                // void, the exception goes to the UI synchronization context instead of to a
                // caller.
                throw ex;
            }
        }

        /// <summary>
        /// This method will create new DB manager Instance 
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="loggedUserName"></param>
        /// <param name="serverName"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="sqlMode"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        private bool DbBackup(string fileName, string loggedUserName, string serverName, string userName, string password, int sqlMode, string databaseName)
        {
            // Returns true only when the export reports that a backup file was created. Both a
            // failed export and an exception return false.
            bool isDbBkpCommpleted = false;
            CLogFileManagerInstallationLog logInfoMigration = CLogFileManagerInstallationLog.GetInstance();
            try
            {
                // The database manager singleton is rebuilt with the given credentials before the
                // export, so the export reads the database named by these arguments.
                RAMV.DataBaseManager.CDatabaseManager.createNewInstance = true;
                RAMV.DataBaseManager.CDatabaseManager.GetInstance(serverName, databaseName, userName, password, Convert.ToString(sqlMode));
                RAMV.DataBaseManager.CDatabaseManager.createNewInstance = false;

                CExportXML exportXML = new CExportXML();
                exportXML.LoggedUser = loggedUserName;
                exportXML.mServerName = serverName;
                exportXML.mUserName = userName;
                exportXML.mPassword = password;
                exportXML.mSqlMode = Convert.ToString(sqlMode);
                exportXML.mDbName = databaseName;
                exportXML.isMigration = true;

                // The export object gets the same credentials and is marked as a migration. The
                // method then reads isDBBackupCreated to find out whether the export succeeded.
                exportXML.ExportDBDataOnRPSUpgrade(fileName, true);
                if (exportXML.isDBBackupCreated == true)
                {
                    isDbBkpCommpleted = true;
                    logInfoMigration.WriteLogFileStatus(string.Format(ResourceStrings.DB_BACKUP_TAKEN_SUCCESSFUL, databaseName, fileName));
                }
                else
                {
                    logInfoMigration.WriteLogFileStatus(string.Format(ResourceStrings.DB_BACKUP_TAKEN_FAILED, databaseName));
                    // This returns straight away; the success flag is still false here.
                    return false;
                }
            }
            catch (Exception ex)
            {
                logInfoMigration.WriteLogFileException(ex, MethodInfo.GetCurrentMethod().Name, ResourceStrings.DB_RESTORE_ATTEMPT_FAILURE_MESSAGE);
                // isDbBkpCommpleted can only be true if the exception came after the success log
                // line was written.
                return isDbBkpCommpleted;
            }
            return isDbBkpCommpleted;
        }

        /// <summary>
        /// This method will perform DB Restore on RPSv7 upgrade
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="loggedUserName"></param>
        /// <returns></returns>
        private bool DbRestore(string fileName, string loggedUserName)
        {
            // Returns the import's own completion flag. It returns false when the upgrade registry
            // key is missing, and also when an exception is logged and shown.
            bool isRestoreCompleted = false;
            try
            {
                if ((Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RPSUpgrade.RPSv7Registry, true) != null))
                {
                    // GetInstance is called with no arguments while the flag is raised, and the
                    // new manager it builds is the one the import below works through.
                    RAMV.DataBaseManager.CDatabaseManager.createNewInstance = true;
                    RAMV.DataBaseManager.CDatabaseManager.GetInstance();
                    RAMV.DataBaseManager.CDatabaseManager.createNewInstance = false;

                    CImportXML importXML = new CImportXML();
                    importXML.LoggedUser = loggedUserName;
                    importXML.Restore = true;
                    // Restore is set to true before the import call, and completion is read from
                    // importXML.isDBRestoreComplete after it.
                    importXML.RPSDatabaseRestoreOnRPSUpgrade(fileName, true);
                    isRestoreCompleted = importXML.isDBRestoreComplete;
                }

            }
            catch (Exception ex)
            {
                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, MethodInfo.GetCurrentMethod().Name, ResourceStrings.DB_RESTORE_ATTEMPT_FAILED);
                CErrorLog.GetInstance().ShowMessage(ex);
                isRestoreCompleted = false;
            }
            // Nothing is imported when the key is absent, so the method returns false in that case
            // without logging anything.
            return isRestoreCompleted;
        }
        #endregion

        #region Initialization Handlers

        /// <summary>
        /// Initializes the Password Policy tab data.
        /// </summary>
        private void InitializePasswordPolicy()
        {
            // Fills the password policy tab from the stored policy. The finally block clears the
            // dirty flag, because setting the controls raises their change handlers, which mark
            // the tab dirty.
            try
            {
                logInfo.WriteLog(MethodInfo.GetCurrentMethod().Name, RpsConstants.IDS_METHOD_ENTRY, ResourceStrings.IDS_INITIALIZE_PASSWORD_POLICY_START);

                // A fresh policy object supplies the defaults. Its values are shown when no table
                // is returned.
                CPasswordPolicy oPasswordPolicy = CPasswordPolicy.Create();
                System.Data.DataTable dataTable = RAMV.DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(RAMV.DataBaseManager.TableType.PasswordPolicy);
                if (dataTable != null)
                {
                    // Only the first row is read. An empty table throws here, and the catch logs
                    // it, leaving the controls as they were.
                    oPasswordPolicy.LoadData(dataTable.Rows[0]);
                }

                chkMinimumLength.Checked = oPasswordPolicy.ApplyMinimumLength;
                numCounterMinimumLength.Value = oPasswordPolicy.MinimumLength;
                chkValidityPeriod.Checked = oPasswordPolicy.ApplyValidityPeriod;
                numCounterValidityPeriod.Value = oPasswordPolicy.ValidityPeriod;
                chkSpecialCharacterLimit.Checked = oPasswordPolicy.ApplySingleSpecialCharacter;
                chkNumericLimit.Checked = oPasswordPolicy.ApplySingleNumericCharacter;
                chkUppercaselimit.Checked = oPasswordPolicy.ApplySingleUpperCaseCharacter;
                chkUniqueLastPassword.Checked = oPasswordPolicy.ApplyUniquePassword;
                // These copies are the values that ValidateInputBoundaryLimit puts back when the
                // user enters a length or period outside the allowed range. The date is used in
                // UpdatePasswordPolicyTabData.
                oldMinimumLength = oPasswordPolicy.MinimumLength;
                oldValidityPeriod = oPasswordPolicy.ValidityPeriod;
                oldPasswordPolicyDate = oPasswordPolicy.ValidityPeriodDate;

            }
            catch (Exception exception)
            {
                logInfo.WriteExceptionLog(exception, MethodInfo.GetCurrentMethod().Name, ResourceStrings.IDS_INITIALIZE_PASSWORD_POLICY_START);
                m_bDirtyPasswordPolicy = false;

            }
            finally
            {
                // This runs after both the success path and the catch. Without it, loading the
                // controls would leave the tab marked as changed.
                m_bDirtyPasswordPolicy = false;
            }
        }
        #endregion

        #region Data Update Functions

        /// <summary>
        /// update the Password Policy Tab data.
        /// </summary>
        private int UpdatePasswordPolicyTabData()
        {
            // Returns 0 when the policy is saved or nothing has changed, and -1 when an exception
            // is logged. Either way, the dirty flag ends up false.
            try
            {
                // Nothing is written unless one of the policy handlers has marked the tab dirty
                // since it was loaded or last saved.
                if (m_bDirtyPasswordPolicy)
                {
                    // Validation runs first, so out-of-range numbers are replaced by the loaded
                    // values before they are copied into the policy object.
                    ValidateInputBoundaryLimit();
                    logInfo.WriteLog(MethodInfo.GetCurrentMethod().Name, RpsConstants.IDS_METHOD_ENTRY, ResourceStrings.IDS_UPDATE_PASSWORD_POLICY_DATA_START);


                    CPasswordPolicy oPasswordPolicy = CPasswordPolicy.Create();
                    oPasswordPolicy.ApplyMinimumLength = chkMinimumLength.Checked;
                    oPasswordPolicy.MinimumLength = Convert.ToInt32(numCounterMinimumLength.Value);
                    oPasswordPolicy.ApplyValidityPeriod = chkValidityPeriod.Checked;
                    oPasswordPolicy.ValidityPeriod = Convert.ToInt32(numCounterValidityPeriod.Value);
                    // The validity start date is set to now only when the period is enabled and
                    // the stored date is before 2023, for example the year 1 of an unset DateTime.
                    // Otherwise the stored date is kept.
                    if (chkValidityPeriod.Checked && oldPasswordPolicyDate.Year < 2023)
                    {
                        oPasswordPolicy.ValidityPeriodDate = System.DateTime.Now;
                    }
                    else
                    {
                        oPasswordPolicy.ValidityPeriodDate = oldPasswordPolicyDate;
                    }
                    oPasswordPolicy.ApplySingleSpecialCharacter = chkSpecialCharacterLimit.Checked;
                    oPasswordPolicy.ApplySingleNumericCharacter = chkNumericLimit.Checked;
                    oPasswordPolicy.ApplySingleUpperCaseCharacter = chkUppercaselimit.Checked;
                    oPasswordPolicy.ApplyUniquePassword = chkUniqueLastPassword.Checked;


                    // The whole policy record is written in one SetRecord call, and the flag is
                    // cleared only after that call returns.
                    RAMV.DataBaseManager.CDatabaseManager.GetInstance().SetRecord(RAMV.DataBaseManager.DataType.PasswordPolicy, oPasswordPolicy);
                    m_bDirtyPasswordPolicy = false;
                }


            }
            catch (Exception exception)
            {
                logInfo.WriteExceptionLog(exception, MethodInfo.GetCurrentMethod().Name, ResourceStrings.IDS_UPDATE_PASSWORD_POLICY_DATA_START);
                m_bDirtyPasswordPolicy = false;
                // The flag is cleared on failure too, so another Apply does not retry the write
                // unless the user edits the tab again.
                return -1;

            }
            return 0;
        }

        #endregion

        #region Password Policy Tab

        /// <summary>
        /// Click event of numericPasswordMinimumLength. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numCounterMinimumLength_ValueChanged(object sender, EventArgs e)
        {
            // All the password policy controls below share this pattern: each change marks the tab
            // dirty and enables Apply, and nothing is saved until UpdatePasswordPolicyTabData
            // runs.
            m_bDirtyPasswordPolicy = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Click event of chkSpecialCharacterLimit. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSpecialCharacterLimit_CheckedChanged(object sender, EventArgs e)
        {
            m_bDirtyPasswordPolicy = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Click event of chkNumericLimit. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkNumericLimit_CheckedChanged(object sender, EventArgs e)
        {
            m_bDirtyPasswordPolicy = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Click event of chkUppercaselimit. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkUppercaselimit_CheckedChanged(object sender, EventArgs e)
        {
            m_bDirtyPasswordPolicy = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// click event of numCounterValuePeriod.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numCounterValidityPeriod_ValueChanged(object sender, EventArgs e)
        {
            m_bDirtyPasswordPolicy = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Click event of chkMinimumLength. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkMinimumLength_CheckedChanged(object sender, EventArgs e)
        {
            // The length counter can only be edited while its check box is ticked.
            numCounterMinimumLength.Enabled = chkMinimumLength.Checked;
            m_bDirtyPasswordPolicy = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Click event of chkValidityPeriod. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkValidityPeriod_CheckedChanged(object sender, EventArgs e)
        {
            // The validity period counter follows its check box in the same way.
            numCounterValidityPeriod.Enabled = chkValidityPeriod.Checked;
            m_bDirtyPasswordPolicy = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Click event of btnForceChangePassword. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnForceChangePassword_Click(object sender, EventArgs e)
        {
            try
            {
                logInfo.WriteLog(MethodInfo.GetCurrentMethod().Name, RpsConstants.IDS_METHOD_ENTRY, ResourceStrings.IDS_FORCE_CHANGE_ALL_OPERATORS_PASSWORD);

                // Only OK sets the change-password flag for all operators. Cancel does nothing,
                // and a failure is only logged.
                if (CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceStrings.IDS_QUESTION_OPER_PWD_REQ_FOR_ALL), m_oResourceManger.GetResourceString(ResourceStrings.IDS_MESSAGE_TITLE), MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    RAMV.DataBaseManager.CDatabaseManager.GetInstance().UpdateOperatorsChangePasswordAtNextLogin();
                }

            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, MethodInfo.GetCurrentMethod().Name, ResourceStrings.IDS_FORCE_CHANGE_ALL_OPERATORS_PASSWORD);
            }


        }

        /// <summary>
        /// Ticking or clearing the unique password option marks the policy tab dirty, like the
        /// other policy controls.
        /// </summary>
        private void chkUniqueLastPassword_CheckedChanged(object sender, EventArgs e)
        {
            m_bDirtyPasswordPolicy = true;
            btnApply.Enabled = true;
        }

        private void numCounterMinimumLength_TextChanged(object sender, EventArgs e)
        {
            // Reading Value makes the control parse the text being typed. Assigning it back
            // commits each keystroke right away and raises ValueChanged, which marks the tab
            // dirty.
            numCounterMinimumLength.Value = numCounterMinimumLength.Value;
        }

        private void numCounterValidityPeriod_TextChanged(object sender, EventArgs e)
        {
            // This commits typed text for the validity period counter, the same way as for the
            // minimum length counter.
            numCounterValidityPeriod.Value = numCounterValidityPeriod.Value;
        }

        #endregion
        /// <summary>
        /// Resolves to true only after a successful login through the services client, and, on the
        /// API key path, only when the token's email claim matches the configured user name. If the
        /// assistant's registry key is absent, it resolves to false without trying anything.
        /// </summary>
        private async Task<bool> ValidateOST()
        {
            bool isOSTReady = false;
            if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Example Vendor\SystemConfigurator\ACAssistant", true) != null)
            {
                // The client certificate file is loaded into the options before any branch is
                // chosen, so all three login paths send the same certificate.
                var options = new BoschOAuthProviderOptions();     

            var clientcertificatePaths = RAMV.GlobalSettings.CApplicationSettings.ClientCertificatePath;
            var clientcertificatePassword = RAMV.GlobalSettings.CApplicationSettings.ClientCertificatePassword;    
            var strCiamAccessTokenEndpoint = RAMV.GlobalSettings.CApplicationSettings.CiamAccessTokenEndpoint;     

            options.ClientId = RpsConstants.CIAM_CLIENT_ID;

            options.ClientCertificates.Add(System.Security.Cryptography.X509Certificates.X509Certificate2.CreateFromCertFile(clientcertificatePaths));
                EncryptionCredentialManager encryptionCredentialManagerInstance = EncryptionCredentialManager.GetInstance();

                // A null certificate password means the account assistant's stored password is
                // used. After a successful login, that password is saved under CIAM_PASSWORD,
                // which is where the "nullpassword" branch reads it from later.
                if (clientcertificatePassword == null)
                {
                    // All three branches read the account name from the same credential store
                    // entry.
                    var credentialStore = CredentialStateStore.GetInstance(@"AccountAssistant\credentials");
                    var acAssistantcreds = credentialStore.GetAccountDetails();

                    using (var bSCInstance = new BoschServicesClient(strCiamAccessTokenEndpoint, clientcertificatePaths,
                                                                     acAssistantcreds.AccountName, acAssistantcreds.AccountPass, "7",
                                                acAssistantcreds.ApiKey, default, options))
                    {
                        if (bSCInstance != null)
                        {
                            await bSCInstance.LoginPasswordStrategyAsync(default);
                            // If above line doesn't throw exception validation is success 
                            encryptionCredentialManagerInstance.StorePasswordInCredentialStore("CIAM_PASSWORD", acAssistantcreds.AccountPass);
                            // This is reached only if LoginPasswordStrategyAsync returns without
                            // throwing; a failed login throws out of this method instead of
                            // returning false.
                            isOSTReady = true;
                        }
                    }
                }
                // Chained with else-if, so only one of the three credential paths runs for a
                // given certificate password setting.
                else if (clientcertificatePassword == "nullpassword")
                {
                    var credentialStore = CredentialStateStore.GetInstance(@"AccountAssistant\credentials");
                    var acAssistantcreds = credentialStore.GetAccountDetails();
                    // This reads back the password stored by the null branch on an earlier run.
                    // The client here is built with the configured auth key pair instead of the
                    // assistant's API key.
                    string decrptedPassword = encryptionCredentialManagerInstance.RetreivePasswordFromCredentialStore("CIAM_PASSWORD");

                    using (var bSCInstance = new BoschServicesClient(strCiamAccessTokenEndpoint, clientcertificatePaths,
                                                                       acAssistantcreds.AccountName, decrptedPassword,
                                                                       RAMV.GlobalSettings.CApplicationSettings.RPSApiClientAuthKeyID,
                                                                       RAMV.GlobalSettings.CApplicationSettings.RPSApiClientAuthSecretKey,
                                                                     options))
                    {
                        if (bSCInstance != null)
                        {
                             await bSCInstance.LoginPasswordStrategyAsync(default);

                            // If above line doesn't throw exception validation is success
                            isOSTReady = true;
                        }
                    }
                }

                else if (clientcertificatePassword != "nullpassword")
                {
                    // Any other certificate password uses the configured user name, the password
                    // read from the dat file, and the dat file certificate value, and logs in with
                    // the API key strategy.
                    var credentialStore = CredentialStateStore.GetInstance(@"AccountAssistant\credentials");
                    var acAssistantcreds = credentialStore.GetAccountDetails();
                    using (var bSCInstance = new BoschServicesClient(strCiamAccessTokenEndpoint, clientcertificatePaths,
                                                                    RAMV.GlobalSettings.CApplicationSettings.CiamUsername,
                                                                    EncryptionCredentialManager.GetInstance().RetreiveDatFileCredential(),
                                                                    acAssistantcreds.AccountName, EncryptionCredentialManager.GetInstance().RetreivedatfiledPFFile(),
                                                                    acAssistantcreds.ApiKey, default, options))
                    {
                        if (bSCInstance != null)
                        {
                            await bSCInstance.LoginApiKeyClientStrategyAsync(default);
                            // The access token is a JWT; it is only decoded here to read its
                            // claims, and its signature is not checked.
                            var accesstoken = await bSCInstance.GetAccessTokenAsync();
                            var handler = new JwtSecurityTokenHandler();
                            JwtSecurityToken token = handler.ReadJwtToken(accesstoken);
                            var email = token.Claims.FirstOrDefault(c => c.Type == "email");
                            // The result is true only when the email claim equals the configured
                            // user name exactly, since == on strings is case-sensitive.
                            if (RAMV.GlobalSettings.CApplicationSettings.CiamUsername == email.Value)
                            {
                                isOSTReady = true;
                            }
                        }
                    }
                }
            }
            // False is returned when the registry key is missing or a login does not reach a
            // success line.
            return isOSTReady;
        }
        private void btnDeleteInstruction_Click(object sender, EventArgs e)
        {
            try
            {
                // The stored instruction is reset first, then the find and replace groups are
                // locked, and Edit is enabled so that the user must press it again to make
                // changes.
                ResetReportingDestinationValues();

                gpFindInstruction.Enabled = false;
                gpReplaceInstruction.Enabled = false;
                btnEditInstruction.Enabled = true;
            }
            catch (Exception exception)
            {
                logInfo.WriteExceptionLog(exception, MethodInfo.GetCurrentMethod().Name, ResourceStrings.IDS_UPDATE_REPORTING_DESTINATION_DATA_START);
                throw exception;
            }
        }

        /// <summary>
        /// Deletes Reporting Destination Instruction from Database
        /// </summary>
        private void ResetReportingDestinationValues()
        {
            // Deletes the instruction for the selected instruction set and writes its activation
            // status, then reloads the reporting destination tab from the database.
            try
            {
                logInfo.WriteLog(MethodInfo.GetCurrentMethod().Name, RpsConstants.IDS_METHOD_ENTRY, ResourceStrings.IDS_DELETE_REPORTING_DESTINATION_DATA_START);
                CReportingDestinationData oReportingDestination = CReportingDestinationData.Create();
                // Both the source and the replacement address are set to the all-zero address
                // constant, so the record passed to the delete and status calls carries no real
                // address.
                oReportingDestination.SourceNetworkAddress = RpsConstants.STRING_ALLZERO_ADDRESS;
                oReportingDestination.NetworkAddressToReplace = RpsConstants.STRING_ALLZERO_ADDRESS;
                oReportingDestination.InstructionSet = cmbInstructionSet.SelectedIndex;
                // The button label goes back to Activate, because the reset instruction no longer
                // counts as active.
                btnActivateInstruction.Text = CConstantControlLabels.ACTIVATE;
                RAMVMain.CReportingDestinationDBOperation objReportingDestinationDBOperation = new RAMVMain.CReportingDestinationDBOperation();
                // The delete runs before the activation status is written, and the tab reload
                // comes after both, so the controls show the state stored in the database.
                objReportingDestinationDBOperation.DeleteReportingDestinationInstruction(oReportingDestination);
                objReportingDestinationDBOperation.UpdateInstructionActivationStatus(oReportingDestination);
                // The reload reads the tab again from the database.
                InitializeReportingDestinationTabData();
            }
            catch (Exception exception)
            {
                logInfo.WriteExceptionLog(exception, MethodInfo.GetCurrentMethod().Name, ResourceStrings.IDS_DELETE_REPORTING_DESTINATION_DATA_START);
                throw exception;
            }

        }

        /// <summary>
        /// Checkes or Uncheck the Source Supervision Time check box based on checked or uncheked state 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkEnableSourceSupervisionTime_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the check box enables or disables its time combo. It also disables Activate
            // and enables Delete, so an edited instruction must be applied before it can be
            // activated.
            if (!chkEnableSourceSupervisionTime.Checked)
            {
                cmbSourceSupervisionTime.Enabled = false;
            }
            else
            {
                cmbSourceSupervisionTime.Enabled = true;
            }
            m_bDirtyReportingDestination = true;
            btnApply.Enabled = true;
            // The same button rules apply to the AES and replacement supervision handlers below.
            btnActivateInstruction.Enabled = false;
            btnDeleteInstruction.Enabled = true;

        }

        /// <summary>
        /// Checkes or Uncheck the checkEnableAESKeySize check box based on checked or uncheked state 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkEnableAESKeySize_CheckStateChanged(object sender, EventArgs e)
        {
            // When the box is cleared, both the key size and key combos are disabled.
            if (!chkEnableAESKeySize.Checked)
            {
                cmbReplaceAESKeySize.Enabled = false;
                cmbReplaceAESKey.Enabled = false;

            }
            else
            {
                // When it is ticked, the key size combo is enabled, but the key combo is enabled
                // only when a size other than the first entry is chosen.
                cmbReplaceAESKeySize.Enabled = true;
                // combobox replace AES Key size has value none
                if (cmbReplaceAESKeySize.SelectedIndex > 0)
                {
                    cmbReplaceAESKey.Enabled = true;
                }
                else
                {
                    cmbReplaceAESKey.Enabled = false;
                }
            }
            // Changing any AES option marks the reporting destination settings dirty and enables
            // Apply.
            m_bDirtyReportingDestination = true;
            btnDeleteInstruction.Enabled = true;
            btnActivateInstruction.Enabled = false;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Checkes or Uncheck the Replace Supervision Time check box based on checked or uncheked state 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkEnableReplaceSupervisionTime_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkEnableReplaceSupervisionTime.Checked)
            {
                cmbReplaceSupervisionTime.Enabled = false;
            }
            else
            {
                cmbReplaceSupervisionTime.Enabled = true;
            }
            m_bDirtyReportingDestination = true;
            btnApply.Enabled = true;
            btnDeleteInstruction.Enabled = true;
            btnActivateInstruction.Enabled = false;
        }

        /// <summary>
        /// Enables the Find and Replace instruction controls to edit values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditInstruction_Click(object sender, EventArgs e)
        {
            // Edit unlocks both instruction groups and Activate, and then disables itself until
            // the instruction is deleted or reset.
            gpFindInstruction.Enabled = true;
            gpReplaceInstruction.Enabled = true;
            btnActivateInstruction.Enabled = true;
            // Delete stays disabled while CheckDefaultReportingDestination returns true.
            if (CheckDefaultReportingDestination())
            {
                btnDeleteInstruction.Enabled = false;
            }
            else
            {
                btnDeleteInstruction.Enabled = true;
            }
            btnEditInstruction.Enabled = false;

        }

        /// <summary>
        ///  Hides or Display the Setting and Instruction controls as per the selected index of cmbSetting combo box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbInstructionSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // value changed
            if (oldinstructionset != cmbInstructionSet.SelectedIndex)
            {
                // The tab is marked dirty only when the index differs from oldinstructionset, so
                // selecting the loaded value again does not enable Apply.
                m_bDirtyReportingDestination = true;
                btnApply.Enabled = true;
            }
            // Index 0 hides every instruction control and index 1 shows them all. Any other index
            // leaves their visibility as it was.
            if (cmbInstructionSet.SelectedIndex == 0)
            {
                gpFindInstruction.Visible = false;
                gpReplaceInstruction.Visible = false;
                btnEditInstruction.Visible = false;
                btnActivateInstruction.Visible = false;
                btnDeleteInstruction.Visible = false;
                lblInstructionActiveStatus.Visible = false;
                lblInstructionState.Visible = false;
            }
            else if (cmbInstructionSet.SelectedIndex == 1)
            {
                gpFindInstruction.Visible = true;
                gpReplaceInstruction.Visible = true;
                btnEditInstruction.Visible = true;
                btnActivateInstruction.Visible = true;
                btnDeleteInstruction.Visible = true;
                lblInstructionActiveStatus.Visible = true;
                lblInstructionState.Visible = true;
            }

        }

        /// <summary>
        ///  Handles Activate and Deactivate Functionalities in Reporting Destination Instructions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnActivateInstruction_Click(object sender, EventArgs e)
        {
            try
            {
                logInfo.WriteLog(MethodInfo.GetCurrentMethod().Name, RpsConstants.IDS_METHOD_ENTRY, ResourceStrings.IDS_ACTIVATE_DEACTIVATE_REPORTING_INSTRUCTION_START);
                // A new, empty record is filled with only the activation status, and the status is
                // decided from the label text currently shown.
                RAMV.DataStorage.CReportingDestinationData oReportingDestination = new RAMV.DataStorage.CReportingDestinationData();
                // if the label instruction status is showing Active, user wants to deactivate
                if (lblInstructionActiveStatus.Text == CConstantControlLabels.ACTIVE)
                {
                    btnActivateInstruction.Text = CConstantControlLabels.ACTIVATE;
                    lblInstructionActiveStatus.Text = CConstantControlLabels.INACTIVE;
                    // The label and button are switched to their opposite state before the
                    // database write. If the write throws, the screen shows the new state even
                    // though it was not saved.
                    oReportingDestination.InstructionActiveStatus = false;
                }
                // Activate the Instruction
                else
                {
                    btnActivateInstruction.Text = CConstantControlLabels.DEACTIVATE;
                    lblInstructionActiveStatus.Text = CConstantControlLabels.ACTIVE;
                    oReportingDestination.InstructionActiveStatus = true;
                }
                // Only UpdateInstructionActivationStatus is called; the find and replace values
                // are not written here.
                RAMVMain.CReportingDestinationDBOperation objReportingDestinationDBOperation = new RAMVMain.CReportingDestinationDBOperation();
                objReportingDestinationDBOperation.UpdateInstructionActivationStatus(oReportingDestination);
            }
            catch (Exception exception)
            {
                logInfo.WriteExceptionLog(exception, MethodInfo.GetCurrentMethod().Name, ResourceStrings.IDS_ACTIVATE_DEACTIVATE_REPORTING_INSTRUCTION_START);
                throw exception;
            }
        }

        /// <summary>
        ///  To validate the newly entered boundary values 
        /// </summary>
        private void ValidateInputBoundaryLimit()
        {
            try
            {
                logInfo.WriteLog(MethodInfo.GetCurrentMethod().Name, RpsConstants.IDS_METHOD_ENTRY, ResourceStrings.IDS_VALIDATE_INPUT_BOUNDARY_LIMIT);

                // The minimum length must be between 4 and 20, and the validity period between 1
                // and 365. Each value outside its range gets its own message and is put back to
                // the value loaded by InitializePasswordPolicy.
                if (numCounterMinimumLength.Value < 4 || numCounterMinimumLength.Value > 20)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceStrings.IDS_MINIMUM_PWD_LENGTH), m_oResourceManger.GetResourceString(ResourceStrings.IDS_ERROR_TITLE), MessageBoxButtons.OK);
                    numCounterMinimumLength.Value = oldMinimumLength;
                }
                // This check runs even when the first one failed, so both values can be corrected
                // in one pass.
                if (numCounterValidityPeriod.Value < 1 || numCounterValidityPeriod.Value > 365)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceStrings.IDS_VALIDITY_PWD_LENGTH), m_oResourceManger.GetResourceString(ResourceStrings.IDS_ERROR_TITLE), MessageBoxButtons.OK);
                    numCounterValidityPeriod.Value = oldValidityPeriod;
                }
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, MethodInfo.GetCurrentMethod().Name, ResourceStrings.IDS_VALIDATE_INPUT_BOUNDARY_LIMIT);

            }


        }
}
}
