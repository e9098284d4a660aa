/*
 * Applies or removes a fixed set of replacement files for one exact version of an installed
 * application, through a small Windows Forms dialog. On load it reads the install folder, version
 * and edition code from HKLM, falling back to the Wow6432Node view, and builds each target path
 * with a backup path beside it. It then compares the main executable's file version with a fixed
 * string to choose between the install and uninstall buttons. Installing checks the Setup folder
 * for the new files, closes the running application if the user agrees, copies each existing
 * target to its backup, then copies the new files over the targets and calls RevertServicepack if
 * that copy fails. Uninstalling copies the backups back and deletes them, and each handler logs
 * through WriteLogInfo and closes the form when it finishes.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RPSServicePack
{
    /// <summary>
    /// Every handler relies on the path fields that ServicePack_Load fills in, so none of them is
    /// meaningful before the Load event has run. Each install or uninstall attempt ends by closing
    /// the form, so one run of the dialog performs at most one operation.
    /// </summary>
    public class ServicePack : Form
    {
        /// <summary>
        /// Set in ServicePack_Load from the registry "Code" value and false by default. It selects
        /// which three peg files are validated, backed up, copied and restored: the "-L" set when
        /// true, the plain set otherwise.
        /// </summary>
        private bool _ISRPSLite;
        /// <summary>
        /// Designer container that Dispose releases. InitializeComponent never assigns it, so it
        /// stays null here and Dispose skips it.
        /// </summary>
        private IContainer components;
        private Label lblrpsversionheading;
        private Label lblRPSVER;
        private Button btnservicepack;
        private Label label2;
        private Button btnrevertservicepack;
        private Button btncancel;
        private Label label1;
        private Label label5;
        /// <summary>
        /// The install root and the folders derived from it stay empty until ServicePack_Load finds
        /// the registry key. WriteLogInfo also builds its log path from RPSInstalledPath.
        /// </summary>
        private string RPSInstalledPath = "";
        private string RPSBinPath = "";
        private string RPSLibPath = "";
        private string RPSPegdefPath = "";
        private string RPSHTMLPath = "";
        /// <summary>
        /// Holds the registry "VERSION" string. The button handlers treat an empty value as meaning
        /// the application is not installed.
        /// </summary>
        private string RPSVersion = "";
        /// <summary>
        /// Raw registry "Code" value. Only the exact string "L1" turns on the Lite edition.
        /// </summary>
        private string sLicense = "";
        /// <summary>
        /// Bare file names that Replace_to_RPSApplicationfolder matches against the Setup folder,
        /// ignoring case. They must agree with the names checked in btnservicepack_Click and with
        /// the target paths built in ServicePack_Load, or a validated file would be skipped during
        /// the copy.
        /// </summary>
        private string FileNameRAMAVMain = "RAMVMain.exe";
        private string FileNameInteropPDUS1A = "Interop.PDUS1A.dll";
        private string FileNameInteropPDUS1BV2 = "Interop.PDUS1B_V2.dll";
        private string FileNamePDUS1A = "PDUS1A.dll";
        private string FileNamePDUS1BV2 = "PDUS1B_V2.dll";
        private string FileNamePegB6512 = "B6512PRS.peg";
        private string FileNamePegB8512 = "B8512PRS.peg";
        private string FileNamePegB9512 = "B9512PRS.peg";
        private string FileNamePegB6512Lite = "B6512PRS-L.peg";
        private string FileNamePegB8512Lite = "B8512PRS-L.peg";
        private string FileNamePegB9512Lite = "B9512PRS-L.peg";
        private string FileNameUS1A_1033 = "US1A_1033.chm";
        private string FileNameUS1B_1033_B6512 = "US1B_1033_B6512.chm";
        /// <summary>
        /// Each plain field holds a live target path, and its "Org" partner holds the backup path
        /// in the same folder. Both are filled in ServicePack_Load, backups are written in
        /// btnservicepack_Click, and they are consumed by RevertServicepack.
        /// </summary>
        private string RAMVMain = "";
        private string RAMVMainOrg = "";
        private string InteropPDUS1A = "";
        private string InteropPDUS1AOrg = "";
        private string InteropPDUS1B_V2 = "";
        private string InteropPDUS1B_V2Org = "";
        private string PDUS1A = "";
        private string PDUS1AOrg = "";
        private string PDUS1BV2 = "";
        private string PDUS1BV2Org = "";
        private string B6512PRS = "";
        private string B6512PRSOrg = "";
        private string B8512PRS = "";
        private string B8512PRSOrg = "";
        private string B9512PRS = "";
        private string B9512PRSOrg = "";
        private string B6512LitePRS = "";
        private string B6512LitePRSOrg = "";
        private string B8512LitePRS = "";
        private string B8512LitePRSOrg = "";
        private string B9512LitePRS = "";
        private string B9512LitePRSOrg = "";
        private string US1A1033 = "";
        private string US1A1033Org = "";
        private string US1B1033B6512 = "";
        private string US1B1033B6512Org = "";
        /// <summary>
        /// Only builds the controls here. The registry lookup and every path assignment wait for
        /// the Load event that InitializeComponent wires up.
        /// </summary>
        public ServicePack()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Reads the installation details from the registry, builds every path and sets the buttons
        /// and labels. The dialog ends up in one of three states: install offered, uninstall
        /// offered because the executable's version matches, or install disabled for a missing or
        /// other version.
        /// </summary>
        private void ServicePack_Load(object sender, EventArgs e)
        {
            try
            {
                // Opens the key read-only. If it is absent, the explicit Wow6432Node path is tried
                // next, so an installation registered under either view is found.
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ixdalin\\RPS\\Setup", false);
                if (registryKey == null)
                {
                    registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\Ixdalin\\RPS\\Setup", false);
                }
                if (registryKey != null)
                {
                    // GetValue returns null when "RPSPath" is missing, so ToString throws and the
                    // outer catch disables both buttons. The same happens for a missing "VERSION".
                    this.RPSInstalledPath = registryKey.GetValue("RPSPath").ToString();
                    // The replaced files are spread over four places: RAMV\Bin for the executable
                    // and interop assemblies, Lib for the native libraries, PegDefs for the peg
                    // files, and the install root itself for the help files.
                    this.RPSBinPath = this.RPSInstalledPath + "\\RAMV\\Bin";
                    this.RPSLibPath = this.RPSInstalledPath + "\\Lib";
                    this.RPSPegdefPath = this.RPSInstalledPath + "\\PegDefs";
                    this.RPSHTMLPath = this.RPSInstalledPath;
                    this.RPSVersion = registryKey.GetValue("VERSION").ToString();
                    this.RAMVMain = this.RPSBinPath + "\\RAMVMain.exe";
                    // Each backup name inserts "614" before the extension. For example,
                    // ...\RAMV\Bin\RAMVMain.exe is paired with ...\RAMV\Bin\RAMVMain614.exe, and
                    // the same scheme is used for every pair below.
                    this.RAMVMainOrg = this.RPSBinPath + "\\RAMVMain614.exe";
                    this.InteropPDUS1A = this.RPSBinPath + "\\Interop.PDUS1A.dll";
                    this.InteropPDUS1AOrg = this.RPSBinPath + "\\Interop.PDUS1A614.dll";
                    this.InteropPDUS1B_V2 = this.RPSBinPath + "\\Interop.PDUS1B_V2.dll";
                    this.InteropPDUS1B_V2Org = this.RPSBinPath + "\\Interop.PDUS1B_V2614.dll";
                    this.PDUS1A = this.RPSLibPath + "\\PDUS1A.dll";
                    this.PDUS1AOrg = this.RPSLibPath + "\\PDUS1A614.dll";
                    this.PDUS1BV2 = this.RPSLibPath + "\\PDUS1B_V2.dll";
                    this.PDUS1BV2Org = this.RPSLibPath + "\\PDUS1B_V2614.dll";
                    this.B6512PRS = this.RPSPegdefPath + "\\B6512PRS.peg";
                    this.B6512PRSOrg = this.RPSPegdefPath + "\\B6512PRS614.peg";
                    this.B8512PRS = this.RPSPegdefPath + "\\B8512PRS.peg";
                    this.B8512PRSOrg = this.RPSPegdefPath + "\\B8512PRS614.peg";
                    this.B9512PRS = this.RPSPegdefPath + "\\B9512PRS.peg";
                    this.B9512PRSOrg = this.RPSPegdefPath + "\\B9512PRS614.peg";
                    this.US1A1033 = this.RPSHTMLPath + "\\US1A_1033.chm";
                    this.US1A1033Org = this.RPSHTMLPath + "\\US1A_1033614.chm";
                    this.US1B1033B6512 = this.RPSHTMLPath + "\\US1B_1033_B6512.chm";
                    this.US1B1033B6512Org = this.RPSHTMLPath + "\\US1B_1033_B6512614.chm";
                    this.B6512LitePRS = this.RPSPegdefPath + "\\B6512PRS-L.peg";
                    this.B6512LitePRSOrg = this.RPSPegdefPath + "\\B6512PRS-L614.peg";
                    this.B8512LitePRS = this.RPSPegdefPath + "\\B8512PRS-L.peg";
                    this.B8512LitePRSOrg = this.RPSPegdefPath + "\\B8512PRS-L614.peg";
                    this.B9512LitePRS = this.RPSPegdefPath + "\\B9512PRS-L.peg";
                    this.B9512LitePRSOrg = this.RPSPegdefPath + "\\B9512PRS-L614.peg";
                    // Kept in its own try so that a missing "Code" value does not abort Load. The
                    // null from GetValue makes ToString throw, and the catch treats that case as
                    // the full edition.
                    try
                    {
                        this.sLicense = registryKey.GetValue("Code").ToString();
                        // The comparison is case-sensitive. "l1" or any other code selects the
                        // full edition.
                        if (this.sLicense == "L1")
                        {
                            this._ISRPSLite = true;
                        }
                        else
                        {
                            this._ISRPSLite = false;
                        }
                    }
                    catch
                    {
                        this._ISRPSLite = false;
                    }
                }
                // RPSVersion is still empty when neither registry view has the key. In that case
                // lblRPSVER keeps its designer text and only Cancel stays usable.
                if (!string.IsNullOrEmpty(this.RPSVersion))
                {
                    if (this._ISRPSLite)
                    {
                        this.lblRPSVER.Text = this.RPSVersion + " LITE";
                    }
                    else
                    {
                        this.lblRPSVER.Text = this.RPSVersion;
                    }
                    // Version parses each dotted part as an integer. For example, "6.14.001" gives
                    // Major 6, Minor 14 and Build 1, which passes the check below. "6.14" gives
                    // Build -1 and fails it. A string with fewer than two parts, or with
                    // non-numeric parts, throws, and that is caught by the outer catch rather than
                    // the inner one.
                    Version version = new Version(this.RPSVersion);
                    try
                    {
                        // The target version must match exactly. Any other Major, Minor or Build
                        // falls to the else, which disables installing.
                        if (version.Major == 6 && version.Minor == 14 && version.Build == 1)
                        {
                            // An exact match of the executable's FileVersion string is the only
                            // sign that the service pack is already present. Any other string, or
                            // null when the file has no version resource, offers the install path.
                            if (FileVersionInfo.GetVersionInfo(this.RPSBinPath + "\\RAMVMain.exe").FileVersion == "0.5.8495.22257")
                            {
                                if (this._ISRPSLite)
                                {
                                    this.lblRPSVER.Text = this.RPSVersion + " LITE SP1";
                                }
                                else
                                {
                                    this.lblRPSVER.Text = this.RPSVersion + " SP1";
                                }
                                // The install and uninstall buttons sit at almost the same
                                // position, so toggling Visible swaps one for the other. label1
                                // shows the already-installed prompt.
                                this.btnservicepack.Visible = false;
                                this.btnrevertservicepack.Visible = true;
                                this.label1.Visible = true;
                            }
                            else
                            {
                                // Not yet patched, so install is offered. Revert stays hidden
                                // because no backups are expected to exist yet.
                                this.btnservicepack.Visible = true;
                                this.btnrevertservicepack.Visible = false;
                                this.label1.Visible = false;
                            }
                        }
                        else
                        {
                            // For other versions the install button stays visible but disabled.
                            // The click handler would also refuse such a version on its own.
                            this.btnservicepack.Enabled = false;
                            this.btnrevertservicepack.Visible = false;
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Without a version, both operations are unavailable. Only Cancel or Escape
                    // can close the dialog.
                    this.btnservicepack.Enabled = false;
                    this.btnrevertservicepack.Visible = false;
                }
            }
            catch (Exception)
            {
                // Reached when a registry value is missing or the version string cannot be parsed.
                // Both buttons are disabled so that no file operation can start with incomplete
                // paths.
                this.WriteLogInfo(": RPS 6.14 SP1 Load failed");
                this.btnservicepack.Enabled = false;
                this.btnrevertservicepack.Enabled = false;
            }
        }
        /// <summary>
        /// Install sequence: confirm the version, validate the Setup folder, close running
        /// instances with consent, back up existing targets, copy the new files, then report. Each
        /// stage that fails logs, shows a message and closes the form. Only failures after backups
        /// exist call RevertServicepack.
        /// </summary>
        private void btnservicepack_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty version means ServicePack_Load found no installation. The form closes
                // without touching any file.
                if (string.IsNullOrEmpty(this.RPSVersion))
                {
                    MessageBox.Show(new Form
                    {
                        TopMost = true
                    }, "RPS application is not installed on this PC.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.Close();
                }
                else
                {
                    // Parsed again from the stored string. A malformed value throws here and ends
                    // in the outermost catch.
                    Version version = new Version(this.RPSVersion);
                    if (version.Major == 6 && version.Minor == 14 && version.Build == 1)
                    {
                        try
                        {
                            // Environment.CurrentDirectory is the process working directory, not
                            // the executable's folder. Starting the tool from elsewhere makes
                            // every existence check below fail.
                            string str = Environment.CurrentDirectory + "\\Setup";
                            // The checks run in a fixed order: Bin files, Lib files, help files,
                            // then edition peg files. The first missing group logs which
                            // destination folder it belongs to and aborts before any backup or
                            // copy happens.
                            if (File.Exists(str + "\\RAMVMain.exe") && File.Exists(str + "\\Interop.PDUS1A.dll") && File.Exists(str + "\\Interop.PDUS1B_V2.dll"))
                            {
                                if (File.Exists(str + "\\PDUS1A.dll") && File.Exists(str + "\\PDUS1B_V2.dll"))
                                {
                                    if (File.Exists(str + "\\US1A_1033.chm") && File.Exists(str + "\\US1B_1033_B6512.chm"))
                                    {
                                        // The else that follows belongs to this if. Only the peg
                                        // set for the detected edition is required, and the other
                                        // set may be absent from Setup.
                                        if (this._ISRPSLite)
                                        {
                                            if (!File.Exists(str + "\\B9512PRS-L.peg") || !File.Exists(str + "\\B8512PRS-L.peg") || !File.Exists(str + "\\B6512PRS-L.peg"))
                                            {
                                                this.WriteLogInfo("6.14 SP1 : Required files are not available to Replace in Lite_Pegdefs folder");
                                                MessageBox.Show(new Form
                                                {
                                                    TopMost = true
                                                }, "Installation will not start! File is missing or corrupt. Please repair the installation setup package and contact technical support if the problem persists.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                this.Close();
                                                return;
                                            }
                                        }
                                        else
                                            if (!File.Exists(str + "\\B9512PRS.peg") || !File.Exists(str + "\\B8512PRS.peg") || !File.Exists(str + "\\B6512PRS.peg"))
                                        {
                                            this.WriteLogInfo("6.14 SP1 : Required files are not available to Replace in Pegdefs folder");
                                            MessageBox.Show(new Form
                                            {
                                                TopMost = true
                                            }, "Installation will not start! File is missing or corrupt. Please repair the installation setup package and contact technical support if the problem persists.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                            this.Close();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        this.WriteLogInfo("6.14 SP1 : Required files are not available to Replace in RPS folder");
                                        MessageBox.Show(new Form
                                        {
                                            TopMost = true
                                        }, "Installation will not start! File is missing or corrupt. Please repair the installation setup package and contact technical support if the problem persists.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        this.Close();
                                        return;
                                    }
                                }
                                else
                                {
                                    this.WriteLogInfo("6.14 SP1 : Required files are not available to Replace in Lib folder");
                                    MessageBox.Show(new Form
                                    {
                                        TopMost = true
                                    }, "Installation will not start! File is missing or corrupt. Please repair the installation setup package and contact technical support if the problem persists.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    this.Close();
                                    return;
                                }
                            }
                            else
                            {
                                this.WriteLogInfo("Required files are not available to Replace in Bin folder");
                                MessageBox.Show(new Form
                                {
                                    TopMost = true
                                }, "Installation will not start! File is missing or corrupt. Please repair the installation setup package and contact technical support if the problem persists.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                this.Close();
                                return;
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception raised while checking, as opposed to a file simply
                            // being absent, is logged and the install carries on to the next
                            // stage.
                            this.WriteLogInfo("6.14 SP1 : Failed to Validate the Setup file, Installation will continue.");
                        }
                        // Looks up processes by name without the ".exe" extension. When none are
                        // running, the user is never prompted and the install goes straight to
                        // backup.
                        Process[] processesByName = Process.GetProcessesByName("RAMVMain");
                        if (processesByName.Length >= 1)
                        {
                            if (MessageBox.Show(new Form
                            {
                                TopMost = true
                            }, "RPS is open. Do you want this installer to close RPS?\nSelect \"Yes\" to close RPS and continue.\nSelect \"No\" to cancel install.", "RPS 6.14 Service Pack 1", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Each matching instance is killed in turn. Any failure cancels
                                // the install before any backup is made, so the installed files
                                // stay untouched.
                                Process[] array = processesByName;
                                for (int num = 0; num < array.Length; num++)
                                {
                                    Process process = array[num];
                                    try
                                    {
                                        process.Kill();
                                        // Close only releases this Process object's resources and
                                        // has no further effect on the killed process.
                                        process.Close();
                                    }
                                    catch
                                    {
                                        this.WriteLogInfo(": RPS 6.14 SP1 Failed to automatically close RPS RAMVMain");
                                        MessageBox.Show(new Form
                                        {
                                            TopMost = true
                                        }, "Failed to automatically close RPS, this installation will cancel. Please Logout and Exit RPS before installing this Service Pack", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        this.Close();
                                        return;
                                    }
                                }
                                // Instances named "RPS" are only looked for inside the Yes branch,
                                // that is, after at least one RAMVMain instance was found and the
                                // user agreed.
                                Process[] array2 = Process.GetProcessesByName("RPS");
                                for (int i = 0; i < array2.Length; i++)
                                {
                                    Process process2 = array2[i];
                                    try
                                    {
                                        process2.Kill();
                                        process2.Close();
                                    }
                                    catch (Exception)
                                    {
                                        this.WriteLogInfo(": RPS 6.14 SP1 Failed to automatically close RPS");
                                        MessageBox.Show(new Form
                                        {
                                            TopMost = true
                                        }, "Failed to automatically close RPS, this installation will cancel. Please Logout and Exit RPS before installing this Service Pack", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        this.Close();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // Answering No cancels before any file is touched.
                                this.Close();
                                return;
                            }
                        }
                        // This outer try catches exceptions thrown from inside the backup-cleanup
                        // block or from RevertServicepack, which have no handler of their own.
                        try
                        {
                            try
                            {
                                // Each backup overwrites any existing Org file. A target that does
                                // not exist is skipped, so RevertServicepack later restores only
                                // what was there before.
                                if (File.Exists(this.RAMVMain))
                                {
                                    File.Copy(this.RAMVMain, this.RAMVMainOrg, true);
                                }
                                if (File.Exists(this.InteropPDUS1A))
                                {
                                    File.Copy(this.InteropPDUS1A, this.InteropPDUS1AOrg, true);
                                }
                                if (File.Exists(this.InteropPDUS1B_V2))
                                {
                                    File.Copy(this.InteropPDUS1B_V2, this.InteropPDUS1B_V2Org, true);
                                }
                                if (File.Exists(this.PDUS1A))
                                {
                                    File.Copy(this.PDUS1A, this.PDUS1AOrg, true);
                                }
                                if (File.Exists(this.PDUS1BV2))
                                {
                                    File.Copy(this.PDUS1BV2, this.PDUS1BV2Org, true);
                                }
                                if (File.Exists(this.US1A1033))
                                {
                                    File.Copy(this.US1A1033, this.US1A1033Org, true);
                                }
                                if (File.Exists(this.US1B1033B6512))
                                {
                                    File.Copy(this.US1B1033B6512, this.US1B1033B6512Org, true);
                                }
                                // The edition flag picks the peg set here, and it must pick the
                                // same set that Replace_to_RPSApplicationfolder copies. Otherwise
                                // a replaced peg file would have no backup.
                                if (this._ISRPSLite)
                                {
                                    if (File.Exists(this.B6512LitePRS))
                                    {
                                        File.Copy(this.B6512LitePRS, this.B6512LitePRSOrg, true);
                                    }
                                    if (File.Exists(this.B8512LitePRS))
                                    {
                                        File.Copy(this.B8512LitePRS, this.B8512LitePRSOrg, true);
                                    }
                                    if (File.Exists(this.B9512LitePRS))
                                    {
                                        File.Copy(this.B9512LitePRS, this.B9512LitePRSOrg, true);
                                    }
                                }
                                else
                                {
                                    if (File.Exists(this.B6512PRS))
                                    {
                                        File.Copy(this.B6512PRS, this.B6512PRSOrg, true);
                                    }
                                    if (File.Exists(this.B8512PRS))
                                    {
                                        File.Copy(this.B8512PRS, this.B8512PRSOrg, true);
                                    }
                                    if (File.Exists(this.B9512PRS))
                                    {
                                        File.Copy(this.B9512PRS, this.B9512PRSOrg, true);
                                    }
                                }
                            }
                            catch
                            {
                                // The backup stage failed before any target was replaced, so
                                // removing every Org file present brings the folders back to their
                                // state before the install. Each delete is guarded by Exists
                                // because the failure may have come partway through.
                                this.WriteLogInfo(": RPS 6.14 SP1 Backup of existing binary failed");
                                if (File.Exists(this.RAMVMainOrg))
                                {
                                    File.Delete(this.RAMVMainOrg);
                                }
                                if (File.Exists(this.InteropPDUS1AOrg))
                                {
                                    File.Delete(this.InteropPDUS1AOrg);
                                }
                                if (File.Exists(this.InteropPDUS1B_V2Org))
                                {
                                    File.Delete(this.InteropPDUS1B_V2Org);
                                }
                                if (File.Exists(this.PDUS1AOrg))
                                {
                                    File.Delete(this.PDUS1AOrg);
                                }
                                if (File.Exists(this.PDUS1BV2Org))
                                {
                                    File.Delete(this.PDUS1BV2Org);
                                }
                                if (this._ISRPSLite)
                                {
                                    if (File.Exists(this.B6512LitePRSOrg))
                                    {
                                        File.Delete(this.B6512LitePRSOrg);
                                    }
                                    if (File.Exists(this.B8512LitePRSOrg))
                                    {
                                        File.Delete(this.B8512LitePRSOrg);
                                    }
                                    if (File.Exists(this.B9512LitePRSOrg))
                                    {
                                        File.Delete(this.B9512LitePRSOrg);
                                    }
                                }
                                else
                                {
                                    if (File.Exists(this.B6512PRSOrg))
                                    {
                                        File.Delete(this.B6512PRSOrg);
                                    }
                                    if (File.Exists(this.B8512PRSOrg))
                                    {
                                        File.Delete(this.B8512PRSOrg);
                                    }
                                    if (File.Exists(this.B9512PRSOrg))
                                    {
                                        File.Delete(this.B9512PRSOrg);
                                    }
                                }
                                // The help-file backups are removed here as well, so that no
                                // partial backup remains for a later uninstall to restore.
                                if (File.Exists(this.US1A1033Org))
                                {
                                    File.Delete(this.US1A1033Org);
                                }
                                if (File.Exists(this.US1B1033B6512Org))
                                {
                                    File.Delete(this.US1B1033B6512Org);
                                }
                                MessageBox.Show(new Form
                                {
                                    TopMost = true
                                }, "A problem occurred and the install process will be cancelled. Please retry the installation and contact technical support if the problem persists.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                this.Close();
                                return;
                            }
                            try
                            {
                                // By this point every existing target has a backup, which is what
                                // lets the catch below undo a partial copy.
                                this.Replace_to_RPSApplicationfolder();
                            }
                            catch (Exception)
                            {
                                this.WriteLogInfo(": RPS 6.14 SP1 Replacing the Binary from local folder to RPS folder failed");
                                // Copies each backup back over its target and deletes the backups.
                                // If this throws, the exception escapes to the catch that logs the
                                // path-variable message.
                                this.RevertServicepack();
                                MessageBox.Show(new Form
                                {
                                    TopMost = true
                                }, "A problem occurred and the install process will be cancelled. Please retry the installation and contact technical support if the problem persists.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                this.Close();
                                return;
                            }
                        }
                        catch
                        {
                            // Despite the log text, this catch is reached by any exception
                            // escaping the backup cleanup or the revert above.
                            this.WriteLogInfo(": RPS 6.14 SP1 declration of path variables failed");
                            MessageBox.Show(new Form
                            {
                                TopMost = true
                            }, "A problem occurred and the install process will be cancelled. Please retry the installation and contact technical support if the problem persists.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.Close();
                            return;
                        }
                        // Reached only after both the backup and the replace stages have completed
                        // without an exception.
                        MessageBox.Show(new Form
                        {
                            TopMost = true
                        }, "RPS 6.14 Service Pack 1 installed successfully.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.WriteLogInfo(": RPS 6.14 SP1 Installed Successfully.");
                        this.Close();
                        return;
                    }
                    // The matching-version branch above always returns, so this message is shown
                    // for every other version.
                    MessageBox.Show(new Form
                    {
                        TopMost = true
                    }, "This Services Pack applies only to RPS version 6.14.001", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.Close();
                }
            }
            catch
            {
                // Outermost fallback, for example when the Version constructor rejects the stored
                // string.
                this.WriteLogInfo(": RPS 6.14 SP1 Installation failed");
                MessageBox.Show(new Form
                {
                    TopMost = true
                }, "A problem occurred and the install process will be cancelled. Please retry the installation and contact technical support if the problem persists.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
            }
        }
        /// <summary>
        /// Uninstall sequence: same version check and process shutdown as install, then a
        /// file-version check confirms the service pack is present before RevertServicepack
        /// restores the backups.
        /// </summary>
        private void btnrevertservicepack_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.RPSVersion))
                {
                    MessageBox.Show(new Form
                    {
                        TopMost = true
                    }, "RPS application is not installed on this PC.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.Close();
                }
                else
                {
                    Version version = new Version(this.RPSVersion);
                    // The same exact 6.14.1 check as install. Other versions fall through to the
                    // message after this block.
                    if (version.Major == 6 && version.Minor == 14 && version.Build == 1)
                    {
                        // The process handling matches install, except that the messages refer to
                        // uninstalling. Declining or failing to kill a process cancels before any
                        // file change.
                        Process[] processesByName = Process.GetProcessesByName("RAMVMain");
                        if (processesByName.Length >= 1)
                        {
                            if (MessageBox.Show(new Form
                            {
                                TopMost = true
                            }, "RPS is open. Do you want this installer to close RPS?\nSelect \"Yes\" to close RPS and continue.\nSelect \"No\" to cancel uninstall.", "RPS 6.14 Service Pack 1", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                Process[] array = processesByName;
                                for (int num = 0; num < array.Length; num++)
                                {
                                    Process process = array[num];
                                    try
                                    {
                                        process.Kill();
                                        process.Close();
                                    }
                                    catch
                                    {
                                        this.WriteLogInfo(": RPS 6.14 SP1 Failed to automatically close RPS RAMVMain");
                                        MessageBox.Show(new Form
                                        {
                                            TopMost = true
                                        }, "Failed to automatically close RPS, this uninstallation will cancel. Please Logout and Exit RPS before uninstalling this Service Pack.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        this.Close();
                                        return;
                                    }
                                }
                                Process[] array2 = Process.GetProcessesByName("RPS");
                                for (int i = 0; i < array2.Length; i++)
                                {
                                    Process process2 = array2[i];
                                    try
                                    {
                                        process2.Kill();
                                        process2.Close();
                                    }
                                    catch (Exception)
                                    {
                                        this.WriteLogInfo(": RPS 6.14 SP1 Failed to automatically close RPS");
                                        MessageBox.Show(new Form
                                        {
                                            TopMost = true
                                        }, "Failed to automatically close RPS, this uninstallation will cancel. Please Logout and Exit RPS before uninstalling this Service Pack", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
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
                            // Only the exact FileVersion string counts as installed.
                            // GetVersionInfo throws FileNotFoundException when the executable is
                            // missing, and that exception lands in the catch below.
                            if (FileVersionInfo.GetVersionInfo(this.RPSBinPath + "\\RAMVMain.exe").FileVersion == "0.5.8495.22257")
                            {
                                // Restores whichever backups exist. A target whose Org file is
                                // missing is left as it is, because every copy is guarded by
                                // Exists.
                                this.RevertServicepack();
                            }
                            else
                            {
                                // Without the matching file version, nothing is reverted and the
                                // form simply closes.
                                MessageBox.Show(new Form
                                {
                                    TopMost = true
                                }, "RPS 6.14 Service Pack 1 is not installed", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                this.Close();
                                return;
                            }
                            // Shown only when RevertServicepack returns without throwing.
                            MessageBox.Show(new Form
                            {
                                TopMost = true
                            }, "RPS 6.14 Service Pack 1 Uninstalled successfully.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.WriteLogInfo(" : RPS 6.14 SP1 Uninstalled Successfully.");
                            this.Close();
                            return;
                        }
                        catch
                        {
                            // A failed revert may have restored some files and not others. Copying
                            // the Setup files again brings the targets back to the service-pack
                            // state. That call has no try of its own, so an exception from it
                            // reaches the outer catch.
                            this.WriteLogInfo(" : 6.14 SP1 reverting back to origional 614 dll's failed.");
                            this.Replace_to_RPSApplicationfolder();
                            MessageBox.Show(new Form
                            {
                                TopMost = true
                            }, "A problem occurred and the uninstall process will be cancelled. Please retry the uninstallation and contact technical support if the problem persists.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.Close();
                            return;
                        }
                    }
                    // Reached for any version other than 6.14.1, because the matching branch
                    // always returns.
                    MessageBox.Show(new Form
                    {
                        TopMost = true
                    }, "This Services Pack applies only to RPS version 6.14.001", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.Close();
                }
            }
            catch (Exception)
            {
                // Catches, for example, a version string that Version cannot parse. The log text
                // is shared with the install handler.
                this.WriteLogInfo(": RPS 6.14 SP1 declration of path variables failed");
                MessageBox.Show(new Form
                {
                    TopMost = true
                }, "A problem occurred and the uninstall process will be cancelled. Please retry the uninstallation and contact technical support if the problem persists.", "RPS 6.14 Service Pack 1", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
            }
        }
        /// <summary>
        /// Closes without touching any file, whatever state Load left the dialog in.
        /// </summary>
        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// KeyPreview, set in InitializeComponent, lets the form receive this key even when a
        /// button has focus. Escape therefore behaves the same as Cancel.
        /// </summary>
        private void ServicePack_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Appends one entry to Logs\RPSInstallation.Log under the install root. Any failure is
        /// swallowed, such as a missing Logs folder or no write access, so logging never interrupts
        /// an install or uninstall.
        /// </summary>
        public void WriteLogInfo(string Logtext)
        {

            try
            {
                // Built from RPSInstalledPath at call time. Calls made before Load has read the
                // registry use a path without the install root.
                string path = this.RPSInstalledPath + "\\Logs";
                string text = Environment.NewLine;
                // Each entry is a newline, the current-culture default rendering of DateTime.Now,
                // the caller's text, then another newline. Callers start their text with ": " or "
                // : " so that it stays apart from the timestamp.
                text = text + DateTime.Now.ToString() + Logtext;
                text += Environment.NewLine;
                // AppendAllText creates the log file when it is absent, but not the Logs folder.
                File.AppendAllText(path + "\\RPSInstallation.Log", text);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Restores the pre-install files in two phases: copy every existing backup back over its
        /// target, then delete the backups. It has no try, so any IO error propagates, which is how
        /// both button handlers detect a failed revert.
        /// </summary>
        public void RevertServicepack()
        {

            // Each copy is guarded by Exists, so targets that had no backup are left as they are.
            if (File.Exists(this.RAMVMainOrg))
            {
                File.Copy(this.RAMVMainOrg, this.RAMVMain, true);
            }
            if (File.Exists(this.InteropPDUS1AOrg))
            {
                File.Copy(this.InteropPDUS1AOrg, this.InteropPDUS1A, true);
            }
            if (File.Exists(this.InteropPDUS1B_V2Org))
            {
                File.Copy(this.InteropPDUS1B_V2Org, this.InteropPDUS1B_V2, true);
            }
            if (File.Exists(this.PDUS1AOrg))
            {
                File.Copy(this.PDUS1AOrg, this.PDUS1A, true);
            }
            if (File.Exists(this.PDUS1BV2Org))
            {
                File.Copy(this.PDUS1BV2Org, this.PDUS1BV2, true);
            }
            // Uses the same edition flag as the backup step, so it restores the peg set that was
            // backed up.
            if (this._ISRPSLite)
            {
                if (File.Exists(this.B6512LitePRSOrg))
                {
                    File.Copy(this.B6512LitePRSOrg, this.B6512LitePRS, true);
                }
                if (File.Exists(this.B8512LitePRSOrg))
                {
                    File.Copy(this.B8512LitePRSOrg, this.B8512LitePRS, true);
                }
                if (File.Exists(this.B9512LitePRSOrg))
                {
                    File.Copy(this.B9512LitePRSOrg, this.B9512LitePRS, true);
                }
            }
            else
            {
                if (File.Exists(this.B6512PRSOrg))
                {
                    File.Copy(this.B6512PRSOrg, this.B6512PRS, true);
                }
                if (File.Exists(this.B8512PRSOrg))
                {
                    File.Copy(this.B8512PRSOrg, this.B8512PRS, true);
                }
                if (File.Exists(this.B9512PRSOrg))
                {
                    File.Copy(this.B9512PRSOrg, this.B9512PRS, true);
                }
            }
            // The help files are restored last among the copies. Their backups live in the install
            // root, next to the targets.
            if (File.Exists(this.US1A1033Org))
            {
                File.Copy(this.US1A1033Org, this.US1A1033, true);
            }
            if (File.Exists(this.US1B1033B6512Org))
            {
                File.Copy(this.US1B1033B6512Org, this.US1B1033B6512, true);
            }
            // Deletion only starts after every copy has succeeded. If a copy throws, all backups
            // remain in place for another attempt.
            if (File.Exists(this.RAMVMainOrg))
            {
                File.Delete(this.RAMVMainOrg);
            }
            if (File.Exists(this.InteropPDUS1AOrg))
            {
                File.Delete(this.InteropPDUS1AOrg);
            }
            if (File.Exists(this.InteropPDUS1B_V2Org))
            {
                File.Delete(this.InteropPDUS1B_V2Org);
            }
            if (File.Exists(this.PDUS1AOrg))
            {
                File.Delete(this.PDUS1AOrg);
            }
            if (File.Exists(this.PDUS1BV2Org))
            {
                File.Delete(this.PDUS1BV2Org);
            }
            if (this._ISRPSLite)
            {
                if (File.Exists(this.B6512LitePRSOrg))
                {
                    File.Delete(this.B6512LitePRSOrg);
                }
                if (File.Exists(this.B8512LitePRSOrg))
                {
                    File.Delete(this.B8512LitePRSOrg);
                }
                if (File.Exists(this.B9512LitePRSOrg))
                {
                    File.Delete(this.B9512LitePRSOrg);
                }
            }
            else
            {
                if (File.Exists(this.B6512PRSOrg))
                {
                    File.Delete(this.B6512PRSOrg);
                }
                if (File.Exists(this.B8512PRSOrg))
                {
                    File.Delete(this.B8512PRSOrg);
                }
                if (File.Exists(this.B9512PRSOrg))
                {
                    File.Delete(this.B9512PRSOrg);
                }
            }
            if (File.Exists(this.US1A1033Org))
            {
                File.Delete(this.US1A1033Org);
            }
            if (File.Exists(this.US1B1033B6512Org))
            {
                File.Delete(this.US1B1033B6512Org);
            }
            // Every delete in this pass is guarded by Exists, so it does nothing for files already
            // removed above.
            if (File.Exists(this.RAMVMainOrg))
            {
                File.Delete(this.RAMVMainOrg);
            }
            if (File.Exists(this.InteropPDUS1AOrg))
            {
                File.Delete(this.InteropPDUS1AOrg);
            }
            if (File.Exists(this.InteropPDUS1B_V2Org))
            {
                File.Delete(this.InteropPDUS1B_V2Org);
            }
            if (File.Exists(this.PDUS1AOrg))
            {
                File.Delete(this.PDUS1AOrg);
            }
            if (File.Exists(this.PDUS1BV2Org))
            {
                File.Delete(this.PDUS1BV2Org);
            }
            if (this._ISRPSLite)
            {
                if (File.Exists(this.B6512LitePRSOrg))
                {
                    File.Delete(this.B6512LitePRSOrg);
                }
                if (File.Exists(this.B8512LitePRSOrg))
                {
                    File.Delete(this.B8512LitePRSOrg);
                }
                if (File.Exists(this.B9512LitePRSOrg))
                {
                    File.Delete(this.B9512LitePRSOrg);
                }
            }
            else
            {
                if (File.Exists(this.B6512PRSOrg))
                {
                    File.Delete(this.B6512PRSOrg);
                }
                if (File.Exists(this.B8512PRSOrg))
                {
                    File.Delete(this.B8512PRSOrg);
                }
                if (File.Exists(this.B9512PRSOrg))
                {
                    File.Delete(this.B9512PRSOrg);
                }
            }
            if (File.Exists(this.US1A1033Org))
            {
                File.Delete(this.US1A1033Org);
            }
            if (File.Exists(this.US1B1033B6512Org))
            {
                File.Delete(this.US1B1033B6512Org);
            }
        }
        /// <summary>
        /// Scans the Setup folder and copies each file whose name matches one of the known names to
        /// its destination folder, overwriting. Files with other names are ignored. It throws if
        /// the folder is missing or a copy fails, and it leaves the caller to handle that.
        /// </summary>
        public void Replace_to_RPSApplicationfolder()
        {
            // Resolved from the working directory, the same way as the validation in
            // btnservicepack_Click, so both see the same folder.
            string text = Environment.CurrentDirectory + "\\Setup";
            DirectoryInfo directoryInfo = new DirectoryInfo(text);
            // Each destination is recomputed for a match and used only by the CopyTo call
            // immediately after it.
            string binDestination = "";
            string libDestination = "";
            string litePegDestination = "";
            string pegDestination = "";
            string helpDestination = "";
            // Files are copied in whatever order GetFiles returns them, not in a fixed sequence.
            foreach (FileInfo fileInfo in directoryInfo.GetFiles())
            {
                // Rechecks existence using the folder string, in case the file has disappeared
                // since the listing was taken.
                if (File.Exists(text + "\\" + fileInfo.Name))
                {
                    // Upper-casing both sides makes the match ignore case, so "ramvmain.exe" still
                    // goes to the Bin folder.
                    if (fileInfo.Name.ToUpper() == this.FileNameRAMAVMain.ToUpper() || fileInfo.Name.ToUpper() == this.FileNameInteropPDUS1A.ToUpper() || fileInfo.Name.ToUpper() == this.FileNameInteropPDUS1BV2.ToUpper())
                    {
                        binDestination = Path.Combine(this.RPSBinPath, fileInfo.Name);
                        fileInfo.CopyTo(binDestination, true);
                    }
                    // Native libraries go to Lib rather than Bin. The name lists are disjoint, so
                    // each file matches at most one branch.
                    if (fileInfo.Name.ToUpper() == this.FileNamePDUS1A.ToUpper() || fileInfo.Name.ToUpper() == this.FileNamePDUS1BV2.ToUpper())
                    {
                        libDestination = Path.Combine(this.RPSLibPath, fileInfo.Name);
                        fileInfo.CopyTo(libDestination, true);
                    }
                    // The Lite flag picks the "-L" peg names. The other edition's peg files in
                    // Setup are skipped, so only one set is installed.
                    if (this._ISRPSLite)
                    {
                        if (fileInfo.Name.ToUpper() == this.FileNamePegB6512Lite.ToUpper() || fileInfo.Name.ToUpper() == this.FileNamePegB8512Lite.ToUpper() || fileInfo.Name.ToUpper() == this.FileNamePegB9512Lite.ToUpper())
                        {
                            litePegDestination = Path.Combine(this.RPSPegdefPath, fileInfo.Name);
                            fileInfo.CopyTo(litePegDestination, true);
                        }
                    }
                    else
                        if (fileInfo.Name.ToUpper() == this.FileNamePegB6512.ToUpper() || fileInfo.Name.ToUpper() == this.FileNamePegB8512.ToUpper() || fileInfo.Name.ToUpper() == this.FileNamePegB9512.ToUpper())
                    {
                        pegDestination = Path.Combine(this.RPSPegdefPath, fileInfo.Name);
                        fileInfo.CopyTo(pegDestination, true);
                    }
                    // Help files are copied to the install root, which is the same folder where
                    // ServicePack_Load built the help targets and their backups.
                    if (fileInfo.Name.ToUpper() == this.FileNameUS1A_1033.ToUpper() || fileInfo.Name.ToUpper() == this.FileNameUS1B_1033_B6512.ToUpper())
                    {
                        helpDestination = Path.Combine(this.RPSHTMLPath, fileInfo.Name);
                        fileInfo.CopyTo(helpDestination, true);
                    }
                }
            }
        }
        /// <summary>
        /// Releases the components container when called with disposing true, then lets Form
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls and wires the Load, KeyDown and button events. The install button at
        /// (7, 119) and the uninstall button at (8, 119) overlap, and uninstall and label1 start
        /// hidden, so ServicePack_Load decides which button shows. KeyPreview lets Escape close the
        /// form from any control.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ServicePack));
            this.lblrpsversionheading = new Label();
            this.lblRPSVER = new Label();
            this.btnservicepack = new Button();
            this.label2 = new Label();
            this.btnrevertservicepack = new Button();
            this.btncancel = new Button();
            this.label1 = new Label();
            this.label5 = new Label();
            this.SuspendLayout();
            this.lblrpsversionheading.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblrpsversionheading.Location = new Point(9, 89);
            this.lblrpsversionheading.Margin = new Padding(4, 0, 4, 0);
            this.lblrpsversionheading.Name = "lblrpsversionheading";
            this.lblrpsversionheading.Size = new Size(237, 17);
            this.lblrpsversionheading.TabIndex = 0;
            this.lblrpsversionheading.Text = "Current RPS version installed:";
            this.lblRPSVER.AutoSize = true;
            this.lblRPSVER.Location = new Point(242, 89);
            this.lblRPSVER.Margin = new Padding(4, 0, 4, 0);
            this.lblRPSVER.Name = "lblRPSVER";
            this.lblRPSVER.Size = new Size(114, 17);
            this.lblRPSVER.TabIndex = 1;
            this.lblRPSVER.Text = "No RPS installed";
            this.btnservicepack.Location = new Point(7, 119);
            this.btnservicepack.Margin = new Padding(4);
            this.btnservicepack.Name = "btnservicepack";
            this.btnservicepack.Size = new Size(179, 32);
            this.btnservicepack.TabIndex = 2;
            this.btnservicepack.Text = "Install RPS 6.14SP1";
            this.btnservicepack.UseVisualStyleBackColor = true;
            this.btnservicepack.Click += new EventHandler(this.btnservicepack_Click);
            this.label2.BackColor = SystemColors.Control;
            this.label2.Location = new Point(9, 31);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(538, 23);
            this.label2.TabIndex = 5;
            this.label2.Text = "This Services Pack applies only to RPS and RPS-LITE 6.14.001 and addresses:";
            this.btnrevertservicepack.Location = new Point(8, 119);
            this.btnrevertservicepack.Margin = new Padding(4);
            this.btnrevertservicepack.Name = "btnrevertservicepack";
            this.btnrevertservicepack.Size = new Size(177, 32);
            this.btnrevertservicepack.TabIndex = 11;
            this.btnrevertservicepack.Text = "Uninstall RPS 6.14SP1";
            this.btnrevertservicepack.UseVisualStyleBackColor = true;
            this.btnrevertservicepack.Visible = false;
            this.btnrevertservicepack.Click += new EventHandler(this.btnrevertservicepack_Click);
            this.btncancel.Location = new Point(418, 119);
            this.btncancel.Margin = new Padding(4);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new Size(129, 32);
            this.btncancel.TabIndex = 14;
            this.btncancel.Text = "Cancel";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new EventHandler(this.btncancel_Click);
            this.label1.BackColor = SystemColors.Control;
            this.label1.Location = new Point(8, 5);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(522, 23);
            this.label1.TabIndex = 15;
            this.label1.Text = "RPS 6.14 Service Pack 1 is already installed. Do you want to uninstall or Cancel?";
            this.label1.Visible = false;
            this.label5.BackColor = SystemColors.Control;
            this.label5.Location = new Point(22, 59);
            this.label5.Margin = new Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(421, 26);
            this.label5.TabIndex = 16;
            this.label5.Text = "- 32 bit MIFARE Classic support for B6512, B8512G, B9512G";
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(555, 159);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnrevertservicepack);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnservicepack);
            this.Controls.Add(this.lblRPSVER);
            this.Controls.Add(this.lblrpsversionheading);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServicePack";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "RPS 6.14 Service Pack 1";
            this.Load += new EventHandler(this.ServicePack_Load);
            this.KeyDown += new KeyEventHandler(this.ServicePack_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
