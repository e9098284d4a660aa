/*
 * Imports panel and template records from one or more DSF files on a BackgroundWorker so the
 * progress window can update while the work runs. ImportData wires the worker's events and starts
 * DoWork with the file list. DoWork opens each file and appends a log entry for it. For each panel
 * it checks the license and resolves name conflicts through a dialog, then writes account, PIF,
 * notes and account-link data through the private helpers or, for RAM2 files, through the legacy
 * importer. Progress reports drive the progress window, and completion disposes that window, shows
 * the result and refreshes the grid with gGUID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;

namespace RAMV.Archive
{
    /// <summary>
    /// this handles the ram45 data dsf import
    /// </summary>
    public class CImportDSF : CImport
    {
        #region "Local Variable(s)"
        /// <summary>
        /// Set once in the constructor from the singleton and used for every user-facing text and
        /// activity message.
        /// </summary>
        private CResourceManger m_oResourceManger;
        /// <summary>
        /// A single worker per instance. Its handlers are attached in ImportData before
        /// RunWorkerAsync starts it.
        /// </summary>
        BackgroundWorker m_oBackgroundWorker = new BackgroundWorker();
        /// <summary>
        /// Shown on the first progress report and disposed when the worker completes.
        /// </summary>
        RAMV.RAMVControls.CProgress oProgress = new RAMV.RAMVControls.CProgress();
        /// <summary>
        /// Pattern that GetDateInPCFormat passes to CUtility.ConvertCustomToPCFormat to read DSF
        /// date fields: month/day/year without leading zeros, 12-hour time with seconds and AM/PM.
        /// </summary>
        const string EXPORT_DATE_FORMAT_DSF = "M/d/yyyy h:mm:ss tt";
        #endregion
        #region "Pseudo Constructors"
        /// <summary>
        /// Parameterless Constructor
        /// </summary>
        public CImportDSF()
        {
            m_oResourceManger = CResourceManger.GetInstance();
        }
        #endregion
        #region "Method(s) implementing CImports"

        /// <summary>
        /// Imports the DSF File
        /// </summary>
        /// <param name="sLastPanelGUID">the panel Guid by reference</param>
        /// <param name="iDSFcount">No of DSF files to Import</param>
        /// <param name="m_sFilenamesDSF">collection of DSF fileNames to Import</param>
        public override void ImportData(ref string sLastPanelGUID, List<string> m_sFilenamesDSF, int iDSFcount)
        {
            //Assigned back ground worker to do work.
            this.m_oBackgroundWorker.DoWork += new DoWorkEventHandler(m_oBackgroundWorker_DoWork);
            //Added ProgressChanged event to back ground worker.
            this.m_oBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(m_oBackgroundWorker_ProgressChanged);
            //Added RunWorkerCompleted event to back ground work
            this.m_oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_oBackgroundWorker_RunWorkerCompleted);
            //Set Progresschanged event to report its own,it otherwise enables basic support to do that.
            this.m_oBackgroundWorker.WorkerReportsProgress = true;
            //set cancel support.
            this.m_oBackgroundWorker.WorkerSupportsCancellation = true;
            //Run back ground worker asynchronously.
            this.m_oBackgroundWorker.RunWorkerAsync(m_sFilenamesDSF);
        }

        /// <summary>
        /// this event handlers handles the opening of the file and starts extracting and inserting
        /// the account information 
        /// </summary>
        /// <param name="sender">sender of this event</param>
        /// <param name="e">event arguements of this event</param>
        void m_oBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the same list passed to RunWorkerAsync. Each file is processed on
            // its own, and e.Result keeps whatever the last processed file (or a Cancel) set, so
            // an earlier file's Retry can be overwritten by a later OK.
            List<string> m_sFilenamesDSF = (e.Argument as List<string>);

            foreach (string sFilename in m_sFilenamesDSF)
            {
                // Per-file state is reset here so counts and flags from the previous file do not
                // leak into this one.
                bool bPanel = false;
                StreamWriter oStreamWriter = null;
                FileStream oFileStream = null;

                CDSFDocument oDSFDocument = null;
                int iPanelAccts, iRestoredAcctcount;
                iPanelAccts = iRestoredAcctcount = 0;
                string sProgressStatus = "";
                string sFileName = sFilename;
                try
                {
                    // Only a placeholder. For non-RAM2 files it is replaced by the split panel
                    // record before it is read.
                    string[] sPanelData = new string[100];

                    oDSFDocument = new CDSFDocument(ref sFileName);
                    oDSFDocument.LoadDocument();

                    int i = oDSFDocument.NumberOfPanelAccounts;
                    string[] sPanelNotesData, sPanelAcctsData;

                    // The log is Database folder + "\Log\Import.log". It is opened in Append mode,
                    // so each run adds to earlier entries rather than replacing them.
                    string sLogFilePath = CGlobalSettings.GetFolderValue(FolderType.Database) + "\\Log";
                    string sLogFileName = sLogFilePath + "\\Import.log";
                    if (!Directory.Exists(sLogFilePath))
                    {
                        Directory.CreateDirectory(sLogFilePath);
                    }
                    oFileStream = new FileStream(sLogFileName, FileMode.Append, FileAccess.Write);
                    oStreamWriter = new StreamWriter(oFileStream);

                    string sPanelGUID = "";
                    string sPanelID = "";
                    string sNewPanelName = "";
                    string szPifFile;
                    bool unique = true;
                    bool bSkip = false;
                    // Restore and import write different header lines. Both record the source file
                    // name and the current time.
                    if (Restore)
                    {
                        oStreamWriter.WriteLine("The following Panels/Templates were restored :\r\nFrom File : " + sFileName + "\r\nDate      : " + System.DateTime.Now.ToString());
                    }
                    else
                    {
                        oStreamWriter.WriteLine("The following Panels were imported : \r\nFrom File : " + sFileName + "\r\nDate      : " + System.DateTime.Now.ToString());
                    }
                    if (oDSFDocument.IsRam2Import)
                    {
                        //Logic for Denying the RAM2 Import if the panel is Empty - Start
                        if (oDSFDocument.TOCEntryCount < 5)
                        {
                            oDSFDocument.WriteSystemNotes();
                            e.Result = DialogResult.OK;
                            continue;
                        }
                        //Logic for Denying the RAM2 Import if the panel is Empty - End

                        //Condition added to cancel RAM2 import in case if the panel already exists
                        if (CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.PanelType, oDSFDocument.ProductID))
                        {
                            // A Cancel here only skips this file. A later file can still set
                            // e.Result back to OK.
                            e.Result = DialogResult.Cancel;
                            continue;
                        }
                        // RAM2 files are handled as a single panel, so the panel loop below runs
                        // exactly once.
                        oDSFDocument.NumberOfPanelInfos = 1;
                    }

                    for (int j = 0; j < oDSFDocument.NumberOfPanelInfos; j++)
                    {
                        bSkip = false;
                        bool bChangePanelName = false;
                        string sPanelName = "";
                        string sPanelMode = "U";

                        string sPanelTypeId = "";
                        if (!oDSFDocument.IsRam2Import)
                        {
                            // Field positions used from the split record: 1 panel type, 2 name, 18
                            // PIF file, 22 mode ("U" is handled as a panel, anything else as a
                            // template), 30 panel id.
                            sPanelData = oDSFDocument.GetPanelData(j).Split(oDSFDocument.Delimiter);
                            try
                            {
                                // Records with fewer than 31 fields throw IndexOutOfRangeException
                                // here, and field 0 is used as the panel id instead.
                                sPanelID = sPanelData[30];                              
                            }
                            catch 
                            {
                                sPanelID = sPanelData[0];
                            }
                            szPifFile = sPanelData[18];                            
                            sPanelName = sPanelData[2];
                            sPanelMode = sPanelData[22];
                            sPanelTypeId = sPanelData[1];
                        }
                        else //Partial code as per the RAM2.5 PIF file - Start
                        {
                            // RAM2 panels have no PIF file name in the record, so one is produced
                            // from the document and later passed by ref to the legacy importer.
                            szPifFile = oDSFDocument.CreatePIFFile();
                            sPanelName = oDSFDocument.PanelName;
                            sPanelTypeId = oDSFDocument.PanelType.ToString();
                        }
                        //Partial code as per the RAM2.5 PIF file - End

                        //Logic for denying import of restricted panels - Start
                        DataTable oPanelTypes = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType);
                        // The type id is put straight into the filter expression. If no row in the
                        // PanelType table matches, the panel is logged as license-restricted and
                        // not imported.
                        DataRow[] sPanelType = oPanelTypes.Select("PanelTypeId = " + sPanelTypeId);
                        if (sPanelType.Length == 0)
                        {
                            oStreamWriter.WriteLine("\t\tThe Panel " + sPanelName + " was not imported due to license restriction.");
                            // These counters are static on CImport, so they add up across files
                            // and across import instances until they are reset elsewhere.
                            CImport.m_iRestrictedAcctsCount += 1;
                            continue;
                        }
                        //Logic for denying import of restricted panels - End

                        do
                        {
                            if (!oDSFDocument.IsRam2Import)
                            {
                                // The name is re-read on every pass so that a name entered in the
                                // dialog below is checked again on the next iteration.
                                sPanelName = sPanelData[2];
                            }
                            else
                            {
                                sPanelName = oDSFDocument.PanelName;
                            }

                            // Panels (mode "U") are checked against PanelAccount. Templates are
                            // checked against TemplateAccount, and only during restore.
                            if (sPanelMode == "U")
                            {
                                bPanel = true;
                                unique = CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.PanelAccount, sPanelName);
                                if ((unique) && (bChangePanelName))
                                {
                                    // sNewPanelName lives outside the panel loop, but it is only
                                    // logged when bChangePanelName, which is reset for each panel,
                                    // is true.
                                    sNewPanelName = sPanelName;//Shows the New Panel Name after change 
                                }
                            }
                            else
                            {
                                bPanel = false;
                                if (Restore)
                                {
                                    unique = CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.TemplateAccount, sPanelName);
                                    if ((unique)&&(bChangePanelName))
                                    {
                                        sNewPanelName = sPanelName;//Shows the New Panel Name after change
                                    }
                                }
                                else
                                {
                                    // A template during a plain import is skipped with no log
                                    // line, because the skip block below logs only panels or
                                    // restores. It is still counted as skipped.
                                    bSkip = true;
                                    break;
                                }
                            }
                            // A false result from the duplicate check means the name conflicts.
                            // The loop keeps asking for a new name until the check returns true or
                            // the user skips.
                            if (!unique)
                            {
                                // Once SkipAll is set, every later conflict in this run is skipped
                                // here without showing the dialog.
                                if (SkipAll)
                                {
                                    bSkip = true;
                                    break;
                                }
                                CChangeImportPanelName objChangeImportPanleName = new CChangeImportPanelName(sPanelName);
                                objChangeImportPanleName.IsPanel = bPanel;
                                if (!oDSFDocument.IsRam2Import)
                                {
                                    // The dialog receives the panel type, parsed from field 1 for
                                    // RAM4 records or taken from the document for RAM2.
                                    objChangeImportPanleName.PanelType = short.Parse(sPanelData[1]);
                                }
                                else
                                {
                                    objChangeImportPanleName.PanelType = oDSFDocument.PanelType;
                                }
                                switch (objChangeImportPanleName.DisplayDialog())
                                {
                                    case ChangeImportPanelNameResults.Ok:
                                        if (!oDSFDocument.IsRam2Import)
                                        {
                                            // The new name is written back into the record so the
                                            // next pass re-checks it and FillAccountData stores it
                                            // as the account name.
                                            sPanelData[2] = objChangeImportPanleName.NewPanelName;
                                        }
                                        else
                                        {
                                            oDSFDocument.PanelName = objChangeImportPanleName.NewPanelName;
                                        }
                                        bChangePanelName = true; //Allows to change the Panel Name 
                                        break;
                                    case ChangeImportPanelNameResults.Cancel:
                                        e.Result = DialogResult.Cancel;
                                        // Return leaves DoWork entirely: remaining panels and
                                        // files are not processed, and the finally block closes
                                        // only the current file's document and log.
                                        return;
                                    case ChangeImportPanelNameResults.Skip:
                                        // Setting unique to true ends the do-while without a
                                        // rename. bSkip then routes the panel to the skip branch
                                        // below.
                                        unique = true;
                                        bSkip = true;
                                        break;
                                    case ChangeImportPanelNameResults.SkipAll:
                                        // SkipAll stays set after this panel, so the check above
                                        // skips later conflicts automatically.
                                        SkipAll = true;
                                        unique = true;
                                        bSkip = true;
                                        break;
                                }
                            }
                        } while (unique == false);
                        // Skipped panels are logged by kind and mode. A template is logged only
                        // during restore, matching the skip at the template check above.
                        if (bSkip)
                        {
                            if (bPanel)
                            {
                                if (!Restore)
                                {
                                    oStreamWriter.WriteLine("\t\tThe import of Panel " + sPanelName + " was skipped.");
                                }
                                else
                                {
                                    oStreamWriter.WriteLine("\t\tThe restore of Panel " + sPanelName + " was skipped.  ");
                                }
                            }
                            else if (Restore)
                            {
                                oStreamWriter.WriteLine("\t\tThe restore of Template " + sPanelName + " was skipped.  ");
                            }
                            CImport.m_iSkippedAcctsCount += 1;
                            continue;
                        }

                        // Order matters here. FillAccountData creates the panel GUID and
                        // overwrites szPifFile with a new name, and ReadPifData and the notes
                        // writers then use both values.
                        if (!oDSFDocument.IsRam2Import) //Process RAM4 panel data
                        {
                            FillAccountData(sPanelData, ref sPanelGUID, ref szPifFile);
                            ReadPifData(j, oDSFDocument, szPifFile, sPanelGUID);
                            sPanelNotesData = oDSFDocument.GetPanelNotes(j).Split(oDSFDocument.NotesDelimiter);
                            WritePanelNotes(sPanelNotesData, sPanelGUID);
                            string sAcctPanelID;
                            // Every account in the document is scanned, and only those whose panel
                            // id equals this panel's id are linked. For example, with ten accounts
                            // and three matching, three PnlActs rows are inserted.
                            for (int j2 = 0; j2 < oDSFDocument.NumberOfPanelAccounts; j2++)
                            {
                                sPanelAcctsData = oDSFDocument.GetPanelAccounts(j2, out sAcctPanelID).Split(oDSFDocument.Delimiter);
                                if (sAcctPanelID == sPanelID)
                                {
                                    WriteAccountNotes(sPanelAcctsData, sPanelGUID);
                                }
                            }
                        }
                        else //Process RAM2.5 panel data
                        {
                            string sAcctData = "";
                            // Rows[0] takes the PifDefinition of the document's panel type. The
                            // legacy importer receives the file name, PIF file, definition and
                            // description by ref, and its account string is then handed to the
                            // document.
                            string sDefinition = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType, ConditionType.Key, oDSFDocument.PanelType).Rows[0]["PifDefinition"].ToString();
                            string Desc = oDSFDocument.Description;
                            m_oViperLegacy.ImportRAMII(ref sFileName, (int)oDSFDocument.PanelType, ref szPifFile, ref sDefinition, ref Desc, ref sAcctData);
                            // The description may be changed by ImportRAMII, so it is copied back
                            // to the document before the account data is filled.
                            oDSFDocument.Description = Desc;
                            oDSFDocument.FillAccountData(sAcctData);
                        }//Filling account related info

                        //Writing info into the log file and displaying status to the user
                        if (bPanel)
                        {
                            // iPanelAccts counts only panels. The third panel of five gives the
                            // status "Importing Panel(s) 3 of 5".
                            iPanelAccts++;
                            if (unique && bChangePanelName)
                            {
                                if (!Restore)
                                {
                                    oStreamWriter.WriteLine("\t\tThe Panel " + sPanelName + " was imported as " + sNewPanelName + ".");
                                }
                                else
                                {
                                    oStreamWriter.WriteLine("\t\tThe Panel " + sPanelName + " was restored as " + sNewPanelName + ".");
                                }
                            }
                            else
                            {
                                if (!Restore)
                                {
                                    oStreamWriter.WriteLine("\t\tThe Panel " + sPanelName + " was imported.");
                                }
                                else
                                {
                                    oStreamWriter.WriteLine("\t\tThe Panel " + sPanelName + " was restored.");
                                }
                            }
                            CImport.m_iImportedAcctsCount += 1;
                            if (Restore)
                            {
                                sProgressStatus = "Restoring Panel(s) " + iPanelAccts + " of " + oDSFDocument.NumberOfPanelInfos;
                            }
                            else
                            {
                                sProgressStatus = "Importing Panel(s) " + iPanelAccts + " of " + oDSFDocument.NumberOfPanelInfos;
                            }
                            // The panel count is passed as the percentage. The ProgressChanged
                            // handler wraps it with modulo 100, so panel 150 shows as 50.
                            m_oBackgroundWorker.ReportProgress((Int32)iPanelAccts, sProgressStatus);
                        }
                        else
                        {
                            // The template branch is reached only during restore, since a template
                            // during a plain import is skipped earlier. So the restored-template
                            // counter always advances here.
                            if (Restore)
                            {
                                iRestoredAcctcount++;
                            }
                            if (bChangePanelName && unique)
                            {
                                oStreamWriter.WriteLine("\t\tThe Template " + sPanelName + " was imported as " + sNewPanelName + ".");
                            }
                            else
                            {
                                oStreamWriter.WriteLine("\t\tThe Template " + sPanelName + " was imported");
                            }
                            CImport.m_iImportedAcctsCount += 1;
                            if (Restore)
                            {
                                sProgressStatus = "Restoring Template(s)";
                            }
                            else
                            {
                                sProgressStatus = "Importing Template(s)";
                            }
                            // Templates do not change iPanelAccts, so the bar keeps the last panel
                            // count and only the status text changes.
                            m_oBackgroundWorker.ReportProgress((Int32)iPanelAccts, sProgressStatus);
                        }
                    }
                    // Two blank lines separate this file's log entry from the next one.
                    oStreamWriter.WriteLine();
                    oStreamWriter.WriteLine();

                    if (!Restore)
                    {
                        // One activity entry is written per file, carrying that file's panel
                        // count, or panel and template counts for a restore.
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.eActivityImportExecuted, LoggedUser, m_oResourceManger.GetResourceString("R5M_IMPORT_DSF_4", "No.of panels imported: " + iPanelAccts));                        
                    }
                    else
                    {
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.eActivityImportExecuted, LoggedUser, m_oResourceManger.GetResourceString("R5M_RESTORE_DSF_1", "No.of  panels restored: " + iPanelAccts + " and  No.of templates restored:" + iRestoredAcctcount));                       
                    }
                    e.Result = DialogResult.OK;
                    // Reporting 99 sets the bar to 99 as the last step for this file. A later
                    // percentage above 100 is then reset to 0 by the handler.
                    m_oBackgroundWorker.ReportProgress(99, sProgressStatus);
                }
                catch (Exception ex)
                {
                    // Any failure for this file is wrapped in a RAMVGeneralException with the
                    // invalid-DSF message and the original exception as its inner exception, then
                    // shown. The result becomes Retry and the loop moves to the next file.
                    try
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString("R5M_IMPORT_DSF_1", "Not a valid DSF file to import!"), ex);
                    }
                    catch (RAMVGeneralException ex1)
                    {
                        CErrorLog.GetInstance().ShowMessage(ex1);
                        e.Result = DialogResult.Retry;
                    }
                }
                finally
                {
                    // Runs on success, on failure, on continue and on return. The writer is closed
                    // before the stream so buffered log lines are written out.
                    if (oDSFDocument != null)
                    {
                        oDSFDocument.Close();
                    }

                    if (oStreamWriter != null)
                    {
                        oStreamWriter.Close();
                    }
                    if (oFileStream != null)
                    {
                        oFileStream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Closes the progess bar after the operation completes
        /// </summary>
        /// <param name="sender">sender of this event</param>
        /// <param name="e">event arguements of this event</param>
        void m_oBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Result holds the DialogResult last set by DoWork, and Displaymessages receives it
            // through e. The grid refresh runs whatever the outcome was.
            this.oProgress.Dispose();
            this.Displaymessages(e);
            RefreshListEventArgs oArgs = new RefreshListEventArgs();
            oArgs.sPanleGUID = this.gGUID;
            this.RefreshGrid(oArgs);
        }

        /// <summary>
        /// this method handles the progress change
        /// </summary>
        /// <param name="sender">sender of this event</param>
        /// <param name="e">event arguements of this event</param>
        public int prog_Val = 0;
        /// <summary>
        /// Each report shows the window again and sets the title and file text for restore or
        /// import. The status text comes from UserState, so every ReportProgress call must pass a
        /// non-null state.
        /// </summary>
        void m_oBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            oProgress.Show();
            if (Restore)
            {
                this.oProgress.Text = m_oResourceManger.GetResourceString("R5M_CRUX_23", "Restore");
                this.oProgress.ProgressText = m_oResourceManger.GetResourceString("R5M_CRUX_24", "Restoring ") + "  " + this.gFileName + "...";
            }
            else
            {
                this.oProgress.Text = m_oResourceManger.GetResourceString("R5M_CRUX_12", "Import");
                this.oProgress.ProgressText = m_oResourceManger.GetResourceString("R5M_CRUX_13", "Importing ") + "  " + this.gFileName + "...";
            }
            this.oProgress.ProgressStatusText = e.UserState.ToString();
            // Values above 100 are wrapped unless the bar is already past 98. For example, 150
            // becomes 50, but 101 arriving after the 99 report becomes 0.
            if (e.ProgressPercentage > 100 && prog_Val > 98)
            {
                prog_Val = 0;
            }
            else
            {
                prog_Val = e.ProgressPercentage % 100;
            }
            oProgress.ProgressValue = prog_Val;
        }
        #endregion


        #region "Method(s) that handle database functionality"

        /// <summary>
        /// Put the panel data of panel accounts collection to the database
        /// </summary>
        /// <param name="sPanelData">panel data</param>
        /// <param name="sPanelGUID">GUID created for this panel data</param>
        /// <param name="sPifFileName">the new pif file name</param>
        private void FillAccountData(string[] sPanelData, ref string sPanelGUID, ref string sPifFileName)
        {
            // The first Lottery row holds a running file counter. It is incremented and saved
            // before use, so each imported panel gets a new number.
            string strLocalSettingsDB = CGlobalSettings.GetDataBaseFolder();
            DataRow oDataRow = CDatabaseManager.GetInstance().GetDataTable(TableType.Lottery).Rows[0];

            CLottery oLotteryData = CLottery.Create();
            oLotteryData.LoadData(oDataRow);
            // For example, a stored FileID of 41 becomes 42 and is written back, and the PIF file
            // becomes "00000042.dat".
            int iFileID = oLotteryData.FileID + 1;
            oLotteryData.FileID = iFileID;
            CDatabaseManager.GetInstance().SetRecord(DataType.Lottery, oLotteryData);

            sPanelGUID = CUtility.GetGUID();
            // RP1250 panels take their PIF file name from the panel name with an ".xml" extension.
            // Every other type uses the zero-padded counter.
            if (short.Parse(sPanelData[1]) == (short)GlobalSettings.PanelType.RP1250)
            {
                sPifFileName = sPanelData[2] + ".xml";
            }
            else
            {
                // The format pads to eight digits, so 42 becomes "00000042".
                sPifFileName = string.Format("{0,0:00000000}", iFileID) + ".dat";
            }

            CAccountData objPanelData = CAccountData.Create();
            objPanelData.GUID = sPanelGUID;
            objPanelData.PanelType = short.Parse(sPanelData[1]);
            objPanelData.Name = sPanelData[2];
            objPanelData.Description = sPanelData[3];
            objPanelData.Address = sPanelData[5];
            objPanelData.Contact = sPanelData[9];
            objPanelData.CreateDate = GetDateInPCFormat(sPanelData[10]);
            objPanelData.LastModified = GetDateInPCFormat(sPanelData[11]);
            objPanelData.VoicePhone = sPanelData[14];
            objPanelData.DataPhone = sPanelData[15];
            objPanelData.PifDataFile = sPifFileName;
            objPanelData.Locked = -1;
            objPanelData.TempPassCode = sPanelData[21];
            objPanelData.RomRevision = sPanelData[17];
            objPanelData.Category = sPanelData[22];
            objPanelData.AccountID = sPanelData[23];

            // The exact text "12:00:00 AM" means no date and is stored as default(DateTime). Any
            // other text goes through the DSF date pattern.
            if (sPanelData[13] == "12:00:00 AM")
            {
                objPanelData.LastCommunication = new DateTime();
            }
            else
            {
                objPanelData.LastCommunication = GetDateInPCFormat(sPanelData[13]);
            }
            if (sPanelData[24] == "12:00:00 AM")
            {
                objPanelData.LastRecieve = new DateTime();
            }
            else
            {
                objPanelData.LastRecieve = GetDateInPCFormat(sPanelData[24]);
            }
            // Fields 25 and later may be missing or malformed. Any failure here silently leaves
            // the remaining properties unset, while those already assigned keep their values, and
            // the record is still inserted.
            try
            {
                if (sPanelData[25] == "12:00:00 AM")
                {
                    objPanelData.LastSend = new DateTime();
                }
                else
                {
                    objPanelData.LastSend = GetDateInPCFormat(sPanelData[25]);
                }
                objPanelData.TwoFishKey = sPanelData[26];
                objPanelData.EncryptionType = int.Parse(sPanelData[27]);
                // Prefixing "0" lets an empty field parse as 0; "1" becomes "01", which parses as
                // 1.
                objPanelData.UnattendedStatus = short.Parse("0" + sPanelData[28]);
                objPanelData.EncryptionKey = int.Parse(sPanelData[31]);
                objPanelData.Datalock = int.Parse(sPanelData[32]);
            }
            catch { }
            CDatabaseManager.GetInstance().InsertRecord(DataType.Account, objPanelData);
        }

        /// <summary>
        /// Put the panel notes data to the database
        /// </summary>
        /// <param name="sPanelNotesData">panel notes data</param>
        /// <param name="sPanelId">GUID of the panel</param>
        private void WritePanelNotes(string[] sPanelNotesData, string sPanelId)
        {
            // An empty first field means the panel has no notes, so nothing is inserted. A
            // non-numeric first field makes int.Parse throw, and DoWork reports the file as Retry.
            if (sPanelNotesData[0] == "")
            {
                return;
            }
            CSystemNotesData objSystemNotesData = CSystemNotesData.Create();
            objSystemNotesData.PanelGUID = sPanelId;
            objSystemNotesData.NoteTypeID = int.Parse(sPanelNotesData[0]);
            objSystemNotesData.NoteHeader = sPanelNotesData[1];
            objSystemNotesData.Memo = sPanelNotesData[2];
            CDatabaseManager.GetInstance().InsertRecord(DataType.SystemNotes, objSystemNotesData);
        }

        /// <summary>
        /// Puts the account notes in the database
        /// </summary>
        /// <param name="sPnlAcctsData">panel account data</param>
        /// <param name="sPanelId">GUID of the panel</param>
        private void WriteAccountNotes(string[] sPnlAcctsData, string sPanelId)
        {
            // Field 0 is only tested for emptiness. The stored values come from fields 1 and 2,
            // and a non-numeric area number throws into DoWork's catch.
            if (sPnlAcctsData[0] == "")
            {
                return;
            }

            CPnlAcctsData oPnlAcctsData = CPnlAcctsData.Create();
            oPnlAcctsData.PanelGUID = sPanelId;
            oPnlAcctsData.AccountID = sPnlAcctsData[1];
            oPnlAcctsData.AreaNumber = int.Parse(sPnlAcctsData[2]);
            CDatabaseManager.GetInstance().InsertRecord(DataType.PnlActs, oPnlAcctsData);
        }

        /// <summary>
        /// put the panel PIF data in the file
        /// </summary>
        /// <param name="iIndex">panel index</param>
        /// <param name="oDSFDocument">dsf doc object</param>
        /// <param name="sPifFileName">PIF FileName</param>
        /// <param name="sGUID">GUID of the panel</param>
        private void ReadPifData(int iIndex, CDSFDocument oDSFDocument, string sPifFileName, string sGUID)
        {
            Byte[] pFileData;
            // Bytes are read by panel index, so iIndex must match the index used for this panel's
            // record in DoWork.
            pFileData = oDSFDocument.GetPIFDataForPanel(iIndex);
            string sDatabaseFolder = CGlobalSettings.GetFolderValue(FolderType.Database);
            // Both paths are made absolute and the folder path is given a trailing separator. A
            // name that resolves outside the database folder, such as "..\x.dat", is rejected
            // before any file is created.
            string sPifFilePath = Path.GetFullPath(sDatabaseFolder + "\\" + sPifFileName);
            string sDatabaseFolderPath = Path.GetFullPath(sDatabaseFolder + "\\");
            if (!sDatabaseFolderPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                sDatabaseFolderPath += Path.DirectorySeparatorChar;
            }
            if (!sPifFilePath.StartsWith(sDatabaseFolderPath, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("Invalid PIF file name: " + sPifFileName);
            }
            FileInfo oFileInfo = new FileInfo(sPifFilePath);
            // FileInfo.Create overwrites an existing file with the same name.
            FileStream oFilestream = oFileInfo.Create();
            BinaryWriter oBinarywriter = new BinaryWriter(oFilestream);
            oBinarywriter.Write(pFileData, 0, pFileData.Length - 1);
            oFilestream.Close();
            DatFileIntegration.DatFileOperations oDatFileOperations = new RAMV.DatFileIntegration.DatFileOperations();
            // The written file is registered against the panel GUID that FillAccountData created,
            // so this must run after that call.
            oDatFileOperations.AddDATFileInDatabase(sGUID, oFileInfo.FullName);
        }

        /// <summary>
        /// This methods formats the datetime to the applications local format
        /// </summary>
        /// <param name="sDateTime">Date time to convert</param>
        /// <returns>datetime in pc format</returns>
        private DateTime GetDateInPCFormat(string sDateTime)
        {
            // The result is whatever ConvertCustomToPCFormat puts in its out parameter. The
            // initial default value is replaced by that call.
            DateTime dtDateTime = new DateTime();
            CUtility.ConvertCustomToPCFormat(sDateTime, EXPORT_DATE_FORMAT_DSF, out dtDateTime);
            return dtDateTime;
        }
        #endregion
    }
}
