/*
 * Patches an installed 6.11 build 1 of the application by swapping three files in its RAMV\Bin
 * folder, and can undo the swap. ServicePack_Load reads the install path, version and license code
 * from the registry into the form's fields and picks which button is shown, and both click
 * handlers rely on those fields. Installing renames each original to a 611 name and writes an
 * embedded replacement under the plain name, while uninstalling moves the 611 copies back over the
 * plain names. A bin folder where both names of all three files exist counts as installed, and a
 * step that fails undoes the file moves made before it. A successful run appends a line to
 * RPSInstallation.Log under the install root.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;

namespace RPSServicePack
{
    public partial class ServicePack : Form
    {
        #region "variables"

        /// <summary>
        /// Root folder from the registry value RPSPath; also the parent of the Logs folder written
        /// after a successful install or removal.
        /// </summary>
        private string RPSInstalledPath = "";
        /// <summary>
        /// RAMV\Bin under RPSInstalledPath, the folder holding every swapped file; for an RPSPath
        /// of C:\App it is C:\App\RAMV\Bin.
        /// </summary>
        private string RPSBinPath = "";
        /// <summary>
        /// Registry VERSION string; it stays empty when no setup key was found, and both click
        /// handlers treat empty as not installed.
        /// </summary>
        private string RPSVersion = "";
        /// <summary>
        /// Registry Code value, read only to set _ISRPSLite.
        /// </summary>
        private string sLicense = "";
        /// <summary>
        /// True only when Code equals L1; it changes the version label text, not which files are
        /// swapped.
        /// </summary>
        private bool _ISRPSLite = false;

        #endregion

        #region "Constructor"

        public ServicePack()
        {
            InitializeComponent();
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Runs when the form loads and fills the shared fields before any button can be clicked.
        /// Any exception in the outer try, such as a missing RPSPath or VERSION value (ToString on
        /// null) or a VERSION string that Version cannot parse, disables both buttons.
        /// </summary>
        private void ServicePack_Load(object sender, EventArgs e)
        {
            try
            {
                // The registry is opened read-only because nothing is written back; the plain path
                // is tried first.
                RegistryKey RPSSettings = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Ixdalin\RPS\Setup", false);
                if (RPSSettings == null)
                {
                    // Fallback to the 32-bit registry view as seen from a 64-bit process.
                    RPSSettings = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Ixdalin\RPS\Setup", false);
                }
                if (RPSSettings != null)
                {
                    // A missing RPSPath value makes GetValue return null, so ToString throws and
                    // the outer catch disables both buttons.
                    RPSInstalledPath = RPSSettings.GetValue("RPSPath").ToString();
                    RPSBinPath = RPSInstalledPath + @"\RAMV\Bin";
                    RPSVersion = RPSSettings.GetValue("VERSION").ToString();

                    // Code may be absent: the NullReferenceException is caught here and the
                    // install counts as not LITE, without disabling any button.
                    try
                    {
                        sLicense = RPSSettings.GetValue("Code").ToString();
                        if (sLicense == "L1")
                        {
                            _ISRPSLite = true;
                        }
                        else
                        {
                            _ISRPSLite = false;
                        }
                    }
                    catch
                    {
                        _ISRPSLite = false;
                    }
                }

                // RPSVersion stays empty when neither registry key exists; that case disables both
                // buttons in the else branch.
                if (!(string.IsNullOrEmpty(RPSVersion)))
                {
                    if (_ISRPSLite)
                    {
                        lblRPSVER.Text = RPSVersion + " LITE";
                    }
                    else
                    {
                        lblRPSVER.Text = RPSVersion;
                    }
                    // For VERSION 6.11.001, Version gives Major 6, Minor 11, Build 1, since 001
                    // parses as 1; a string Version rejects throws to the outer catch.
                    Version RPSVersionOnPC = new Version(RPSVersion);
                    
                    // Exceptions from these checks are swallowed, leaving the buttons as the
                    // designer set them: install visible, revert hidden.
                    try
                    {
                        // Visibility is switched only for 6.11 build 1; for any other version the
                        // install button stays visible and its click handler then shows the
                        // applies-only message.
                        if (RPSVersionOnPC.Major == 6 && RPSVersionOnPC.Minor == 11 && RPSVersionOnPC.Build == 1)
                        {
                            // All six files present, both the plain and the 611 name for the exe,
                            // dll and tlb, is the state a finished install leaves behind, so it is
                            // taken as installed.
                            if (((File.Exists(RPSBinPath + @"\RAMVMain611.exe") == true) && (File.Exists(RPSBinPath + @"\RAMVMain.exe") == true) && (File.Exists(RPSBinPath + @"\DalleLix611.dll") == true) && (File.Exists(RPSBinPath + @"\DalleLix.dll") == true) && (File.Exists(RPSBinPath + @"\DalleLix611.tlb") == true) && (File.Exists(RPSBinPath + @"\DalleLix.tlb") == true)))
                            {
                                if (_ISRPSLite)
                                {
                                    lblRPSVER.Text = RPSVersion + " LITE SP1";
                                }
                                else
                                {
                                    lblRPSVER.Text = RPSVersion + " SP1";
                                }

                                // The install and revert buttons sit in nearly the same spot on
                                // the form, so exactly one is made visible; label1 asks whether to
                                // uninstall.
                                btnservicepack.Visible = false;
                                btnrevertservicepack.Visible = true;
                                label1.Visible = true;
                            }
                            else
                            {
                                btnservicepack.Visible = true;
                                btnrevertservicepack.Visible = false;
                                label1.Visible = false;
                            }
                        }
                    }
                    catch
                    {

                    }
                }
                else
                {
                    // Disabled rather than hidden, so the form still shows the designer's default
                    // version text with both buttons greyed out.
                    btnservicepack.Enabled = false;
                    btnrevertservicepack.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                btnservicepack.Enabled = false;
                btnrevertservicepack.Enabled = false;
            }
        }

        /// <summary>
        /// Installs the service pack in a fixed order: version check, already-installed check,
        /// closing running processes, recovering leftover 611 files, renaming the originals to 611
        /// names, writing the embedded files, then logging. Each failure after a rename moves the
        /// renamed 611 files back to their plain names before the form closes.
        /// </summary>
        private void btnservicepack_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty RPSVersion means Load found no setup key, so there is nothing to patch.
                if (string.IsNullOrEmpty(RPSVersion))
                {
                    MessageBox.Show(new Form { TopMost = true }, "RPS application is not installed on this PC.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                    return;
                }

                // Parsed again rather than kept from Load; an unparsable string reaches the outer
                // catch.
                Version RPSVersionOnPC = new Version(RPSVersion);
                if (RPSVersionOnPC.Major == 6 && RPSVersionOnPC.Minor == 11 && RPSVersionOnPC.Build == 1)
                {
                    try
                    {
                        // Same six-file test as Load, so a finished install is not applied a
                        // second time.
                        if (((File.Exists(RPSBinPath + @"\RAMVMain611.exe") == true) && (File.Exists(RPSBinPath + @"\RAMVMain.exe") == true) && (File.Exists(RPSBinPath + @"\DalleLix611.dll") == true) && (File.Exists(RPSBinPath + @"\DalleLix.dll") == true) && (File.Exists(RPSBinPath + @"\DalleLix611.tlb") == true) && (File.Exists(RPSBinPath + @"\DalleLix.tlb") == true)))
                        {
                            MessageBox.Show(new Form { TopMost = true }, "RPS 6.11 Service Pack 1 is already installed. Installation will cancel.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.Close();
                            return;
                        }
                    }
                    catch
                    {
                        MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                        return;
                    }

                    // Looks processes up by name without extension; the user is asked only when at
                    // least one is found.
                    Process[] RPSPro = Process.GetProcessesByName("RAMVMain");
                    if (RPSPro.Length >= 1)
                    {
                        if (MessageBox.Show(new Form { TopMost = true }, "RPS is open. Do you want this installer to close RPS?\n\nSelect \"Yes\" to close RPS and continue installation.\nSelect \"No\" to cancel installation.", "RPS 6.11 Service Pack 1", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Every matching process is ended; the first one that cannot be killed
                            // cancels the whole install before any file is touched.
                            foreach (Process p in RPSPro)
                            {
                                try
                                {
                                    p.Kill();
                                    p.Close();
                                }
                                catch
                                {
                                    MessageBox.Show(new Form { TopMost = true }, "Failed to automatically close RPS, this installer will cancel. Please Logout and Exit RPS before installing this Service Pack", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    this.Close();
                                    return;
                                }
                            }
                            // Processes named RPS are ended only on this Yes path, that is only
                            // when a RAMVMain process was also running.
                            Process[] RPSPro1 = Process.GetProcessesByName("RPS");
                            foreach (Process p in RPSPro1)
                            {
                                try
                                {
                                    p.Kill();
                                    p.Close();
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(new Form { TopMost = true }, "Failed to automatically close RPS, this installer will cancel. Please Logout and Exit RPS before installing this Service Pack", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    this.Close();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Choosing No closes the form with no file changed.
                            this.Close();
                            return;
                        }

                    }

                    // Plain names are the live files and 611 names hold the originals once
                    // renamed; with a bin folder of C:\App\RAMV\Bin the exe pair is
                    // C:\App\RAMV\Bin\RAMVMain.exe and C:\App\RAMV\Bin\RAMVMain611.exe.
                    string sRAMVOldPath = RPSBinPath + @"\RAMVMain.exe";
                    string sRAMVNewPath = RPSBinPath + @"\RAMVMain611.exe";
                    string sPanelOldPath = RPSBinPath + @"\DalleLix.dll";
                    string sPanelNewPath = RPSBinPath + @"\DalleLix611.dll";
                    string sPanelTLBOldPath = RPSBinPath + @"\DalleLix.tlb";
                    string sPanelTLBNewPath = RPSBinPath + @"\DalleLix611.tlb";

                    // File.Move throws when the destination exists. A 611 file left by an earlier
                    // attempt holds the saved original, so it is moved back onto the plain name
                    // (in place of whatever stands there) before the originals are renamed again.
                    if (File.Exists(sRAMVNewPath))
                    {
                        // File.Delete does nothing when the plain file is absent, so this also
                        // covers a run that stopped right after renaming.
                        File.Delete(sRAMVOldPath);
                        File.Move(sRAMVNewPath, sRAMVOldPath);
                    }

                    if (File.Exists(sPanelNewPath))
                    {
                        File.Delete(sPanelOldPath);
                        File.Move(sPanelNewPath, sPanelOldPath);
                    }

                    if (File.Exists(sPanelTLBNewPath))
                    {
                        File.Delete(sPanelTLBOldPath);
                        File.Move(sPanelTLBNewPath, sPanelTLBOldPath);
                    }

                    // The three renames run one at a time so each catch knows exactly which
                    // earlier renames to undo.
                    try
                    {
                        // Fails if the exe is missing or in use; nothing has been renamed yet, so
                        // there is nothing to roll back.
                        File.Move(sRAMVOldPath, sRAMVNewPath);
                    }
                    catch
                    {
                        MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                        return;
                    }

                    try
                    {
                        File.Move(sPanelOldPath, sPanelNewPath);
                    }
                    catch (Exception)
                    {
                        // Rollback: only the exe was renamed, so the 611 exe goes back to its
                        // plain name, after deleting any file standing there because File.Move
                        // will not overwrite.
                        if (File.Exists(sRAMVOldPath))
                        {
                            File.Delete(sRAMVOldPath);
                        }
                        File.Move(sRAMVNewPath, sRAMVOldPath);

                        MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                        return;
                    }

                    try
                    {
                        File.Move(sPanelTLBOldPath, sPanelTLBNewPath);
                    }
                    catch (Exception)
                    {
                        // The exe and dll renames are both undone; the tlb was not renamed because
                        // its own move is what failed.
                        if (File.Exists(sRAMVOldPath))
                        {
                            File.Delete(sRAMVOldPath);
                        }
                        File.Move(sRAMVNewPath, sRAMVOldPath);

                        if (File.Exists(sPanelOldPath))
                        {
                            File.Delete(sPanelOldPath);
                        }
                        File.Move(sPanelNewPath, sPanelOldPath);

                        MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                        return;
                    }

                    // Declared outside the try so the catch can close whichever streams were
                    // opened before the failure.
                    FileStream fsNewRAMVMain = null;
                    FileStream fsNewPanel = null;
                    FileStream fsNewPanelTLB = null;

                    try
                    {
                        // CreateNew throws if the plain name already exists, so an existing file
                        // is never overwritten; that throw runs the full rollback below.
                        fsNewRAMVMain = new FileStream(RPSBinPath + @"\RAMVMain.exe", FileMode.CreateNew);
                        fsNewPanel = new FileStream(RPSBinPath + @"\DalleLix.dll", FileMode.CreateNew);
                        fsNewPanelTLB = new FileStream(RPSBinPath + @"\DalleLix.tlb", FileMode.CreateNew);
                        // The name must match the embedded resource exactly; a missing resource
                        // yields null, and the Length access below then throws into the rollback.
                        Stream manifestResourceStreamRAMV = Assembly.GetExecutingAssembly().GetManifestResourceStream("RPS_6_11_ServicePack.RAMVMain.exe");
                        // Copies one byte per iteration for exactly Length bytes, so ReadByte
                        // never reaches end of stream; a 2,000,000 byte resource takes 2,000,000
                        // calls.
                        for (int i = 0; i < manifestResourceStreamRAMV.Length; i++)
                        {
                            fsNewRAMVMain.WriteByte((byte)manifestResourceStreamRAMV.ReadByte());
                        }
                        // Closed before measuring so the size read from disk includes every
                        // buffered byte.
                        fsNewRAMVMain.Close();

                        Stream manifestResourceStreamPanel = Assembly.GetExecutingAssembly().GetManifestResourceStream("RPS_6_11_ServicePack.DalleLix.dll");
                        for (int i = 0; i < manifestResourceStreamPanel.Length; i++)
                        {
                            fsNewPanel.WriteByte((byte)manifestResourceStreamPanel.ReadByte());
                        }
                        fsNewPanel.Close();

                        Stream manifestResourceStreamPanelTLB = Assembly.GetExecutingAssembly().GetManifestResourceStream("RPS_6_11_ServicePack.DalleLix.tlb");
                        for (int i = 0; i < manifestResourceStreamPanelTLB.Length; i++)
                        {
                            fsNewPanelTLB.WriteByte((byte)manifestResourceStreamPanelTLB.ReadByte());
                        }
                        fsNewPanelTLB.Close();


                        // Each written file's size is compared with its resource length; any
                        // difference, such as a short write, throws to run the rollback.
                        long ramvMainSize = new FileInfo(RPSBinPath + @"\RAMVMain.exe").Length;
                        long panelMainSize = 0;
                        panelMainSize = new FileInfo(RPSBinPath + @"\DalleLix.dll").Length;
                        long panelTLBSize = 0;
                        panelTLBSize = new FileInfo(RPSBinPath + @"\DalleLix.tlb").Length;

                        if (ramvMainSize != manifestResourceStreamRAMV.Length || panelMainSize != manifestResourceStreamPanel.Length || panelTLBSize != manifestResourceStreamPanelTLB.Length)
                        {
                            throw new Exception();
                        }

                    }
                    catch (Exception)
                    {
                        // Open streams are closed first because File.Delete fails on a file that a
                        // stream opened here still holds.
                        if (fsNewRAMVMain != null)
                        {
                            fsNewRAMVMain.Close();
                        }
                        if (fsNewPanel != null)
                        {
                            fsNewPanel.Close();
                        }
                        if (fsNewPanelTLB != null)
                        {
                            fsNewPanelTLB.Close();
                        }

                        // Each pair is restored in turn: the written or partly written plain file
                        // is deleted and the 611 original moved back under the plain name.
                        if (File.Exists(sRAMVOldPath))
                        {
                            File.Delete(sRAMVOldPath);
                        }
                        File.Move(sRAMVNewPath, sRAMVOldPath);

                        if (File.Exists(sPanelOldPath))
                        {
                            File.Delete(sPanelOldPath);
                        }
                        File.Move(sPanelNewPath, sPanelOldPath);

                        if (File.Exists(sPanelTLBOldPath))
                        {
                            File.Delete(sPanelTLBOldPath);
                        }
                        File.Move(sPanelTLBNewPath, sPanelTLBOldPath);

                        MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                        return;
                    }

                    // Shown before logging; the log write below is still inside the outer try,
                    // whose catch shows the generic error message.
                    MessageBox.Show(new Form { TopMost = true }, "RPS 6.11 Service Pack 1 installed successfully.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Logs sits under the install root, not the bin folder; AppendAllText creates
                    // RPSInstallation.Log when it is missing but not the Logs folder itself.
                    string fileLogPath = RPSInstalledPath + @"\Logs";
                    string strNewLog = Environment.NewLine;
                    // Each entry is a line break, then the local date and time, the message and
                    // another line break.
                    strNewLog += DateTime.Now.ToString() + " : RPS 6.11SP1 Installed Successfully.";
                    strNewLog += Environment.NewLine;
                    File.AppendAllText(fileLogPath + @"\RPSInstallation.Log", strNewLog);

                    this.Close();
                }
                else
                {
                    // Reached for any version other than Major 6, Minor 11, Build 1, for example
                    // 6.11.2 or 6.10.1.
                    MessageBox.Show(new Form { TopMost = true }, "This Services Pack applies only to RPS version 6.11.001.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
            }
            catch
            {
                // Catches the parse error, failures outside the inner try blocks and exceptions
                // thrown by rollback moves; nothing is undone here.
                MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// Uninstalls by making each 611 copy the live file again. Running processes are closed
        /// before the installed check, then the exe, dll and tlb each go through the same three
        /// steps: copy the plain file to a Backup name, delete the plain file, move the 611 copy
        /// onto the plain name. A failure undoes the files already handled in reverse order using
        /// the Backup copies, and the Backup files are deleted only after all three succeed.
        /// </summary>
        private void btnrevertservicepack_Click(object sender, EventArgs e)
        {
            try
            {
                // Same guard as the install handler.
                if (string.IsNullOrEmpty(RPSVersion))
                {
                    MessageBox.Show(new Form { TopMost = true }, "RPS application is not installed on this PC.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                    return;
                }

                Version RPSVersionOnPC = new Version(RPSVersion);

                if (RPSVersionOnPC.Major == 6 && RPSVersionOnPC.Minor == 11 && RPSVersionOnPC.Build == 1)
                {
                    // Processes are ended before the installed check below, so answering Yes
                    // closes the application even when the service pack then turns out not to be
                    // installed.
                    Process[] RPSPro = Process.GetProcessesByName("RAMVMain");

                    if (RPSPro.Length >= 1)
                    {
                            if (MessageBox.Show(new Form { TopMost = true }, "RPS is open. Do you want this installer to close RPS?\n\nSelect \"Yes\" to close RPS and continue uninstallation.\nSelect \"No\" to cancel uninstallation.", "RPS 6.11 Service Pack 1", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                    foreach (Process p in RPSPro)
                                    {
                                        try
                                        {
                                            p.Kill();
                                            p.Close();
                                        }
                                        catch
                                        {
                                            MessageBox.Show(new Form { TopMost = true }, "Failed to automatically close RPS, this installer will cancel. Please Logout and Exit RPS before uninstalling this Service Pack.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            this.Close();
                                            return;
                                        }
                                    }
                                    // As in install, RPS processes are ended only when a RAMVMain
                                    // process was found and the user chose Yes.
                                    Process[] RPSPro1 = Process.GetProcessesByName("RPS");
                                    foreach (Process p in RPSPro1)
                                    {
                                        try
                                        {
                                            p.Kill();
                                            p.Close();
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show(new Form { TopMost = true }, "Failed to automatically close RPS, this installer will cancel. Please Logout and Exit RPS before uninstalling this Service Pack", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            this.Close();
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    this.Close();
                                    return;
                                }
                            }

                    try
                    {
                        // All six files must exist; a partial set is reported as not installed and
                        // nothing is moved.
                        if (((File.Exists(RPSBinPath + @"\RAMVMain611.exe") == true) && (File.Exists(RPSBinPath + @"\RAMVMain.exe") == true) && (File.Exists(RPSBinPath + @"\DalleLix611.dll") == true) && (File.Exists(RPSBinPath + @"\DalleLix.dll") == true) && (File.Exists(RPSBinPath + @"\DalleLix611.tlb") == true) && (File.Exists(RPSBinPath + @"\DalleLix.tlb") == true)))
                        {

                            string sRAMVOldPath = RPSBinPath + @"\RAMVMain.exe";
                            string sRAMVNewPath = RPSBinPath + @"\RAMVMain611.exe";
                            // Backup names hold a copy of each patched plain file while its name
                            // is reused, so a later failure can put it back.
                            string sRAMVBackupPath = RPSBinPath + @"\RAMVMainBackup.exe";
                            string sPanelOldPath = RPSBinPath + @"\DalleLix.dll";
                            string sPanelNewPath = RPSBinPath + @"\DalleLix611.dll";
                            string sPanelBackupPath = RPSBinPath + @"\DalleLixBackup.dll";
                            string sPanelTLBOldPath = RPSBinPath + @"\DalleLix.tlb";
                            string sPanelTLBNewPath = RPSBinPath + @"\DalleLix611.tlb";
                            string sPanelTLBBackupPath = RPSBinPath + @"\DalleLixBackup.tlb";

                            try
                            {
                                // File.Copy without overwrite throws if a Backup file already
                                // exists, which cancels before anything has changed.
                                File.Copy(sRAMVOldPath, sRAMVBackupPath);
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.Close();
                                return;
                            }

                            try
                            {
                                // Deleted rather than moved over because File.Move will not
                                // replace an existing file.
                                if (File.Exists(sRAMVOldPath))
                                {
                                    File.Delete(sRAMVOldPath);
                                }
                            }
                            catch (Exception)
                            {
                                // The plain exe is still in place, so only the new backup copy is
                                // removed.
                                if (File.Exists(sRAMVBackupPath))
                                {
                                    File.Delete(sRAMVBackupPath);
                                }

                                MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.Close();
                                return;
                            }
                            
                            try
                            {
                                File.Move(sRAMVNewPath, sRAMVOldPath);
                            }
                            catch (Exception)
                            {
                                // The plain name is empty after the delete, so the backup copy
                                // goes back onto it.
                                File.Move(sRAMVBackupPath, sRAMVOldPath);
                                MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.Close();
                                return;
                            }

                            try
                            {
                                File.Copy(sPanelOldPath, sPanelBackupPath);
                            }
                            catch (Exception)
                            {
                                // Undoes the exe step in reverse. After that step RAMVMain.exe
                                // holds the original and RAMVMainBackup.exe the patch; these two
                                // moves return the original to RAMVMain611.exe and the patch to
                                // RAMVMain.exe.
                                File.Move(sRAMVOldPath, sRAMVNewPath);
                                File.Move(sRAMVBackupPath, sRAMVOldPath);
                                MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.Close();
                                return;
                            }


                            try
                            {
                                if (File.Exists(sPanelOldPath))
                                {
                                    File.Delete(sPanelOldPath);
                                }
                            }
                            catch
                            {
                                // The dll is still in place, so only its backup is removed before
                                // the exe step is undone.
                                if (File.Exists(sPanelBackupPath))
                                {
                                    File.Delete(sPanelBackupPath);
                                }

                                File.Move(sRAMVOldPath, sRAMVNewPath);
                                File.Move(sRAMVBackupPath, sRAMVOldPath);
                                MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.Close();
                                return;
                            }

                            try
                            {
                                File.Move(sPanelNewPath, sPanelOldPath);
                            }
                            catch (Exception)
                            {
                                // The dll backup returns to the plain name first, then the exe
                                // step is undone as above.
                                File.Move(sPanelBackupPath, sPanelOldPath);
                                File.Move(sRAMVOldPath, sRAMVNewPath);
                                File.Move(sRAMVBackupPath, sRAMVOldPath);

                                MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.Close();
                                return;
                            }

                            try
                            {
                                File.Copy(sPanelTLBOldPath, sPanelTLBBackupPath);
                            }
                            catch (Exception)
                            {
                                // The dll step is undone first, then the exe step, reversing the
                                // order in which they ran.
                                File.Move(sPanelOldPath, sPanelNewPath);
                                File.Move(sPanelBackupPath, sPanelOldPath);
                                File.Move(sRAMVOldPath, sRAMVNewPath);
                                File.Move(sRAMVBackupPath, sRAMVOldPath);
                                MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.Close();
                                return;
                            }

                            try
                            {
                                if (File.Exists(sPanelTLBOldPath))
                                {
                                    File.Delete(sPanelTLBOldPath);
                                }
                            }
                            catch
                            {
                                // The tlb is still in place, so only its backup is removed before
                                // the dll and exe steps are undone.
                                if (File.Exists(sPanelTLBBackupPath))
                                {
                                    File.Delete(sPanelTLBBackupPath);
                                }

                                File.Move(sPanelOldPath, sPanelNewPath);
                                File.Move(sPanelBackupPath, sPanelOldPath);
                                File.Move(sRAMVOldPath, sRAMVNewPath);
                                File.Move(sRAMVBackupPath, sRAMVOldPath);
                                MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.Close();
                                return;
                            }

                            try
                            {
                                File.Move(sPanelTLBNewPath, sPanelTLBOldPath);
                            }
                            catch (Exception)
                            {
                                // The tlb move failed, so its backup simply returns to the plain
                                // name; the dll and exe steps are then undone in reverse order.
                                File.Move(sPanelTLBBackupPath, sPanelTLBOldPath);
                                File.Move(sPanelOldPath, sPanelNewPath);
                                File.Move(sPanelBackupPath, sPanelOldPath);
                                File.Move(sRAMVOldPath, sRAMVNewPath);
                                File.Move(sRAMVBackupPath, sRAMVOldPath);
                                MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.Close();
                                return;
                            }
                            

                            // Reached only when all three moves succeeded; the Backup copies of
                            // the patched files are no longer needed.
                            if (File.Exists(sRAMVBackupPath))
                            {
                                File.Delete(sRAMVBackupPath);
                            }
                            if (File.Exists(sPanelBackupPath))
                            {
                                File.Delete(sPanelBackupPath);
                            }
                            if (File.Exists(sPanelTLBBackupPath))
                            {
                                File.Delete(sPanelTLBBackupPath);
                            }
                        }
                        else
                        {
                            // Nothing has changed on disk here, though running processes may
                            // already have been ended above.
                            MessageBox.Show(new Form { TopMost = true }, "RPS 6.11 Service Pack 1 is not installed", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.Close();
                            return;
                        }
                        // Logged the same way as install but with a removal message; an error
                        // writing the log reaches the catch below.
                        MessageBox.Show(new Form { TopMost = true }, "RPS 6.11 Service Pack 1 Uninstalled successfully.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        string fileLogPath = RPSInstalledPath + @"\Logs";
                        string strNewLog = Environment.NewLine;
                        strNewLog += DateTime.Now.ToString() + " : RPS 6.11SP1 removed Successfully.";
                        strNewLog += Environment.NewLine;
                        File.AppendAllText(fileLogPath + @"\RPSInstallation.Log", strNewLog);
                        this.Close();
                        return;

                    }
                    catch
                    {
                        // Also catches exceptions thrown by the rollback moves inside the catches
                        // above; no further undo is attempted.
                        MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                        return;
                    }
                }
                else
                {
                    // Same version rule as install: only Major 6, Minor 11, Build 1 gets past this
                    // point.
                    MessageBox.Show(new Form { TopMost = true }, "This Services Pack applies only to RPS version 6.11.001", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(new Form { TopMost = true }, "A problem occurred and this installer will cancel and quit.  Please run the installer again and contact technical support if the problem persists.", "RPS 6.11 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// Closes the form without touching any file or process.
        /// </summary>
        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
