/*
 * Exports the history table to an XML or CSV file on a BackgroundWorker, reporting progress to a
 * CProgress window and showing a completion message at the end. ExportData wires the worker events
 * and starts the worker with the target file name. DoWork then picks ExportHistoryXML or
 * ExportHistoryCSV from that name's ending. Both exporters read rows filtered by FilterString and
 * write the first six columns, formatting column 1 as a date or time chosen by its year and the
 * row's PanelType. ProgressChanged updates the dialog from the reported percentage and status
 * text, and RunWorkerCompleted closes the dialog and re-enables controls.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.IO;

using RAMV.DataBaseManager;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RAMV.RAMVControls;
using RAMV.ExceptionHandler;

namespace RAMV.Archive
{
    public class CHistoryExportXML : CExport
    {
        #region Declaration
        /// <summary>
        /// Number of leading row columns written per history record; it also bounds the resource
        /// keys R5M_HISTORY_LIST_FIELD_NAME_1 to _6 used as XML tag names and CSV headers.
        /// </summary>
        private const int HISTORY_DISPLAY_FIELD_COUNT = 6;
        /// <summary>
        /// Last value pushed to the progress bar, kept between ProgressChanged calls for its
        /// wrap-around check.
        /// </summary>
        public int prog_Val;
        /// <summary>
        /// Condition text without the keyword; each exporter prefixes "Where " to this field itself
        /// before querying, so the stored value changes once an export starts.
        /// </summary>
        private string m_sFilterString = "";
        private BackgroundWorker m_oBackgroundWorker = new BackgroundWorker();
        private CProgress oProgress = new CProgress();
        /// <summary>
        /// Set by DoWork after the chosen exporter returns; ProgressChanged reads it to label the
        /// dialog as XML or CSV.
        /// </summary>
        public bool ToExportXml;
        public int ProgressValue;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor Implementation
        /// </summary>
        public CHistoryExportXML()
        {

        }
        #endregion
        
        #region Public Method
        /// <summary>
        /// Method to Export the History Data from the History table
        /// </summary>
        public override void ExportData(string sExportHistoryFileName)
        {
            // Handlers are attached here rather than in the constructor, so they are bound when
            // the export is requested.
            m_oBackgroundWorker.DoWork += new DoWorkEventHandler(m_oBackgroundWorker_DoWork);
            m_oBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(m_oBackgroundWorker_ProgressChanged);
            m_oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_oBackgroundWorker_RunWorkerCompleted);

            m_oBackgroundWorker.WorkerReportsProgress = true;
            m_oBackgroundWorker.WorkerSupportsCancellation = true;
            // The file name travels to DoWork as e.Argument, which decides between XML and CSV
            // output.
            m_oBackgroundWorker.RunWorkerAsync(sExportHistoryFileName);            
        }       

        /// <summary>
        /// Write-only; the value is read only by the two exporters when they build their query.
        /// </summary>
        public string FilterString
        {
            set { m_sFilterString = value;}
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// To import the history data to be exported to XML file
        /// </summary>
        /// <param name="sExportFileName">Export XML File Name</param>
        private void ExportHistoryXML(string sExportFileName)
        {
            string sProgressStatText = "";
            try
            {
                if (m_sFilterString != "")
                {
                    m_sFilterString = "Where " + m_sFilterString;
                }
                // Select("") with an empty filter returns every row of the fetched table as an
                // array, so rows can be indexed by position in the loops below.
                DataRow[] dRows = CDatabaseManager.GetInstance().GetDataTable(TableType.DB_HISTORY, ConditionType.NoCondition, m_sFilterString).Select("");

                if (dRows.Length == 0)
                {
                    CMessageBox.Show(m_oResourceManager.GetResourceString("R5M_HIST_EXPORT_3", "No data to export"), m_oResourceManager.GetResourceString("R5M_HIST_EXPORT_4", "History Export"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                //XmlDocument Object Creation
                XmlDocument xmldocHistoryExport = new XmlDocument();
                // History.def in the configuration folder is the XML template; its root must
                // contain one record element that is cloned for every row.
                XmlTextReader xmlDefReader = new XmlTextReader(CGlobalSettings.GetFolderValue(FolderType.FT_CONFIG) + "\\History.def");
                // With no resolver, external resources referenced by the definition file are not
                // fetched while it loads.
                xmlDefReader.XmlResolver = null;
                xmldocHistoryExport.Load(xmlDefReader);

                XmlNode xmlroot = xmldocHistoryExport.DocumentElement;

                // Any other root name stops the export after a warning; returning here leaves
                // e.Result as OK in DoWork.
                if (xmlroot.Name != "Historys")
                {
                    CMessageBox.Show(m_oResourceManager.GetResourceString("R5M_HIST_EXPORT_7", "Not a valid History.def file"), m_oResourceManager.GetResourceString("R5M_HIST_EXPORT_4", "History Export"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }

                int iNoOfHistories = dRows.Length;

                //Creating a new node
                XmlNode xmlHistoryNode = null;

                //Assigning Actual String to the Node
                string sTagName = null;

                //For Appending the Child Nodes to the HistoryList
                for (int k = 1; k <= HISTORY_DISPLAY_FIELD_COUNT; k++)
                {
                    // Resource field names become element names, so spaces and slashes are
                    // replaced with underscores; a name such as "Event Time" becomes "Event_Time".
                    sTagName = m_oResourceManager.GetResourceString("R5M_HISTORY_LIST_FIELD_NAME_" + k.ToString(), "").Replace(" ", "_");
                    sTagName = sTagName.Replace("/", "_");
                    XmlNode xmlneNode = xmldocHistoryExport.CreateNode(XmlNodeType.Element, sTagName, "");
                    // Field elements go into the template record only, before cloning, so every
                    // clone made below carries the same six children.
                    xmldocHistoryExport.DocumentElement.FirstChild.AppendChild(xmlneNode);
                }

                // The loop starts at 1 because the template already supplies one record; for 3
                // rows it adds 2 clones, giving 3 record nodes.
                for (int iChildCount = 1; iChildCount < iNoOfHistories; iChildCount++)
                {
                    xmlHistoryNode = xmlroot.FirstChild.Clone();
                    xmlroot.AppendChild(xmlHistoryNode);
                }

                // From here xmlroot walks the record nodes, not the root, advancing by NextSibling
                // once per row.
                xmlroot = xmlroot.FirstChild;

                for (int iNodeCount = 0; iNodeCount < iNoOfHistories; iNodeCount++)
                {
                    // Children are filled in document order, so child k receives column k; this
                    // relies on the record's children lining up with the column order.
                    XmlNode xmlTmpNode = xmlroot.FirstChild;

                    for (int k = 0; k < HISTORY_DISPLAY_FIELD_COUNT; k++)
                    {
                        string sHistoryValue = dRows[iNodeCount][k].ToString();

                        // Only column 1 is reformatted, and only when it holds a value; DBNull
                        // falls through as the empty string from ToString.
                        if (k == 1 && dRows[iNodeCount][k] != DBNull.Value)
                        {
                            int panelType = 0;
                            if (dRows[iNodeCount]["PanelType"] != DBNull.Value)
                            {
                                // A missing PanelType leaves panelType at 0, which is not in the
                                // list below and so gives the full date-time format.
                                panelType = short.Parse(dRows[iNodeCount]["PanelType"].ToString());
                            }
                            // The year test is checked first, so a value in year 1899 or 99 is
                            // written as time only whatever the panel type.
                            if (((DateTime)dRows[iNodeCount][k]).Year == 1899 || ((DateTime)dRows[iNodeCount][k]).Year == 99)
                            {
                                sHistoryValue = DateTime.Parse(sHistoryValue).ToString(CUtility.GetTimeFormatWithoutSec());
                            }
                            else if (panelType == 1 || panelType == 2 || panelType == 3 || panelType == 4 || panelType == 5 || panelType == 6 ||
                                     panelType == 37 || panelType == 38 || panelType == 39 ||panelType == 49 || panelType == 63 || panelType == 50 ||
                                     panelType == 64 || panelType == 51 || panelType == 65 || panelType == 17 || panelType == 18)
                            {
                                // Panel types in this list get a date-time without year and
                                // seconds; every other type takes the else branch.
                                sHistoryValue = DateTime.Parse(sHistoryValue).ToString(CUtility.GetDateTimeFormatWithoutYearAndSec());
                            }
                            else
                            {
                                sHistoryValue = DateTime.Parse(sHistoryValue).ToString(CUtility.GetDateTimeFormatWithoutSec());
                            }
                        }

                        xmlTmpNode.InnerText = sHistoryValue;
                        xmlTmpNode = xmlTmpNode.NextSibling;
                    }

                   
                    xmlroot = xmlroot.NextSibling;
                    // The count in the text starts at 0, so the last row reports "N-1 of N".
                    sProgressStatText = "Exporting History event(s) " + (iNodeCount).ToString() + " of " + (iNoOfHistories).ToString();
                    // Integer division; with 4 rows the reported values are 0, 25, 50 and 75.
                    ProgressValue = (iNodeCount * 100 / iNoOfHistories);
                    m_oBackgroundWorker.ReportProgress(ProgressValue, sProgressStatText);
                }

                // The whole document is built in memory and written once after all rows are
                // filled.
                xmldocHistoryExport.Save(sExportFileName);
                sProgressStatText = "Exporting is Completed";
                // 99 is reported at the end rather than 100, which ProgressChanged would turn into
                // 0.
                m_oBackgroundWorker.ReportProgress(99, sProgressStatText);
            }
            catch (Exception oException)
            {
                // Errors are shown here and then rethrown, so DoWork's catch sees failures from
                // this method.
                CErrorLog.GetInstance().ShowMessage(oException);
                throw;
            }
        }
               
        /// <summary>
        /// To import the history data to be exported to CSV file
        /// </summary>
        /// <param name="sExportFileName">Export CSV File Name</param>
        private void ExportHistoryCSV(string sExportFileName)
        {
            string sProgressStatText = "";
            try
            {
                if (m_sFilterString != "")
                {
                    m_sFilterString = "Where " + m_sFilterString;
                }
                // ConditionType.CSVExport is passed here instead of NoCondition, so the table
                // fetched can differ from the XML path; only the first six columns are written.
                System.Data.DataRow[] dRows = CDatabaseManager.GetInstance().GetDataTable(RAMV.DataBaseManager.TableType.DB_HISTORY, ConditionType.CSVExport, m_sFilterString).Select("");

                if (dRows.Length == 0)
                {
                    CMessageBox.Show(m_oResourceManager.GetResourceString("R5M_HIST_EXPORT_3", "No data to export"), m_oResourceManager.GetResourceString("R5M_HIST_EXPORT_4", "History Export"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // FileMode.Create replaces any existing file of that name.
                FileStream fsExportHistoryFile = new FileStream(sExportFileName, FileMode.Create, FileAccess.Write);
                StreamWriter swExportHistoryFile = new StreamWriter(fsExportHistoryFile);

                string sCSVLine = "";
                // Header cells are the same six resource names as the XML tags, but used as
                // written, without underscore substitution, each wrapped in double quotes.
                sCSVLine = sCSVLine + "\"" + m_oResourceManager.GetResourceString("R5M_HISTORY_LIST_FIELD_NAME_1", "") + "\",";
                sCSVLine = sCSVLine + "\"" + m_oResourceManager.GetResourceString("R5M_HISTORY_LIST_FIELD_NAME_2", "") + "\",";
                sCSVLine = sCSVLine + "\"" + m_oResourceManager.GetResourceString("R5M_HISTORY_LIST_FIELD_NAME_3", "") + "\",";
                sCSVLine = sCSVLine + "\"" + m_oResourceManager.GetResourceString("R5M_HISTORY_LIST_FIELD_NAME_4", "") + "\",";
                sCSVLine = sCSVLine + "\"" + m_oResourceManager.GetResourceString("R5M_HISTORY_LIST_FIELD_NAME_5", "") + "\",";
                sCSVLine = sCSVLine + "\"" + m_oResourceManager.GetResourceString("R5M_HISTORY_LIST_FIELD_NAME_6", "") + "\"";

                sCSVLine = sCSVLine.TrimEnd(new char[] { ',' });
                swExportHistoryFile.WriteLine(sCSVLine);

                string sHistValue = "";
                int iColCount = 0, iNoOfLines = 0;

                foreach (DataRow row in dRows)
                {
                    sCSVLine = "";
                    for (iColCount = 0; iColCount < HISTORY_DISPLAY_FIELD_COUNT; iColCount++)
                    {
                        // Each cell is quoted and comma-joined; column 1 gets the same date
                        // formatting rules as in the XML export.
                        sHistValue = row[iColCount].ToString();

                        if (iColCount == 1 && row[iColCount] != DBNull.Value)
                        {
                            int panelType = 0;
                            if (row["PanelType"] != DBNull.Value)
                            {
                                panelType = short.Parse(row["PanelType"].ToString());
                            }
                            if (((DateTime)row[iColCount]).Year == 1899 || ((DateTime)row[iColCount]).Year == 99)
                            {
                                sHistValue = DateTime.Parse(sHistValue).ToString(CUtility.GetTimeFormatWithoutSec());
                            }
                            else if (panelType == 1 || panelType == 2 || panelType == 3 || panelType == 4 || panelType == 5 || panelType == 6 ||
                                     panelType == 37 || panelType == 38 || panelType == 39 || panelType == 49 || panelType == 63 || panelType == 50 ||
                                     panelType == 64 || panelType == 51 || panelType == 65 || panelType == 17 || panelType == 18)
                            {
                                sHistValue = DateTime.Parse(sHistValue).ToString(CUtility.GetDateTimeFormatWithoutYearAndSec());
                            }
                            else
                            {
                                sHistValue = DateTime.Parse(sHistValue).ToString(CUtility.GetDateTimeFormatWithoutSec());
                            }

                        }
                        sCSVLine = sCSVLine + "\"" + sHistValue + "\",";
                    }
                    // Removes the comma left after the last quoted cell.
                    sCSVLine = sCSVLine.TrimEnd(new char[] { ',' });
                    swExportHistoryFile.WriteLine(sCSVLine);
                    iNoOfLines++;

                    sProgressStatText = "Exporting History event(s) " + iNoOfLines.ToString() + " of " + dRows.Length.ToString();
                    // Count starts at 1 here; for 3 rows this reports 33, 66 and 100.
                    ProgressValue = (iNoOfLines * 100 / dRows.Length);
                    m_oBackgroundWorker.ReportProgress(ProgressValue, sProgressStatText);

                }

                // Writer is closed before the stream so buffered text is flushed to the file.
                swExportHistoryFile.Close();
                fsExportHistoryFile.Close();

                sProgressStatText = "Exporting is Completed";
                // Reported as 99, matching the XML path's final report.
                m_oBackgroundWorker.ReportProgress(99, sProgressStatText);
            }

            catch (Exception oException)
            {
                CErrorLog.GetInstance().ShowMessage(oException);
                throw;
            }
        }
        
        /// <summary>
        /// To export the history data in the Background Worker Thread
        /// </summary>
        /// <param name="sender">Object that Raises the Event</param>
        /// <param name="e">Event Argument</param>
        private void m_oBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the file name passed to RunWorkerAsync in ExportData.
            string sExportHistoryFileName = e.Argument as string;
            try
            {
                // OK is set up front so a normal return, including an early return from an
                // exporter, reaches RunWorkerCompleted as success.
                e.Result = DialogResult.OK;
                // String.EndsWith here is case-sensitive, so a name ending in lowercase "xml"
                // takes the CSV path.
                if (sExportHistoryFileName.EndsWith("XML"))
                {
                    ExportHistoryXML(sExportHistoryFileName);
                    ToExportXml = true;
                }
                else
                {
                    ExportHistoryCSV(sExportHistoryFileName);
                    ToExportXml = false;
                }

            }

            catch (Exception Ex)
            {
                // Result is marked Cancel, then the wrapped exception is raised; the worker hands
                // it to RunWorkerCompleted through e.Error.
                e.Result = DialogResult.Cancel;
                throw new RAMVGeneralException(m_oResourceManager.GetResourceString("R5M_HIST_EXPORT_2", "Cannot Export the History data into XML file"), Ex);
            }
        }

        /// <summary>
        /// To show the completion message after data export is completed
        /// </summary>
        /// <param name="sender">Object that Raises the Event</param>
        /// <param name="e">Event Argument</param>
        private void m_oBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Error is tested first; the && short-circuit avoids reading e.Result when the
            // worker failed, since reading it then would throw.
            if (e.Error == null && e.Result.ToString() != "Cancel")
            {
                CMessageBox.Show(m_oResourceManager.GetResourceString("R5M_HIST_EXPORT_1", "History Export Complete"), m_oResourceManager.GetResourceString("R5M_HIST_EXPORT_4", "History Export"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // The dialog is closed and released whether the export succeeded or failed, and
            // EnableControls runs in both cases.
            oProgress.Close();
            oProgress = null;
            EnableControls();
        }
       
        /// <summary>
        /// To show the status of data export being executed in Background Worker Thread
        /// </summary>
        /// <param name="sender">Object that Raises the Event</param>
        /// <param name="e">Event Argument</param>
        private void m_oBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)        
        {
            // Show is called on every report; the title and caption are chosen from ToExportXml at
            // the time of each report.
            oProgress.Show();
            if (ToExportXml)
            {
                oProgress.Text = m_oResourceManager.GetResourceString("R5M_HIST_EXPORT_5", "History Export to XML");
                oProgress.ProgressText = m_oResourceManager.GetResourceString("R5M_HIST_EXPORT_6", "Exporting to XML...");
            }
            else
            {
                // The CSV labels reuse the XML resources with "XML" replaced, so a translation
                // without that literal keeps its text unchanged.
                oProgress.Text = (m_oResourceManager.GetResourceString("R5M_HIST_EXPORT_5", "History Export to XML")).Replace("XML", "CSV");
                oProgress.ProgressText = (m_oResourceManager.GetResourceString("R5M_HIST_EXPORT_6", "Exporting to XML...")).Replace("XML", "CSV");
            }
            oProgress.ProgressStatusText = e.UserState.ToString();
            // Values up to 100 are taken modulo 100, so 99 stays 99 while 100 becomes 0; the reset
            // to 0 applies only above 100 when the previous value exceeded 98.
            if (e.ProgressPercentage > 100 && prog_Val > 98) prog_Val = 0; else prog_Val = e.ProgressPercentage % 100;
            oProgress.ProgressValue = prog_Val;
        }
        #endregion


    }
}
