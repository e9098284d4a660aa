/*
 * Writes panel records, and in backup mode several more database tables, into one indented UTF-16
 * XML file under a root RPS element. ExportData opens the writer and the progress dialog, then
 * calls ExportPanelData, which hands each selected panel row to StartPanelExport. StartPanelExport
 * writes that panel's view data, hex-encoded PIF contents, notes, account rows, UOM settings and,
 * for cellular-capable panel types, cellular settings. Every section writes through the one shared
 * XmlTextWriter field, so elements must open and close in strict nesting order across method
 * calls. Field values are matched to enum name lists by column position; most panel values pass
 * through CCrypt, while the backup tables are written in clear text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Data;

using BRATEZA.DataBaseManager;
using BRATEZA.ExceptionHandler;
using BRATEZA.GlobalSettings;
using BRATEZA.BRATEZAControls;
using BRATEZA.ConfigurationSettings;
using BRATEZA.DataStorage;
using BRATEZA.UTIL;
using BRATEZA.Encryption;
using  BRATEZA.DatFileIntegration;

namespace BRATEZA.Archive
{
    /// <summary>
    /// Concrete CExport that produces the XML format. BackUp, ExportAll, m_oPanelList, LoggedUser
    /// and m_oResourceManager are not declared in this class and are read from the inherited
    /// CExport members.
    /// </summary>
    public class CExportXML : CExport
    {
        /// <summary>
        /// Holds the hex text of the current panel's PIF file. GetPifData refills it and
        /// ExportPIFData reads it straight afterwards, so the two calls must stay paired for each
        /// panel.
        /// </summary>
        StringBuilder m_sPIFData = new StringBuilder();
        
        /// <summary>
        /// Each separator is quoted so that it is written literally. Without the quotes, .NET would
        /// replace / and : with the current culture's date and time separators, and the file would
        /// depend on machine settings.
        /// </summary>
        private const string EXPORT_DATE_FORMAT_XML = "dd'/'MM'/'yyyy HH':'mm':'ss";

        CResourceManger m_oResourceManger;
        string m_sDataBaseFolder = "";

        /// <summary>
        /// This field is static, so the first instance fetches the panel-type table and every later
        /// instance in the process reuses it. StartPanelExport reads the IsCellularSupported flag
        /// from it.
        /// </summary>
        static DataTable m_oPanelType = null;

        /// <summary>
        /// A single writer is shared by every section method. It exists only between its creation
        /// in ExportData and its Close call, so the section helpers work only when called from
        /// within ExportData.
        /// </summary>
        XmlTextWriter m_MyXmlWriter;
        /// <summary>
        /// A new dialog is created for each ExportData call. Each table section resets its value to
        /// 0 and sets its maximum to that section's row count.
        /// </summary>
        CProgress m_oProgress;
        /// <summary>
        /// The panel, panel-notes and panel-account tables are loaded together in ExportPanelData
        /// and then filtered for each panel in StartPanelExport.
        /// </summary>
        DataTable m_oDataTable;
        DataTable m_oPanelNotes;
        DataTable m_oPnlActs;
        /// <summary>
        /// These counters are incremented once per exported panel row, according to its Category
        /// column. They are reported in the activity log message at the end of ExportPanelData.
        /// </summary>
        int m_nPanelExpCount;
        int m_nTemplateExpCount;
        /// <summary>
        /// One CCrypt instance encrypts every encrypted field value written by this instance.
        /// </summary>
        CCrypt m_oEncrypt;

        /*
         * private Data member which identifies that the particular panel note is inserted to xml or not
         * first time 
         * */
        bool m_bFirstPanelNote = true;



        /// <summary>
        /// Captures the resource manager, the temp DAT folder and a fresh CCrypt. It loads the
        /// shared panel-type table only if no earlier instance has already done so.
        /// </summary>
        public CExportXML()
        {
            m_oResourceManger = CResourceManger.GetInstance();
            m_sDataBaseFolder = CGlobalSettings.GetTempDATFolder();
            m_oEncrypt = new CCrypt();
            // The null check means the database read happens once per process. If GetDataTable
            // itself returns null, the next construction tries the read again.
            if (m_oPanelType == null)
            {
                m_oPanelType = new DataTable();
                m_oPanelType = CDatabaseManager.GetInstance().GetDataTable(TableType.PANEL_TYPE);
            }
        }

        /// <summary>
        /// ExportData function for XML
        /// </summary>
        public override void ExportData(string sExportFileName)
        {
            // The dialog is shown only after the writer and root element exist. If the file cannot
            // be opened, the exception reaches the catch before any dialog has appeared.
            m_oProgress = new CProgress();
            
            // Backup and plain export differ only in the dialog texts, the extra sections written
            // after panel data, and the final message and error text.
            if (BackUp)
            {
                m_oProgress.Text = m_oResourceManager.GetResourceString("R5M_BACKUP_XML_1", "Backup XML");
                m_oProgress.ProgressText = m_oResourceManager.GetResourceString("R5M_BACKUP_XML_2", "Backing up to XML...") + " " + sExportFileName + "...";
            }
            else
            {
                m_oProgress.Text = m_oResourceManager.GetResourceString("R5M_EXPORT_XML_1", "Export XML");
                m_oProgress.ProgressText = m_oResourceManager.GetResourceString("R5M_EXPORT_XML_2", "Exporting to XML...") + " " + sExportFileName + "...";
            }

            try
            {
                // With Encoding.Unicode the file is written as UTF-16, created or overwritten at
                // the given path. The calls below fix the file layout: RPS, then ExportVersion,
                // then Panels, then the backup sections.
                m_MyXmlWriter = new XmlTextWriter(sExportFileName, Encoding.Unicode);
                /*Start XML document*/
                m_MyXmlWriter.WriteStartDocument();
               
                /*Set XML document a structured format*/
                m_MyXmlWriter.Formatting = Formatting.Indented;
                /*Mark root node*/
                m_MyXmlWriter.WriteStartElement("RPS");
                // ExportVersion is written first inside RPS, ahead of every data section, using
                // the EXPORTVERSION folder setting.
                m_MyXmlWriter.WriteElementString("ExportVersion", CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.EXPORTVERSION));

                m_oProgress.Show();
                m_oProgress.Refresh();

                // Panel data is written in both modes. The backup-only sections below follow in a
                // fixed order, and each appends its own top-level element under RPS.
                ExportEnterpriseData();
                
                // The operator, activity, security and encryption sections rethrow their errors to
                // the catch below. The data-lock, history and time-window sections only display an
                // error, and the backup then carries on.
                if (BackUp)
                {
                    ExportOperatorData();
                    ExportDataLockData();
                    ExportActivityData();
                    ExportHistoryData();
                    ExportTimeWindowsData();
                    ExportSecurityData();
                    ExportEncryptionData();
                }

                /*marks the end tag*/
                m_MyXmlWriter.WriteEndElement();
                // The explicit WriteEndElement above has already closed RPS. WriteEndDocument
                // would also close any element that was still open.
                m_MyXmlWriter.WriteEndDocument();
                /*Write XML to file and close Writer*/
                m_MyXmlWriter.Flush();
                // Close releases the file before the completion message appears, so the file is
                // complete on disk while the box is shown.
                m_MyXmlWriter.Close();
                
                m_oProgress.Close();
                // Setting the field to null stops the catch below from closing the dialog a second
                // time if showing the completion message throws.
                m_oProgress = null;

                if (BackUp)
                {
                    CMessageBox.Show(m_oResourceManager.GetResourceString("R5M_CRUX_30", "Backup Complete"),
                        m_oResourceManager.GetResourceString("R5M_CRUX_29", "Backup"),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                else
                {
                    CMessageBox.Show(m_oResourceManager.GetResourceString("R5M_CRUX_28", "Export Complete"),
                        m_oResourceManager.GetResourceString("R5M_CRUX_26", "Export"),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception oException)
            {
                // The field is null only after the success path has already closed and cleared the
                // dialog.
                if (m_oProgress != null)
                {
                    m_oProgress.Close();
                }
                if (BackUp)
                {
                    // Every failure is wrapped in one exception type. The original cause stays
                    // available as the inner exception.
                    throw new BRATEZAGeneralException(m_oResourceManager.GetResourceString("R5M_EXPORT_XML_7", "Cannot Backup the data into XML file"), oException);
                }
                else
                {
                    throw new BRATEZAGeneralException(m_oResourceManager.GetResourceString("R5M_EXPORT_XML_6", "Cannot Export the data into XML file"), oException);
                }
            }
        }

        /// <summary>
        /// Fills m_sPIFData with the uppercase hex text of a panel's PIF content. DatFileOperations
        /// writes a temporary DAT file for the GUID; this method reads the file whole, encodes each
        /// byte as two characters and deletes the file.
        /// </summary>
        private void GetPifData(string sPifFile, string sGUID)
        {                        
            DatFileOperations oDatOp = new DatFileOperations();
            
            // CreateTempDat returns the path of the temp file it produced for this GUID. If no
            // file exists at that path, the builder is left empty and ExportPIFData later writes a
            // size of 0.
            string sTempDatFile = oDatOp.CreateTempDat(sGUID, "temp_export.dat");

            m_sPIFData.Remove(0, m_sPIFData.Length);
            if (File.Exists(sTempDatFile))
            {
                /*Read the file with the NET framework provided BinaryReader*/
                BinaryReader br = new BinaryReader(File.Open(sTempDatFile, FileMode.Open));

                // The whole file is read in one call. The length is cast to int, so the file must
                // fit within int range.
                int bytesRead = (int)br.BaseStream.Length;
                byte[] byData = new byte[bytesRead];
                br.Read(byData, 0, bytesRead);
                br.Close();

                int b1;
                int b2;
                // There are two hex characters per byte plus one slot for a terminating NUL. For
                // example, a 10-byte file needs 21 characters.
                char[] convertedChar = new char[(bytesRead * 2) + 1];
                int i = 0;
                int j = 0;

                /*Traverse for the legth of the buffer the content of buffer & done masking to 
                 * compare with 0 and 9 for decimal, A and F for hexadecimal of the masked value.*/
                for (; i < bytesRead; ++i)
                {
                    // Splits the byte into its high and low nibbles, each in the range 0 to 15.
                    b1 = (byData[i] >> 4) & 0x0F;    /*0 - F*/
                    b2 = byData[i] & 0x0F;

                    // Adding 0x30 maps 0-9 onto '0'-'9'. Values 10-15 land on 0x3A-0x3F, and the
                    // extra 0x07 below moves them to 'A'-'F'. For example, byte 0x3C gives nibbles
                    // 3 and 12, which become 0x33 '3' and 0x3C+0x07=0x43 'C', so the output is
                    // "3C".
                    b1 += 0x30;  /* '0' */
                    b2 += 0x30;  /* '0' */

                    if (b1 > 0x39)
                        b1 += 0x07; /* skip punctuation */

                    if (b2 > 0x39)
                        b2 += 0x07; /* skip punctuation */

                    convertedChar[j++] = (char)b1;
                    convertedChar[j++] = (char)b2;
                }

                // The NUL sits after the last hex pair, so the array is one character longer than
                // the hex text itself.
                convertedChar[j] = '\0';

                // The builder is a field shared across panels, so it has to be cleared before it
                // is filled. If no temp file was created, the builder stays empty.
                m_sPIFData.Remove(0, m_sPIFData.Length);
                // Append(char[]) copies the whole array, NUL included, so for an n-byte file the
                // builder length becomes 2n+1.
                m_sPIFData.Append(convertedChar);

                // The temporary file is removed once its contents are held in memory.
                File.Delete(sTempDatFile);
            }
        }

        #region ENTERPRISE UPDATE EXPORT

        /// <summary>
        /// Both export and backup start here, and this section writes only panel data.
        /// </summary>
        private void ExportEnterpriseData()
        {
            ExportPanelData();
        }
            
        #endregion ENTERPRISE UPDATE EXPORT

        #region ENTERPRISE BACKUP

        /// <summary>
        /// Writes a Users/User skeleton with one empty element for each User enum name.
        /// </summary>
        private void ExportUserData(int nNodeCount)
        {
            m_MyXmlWriter.WriteStartElement("Users");
            {
                m_MyXmlWriter.WriteStartElement("User");
                {
                    string[] sUserNodes = System.Enum.GetNames(typeof(User));
                    FillXMLData(sUserNodes, sUserNodes.Length);
                }
                m_MyXmlWriter.WriteEndElement();
            }
            m_MyXmlWriter.WriteEndElement();
            m_MyXmlWriter.Flush();
        }

        /// <summary>
        /// Writes a Holidays/Holiday skeleton with empty elements for only the first nNodeCount
        /// Holiday names. nNodeCount must not exceed the number of names.
        /// </summary>
        private void ExportHolidayData(int nNodeCount)
        {
            m_MyXmlWriter.WriteStartElement("Holidays");
            {
                m_MyXmlWriter.WriteStartElement("Holiday");
                {
                    string[]sHolidayNodes = System.Enum.GetNames(typeof(Holiday));
    
                    FillXMLData(sHolidayNodes, nNodeCount);
                }
                m_MyXmlWriter.WriteEndElement();
            }
            m_MyXmlWriter.WriteEndElement();
            m_MyXmlWriter.Flush();
        }

        /// <summary>
        /// Writes a Schedules/Schedule skeleton with empty elements for the first nNodeCount
        /// Schedule names. Inside the same Schedule element, it nests a Holidays block that holds
        /// only the first Holiday name.
        /// </summary>
        private void ExportScheduleData(int nNodeCount)
        {
            m_MyXmlWriter.WriteStartElement("Schedules");
            {
                m_MyXmlWriter.WriteStartElement("Schedule");
                {
                    string[] sScheduleNodes = System.Enum.GetNames(typeof(Schedule));
                    FillXMLData(sScheduleNodes, nNodeCount);
                    ExportHolidayData(1);
                }
                m_MyXmlWriter.WriteEndElement();
            }
            m_MyXmlWriter.WriteEndElement();
            m_MyXmlWriter.Flush();
        }

        /// <summary>
        /// Writes UserGroups/UserGroup with empty elements for the first nNodeCount UserGroup
        /// names. It then nests the Users and Schedules skeletons inside that same UserGroup
        /// element, before it closes.
        /// </summary>
        private void ExportUserGroupData(int nNodeCount)
        {
            m_MyXmlWriter.WriteStartElement("UserGroups");
            {
                m_MyXmlWriter.WriteStartElement("UserGroup");
                {
                    string[] sUserGroupNodes = System.Enum.GetNames(typeof(UserGroup));
                    FillXMLData(sUserGroupNodes, nNodeCount);

                    ExportUserData(1);
                    ExportScheduleData(1);
                }
                m_MyXmlWriter.WriteEndElement();
            }
            m_MyXmlWriter.WriteEndElement();
            m_MyXmlWriter.Flush();
        }

        #endregion ENTERPRISE BACKUP

        #region PANEL

        /// <summary>
        /// Writes the Panels element. It covers either the rows whose GUID is in the selected panel
        /// list or, when ExportAll is set, every panel row, each wrapped in a Panel element filled
        /// by StartPanelExport. It then logs one activity entry with the panel count, plus the
        /// template count in backup mode.
        /// </summary>
        private void ExportPanelData()
        {
            m_oProgress.ProgressValue = 0;

            m_MyXmlWriter.WriteStartElement("Panels");

            //get panel notes table
            m_oDataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PANEL);
            // Notes and account rows are loaded once here and filtered for each panel later,
            // instead of being queried separately per panel.
            m_oPanelNotes = CDatabaseManager.GetInstance().GetDataTable(TableType.PANEL_NOTES);
            m_oPnlActs = CDatabaseManager.GetInstance().GetDataTable(TableType.PANEL_ACTS);
            
            if (ExportAll == false)
            {
                // Progress counts list entries, not matched rows, so it still reaches its maximum
                // when a GUID matches no row.
                m_oProgress.ProgressMax = m_oPanelList.Count;

                for (int i = 0; i < m_oPanelList.Count; i++)
                {
                    // The GUID is quoted as a string literal in the filter expression. A GUID with
                    // no matching row gives an empty array, and no Panel element is written for
                    // that entry.
                    DataRow[] dataPanel = m_oDataTable.Select("GUID = '" + (m_oPanelList[i]).ToString() + "'");

                    foreach (DataRow oRow in dataPanel)
                    {
                        m_MyXmlWriter.WriteStartElement("Panel");
                        {
                            StartPanelExport(oRow);
                        }
                        m_MyXmlWriter.WriteEndElement();
                    }

                    m_oProgress.ProgressValue += 1;
                }
            }
            else
            {
                m_oProgress.ProgressMax = m_oDataTable.Rows.Count;

                // The flag is set true on the first row. It stays false only when the panel table
                // is empty, which triggers the placeholder panel below.
                bool bNoDataPresent = false;
                //loop through panel datatable
                foreach (DataRow oRow in m_oDataTable.Rows)
                {
                    bNoDataPresent = true;

                    m_MyXmlWriter.WriteStartElement("Panel");
                    {
                        StartPanelExport(oRow);
                    }
                    m_MyXmlWriter.WriteEndElement();
                    m_oProgress.ProgressValue += 1;
                }

                // With no panel rows, one Panel is still written, holding encrypted empty
                // PanelData, PifData, PanelNotes and AccountInfo/Account elements.
                // UOMPanelSettings and CellularSettings are not part of this placeholder. An
                // export limited to a selected list that matches nothing writes no placeholder.
                if (bNoDataPresent == false)
                {
                    // write the xml tags for an empty panel
                    
                    m_MyXmlWriter.WriteStartElement("Panel");
                    {
                        //panel details
                        m_MyXmlWriter.WriteStartElement("PanelData");
                        string[] sPanelNodes = Enum.GetNames(typeof(PanelData));
                        FillEncryptedXMLData(sPanelNodes, sPanelNodes.Length);
                        m_MyXmlWriter.WriteEndElement();

                        //pif data
                        m_MyXmlWriter.WriteStartElement("PifData");
                        string[] sPanelAdvancedNodes = Enum.GetNames(typeof(PifData));
                        FillEncryptedXMLData(sPanelAdvancedNodes, sPanelAdvancedNodes.Length);
                        m_MyXmlWriter.WriteEndElement();

                        //notes
                        m_MyXmlWriter.WriteStartElement("PanelNotes");
                        string[] sPanelNodeNodes = Enum.GetNames(typeof(PanelNotes));
                        FillEncryptedXMLData(sPanelNodeNodes, sPanelNodeNodes.Length);
                        m_MyXmlWriter.WriteEndElement();

                        //Account information
                        m_MyXmlWriter.WriteStartElement("AccountInfo");
                        {
                            m_MyXmlWriter.WriteStartElement("Account");
                            string[] sAccountNodes = Enum.GetNames(typeof(Account));
                            FillEncryptedXMLData(sAccountNodes, sAccountNodes.Length);
                            m_MyXmlWriter.WriteEndElement();
                        }
                        m_MyXmlWriter.WriteEndElement();

                    }
                    m_MyXmlWriter.WriteEndElement();
                    
                }
            }

            if (BackUp == false)
            {
                // Only panels with Category U are counted here. Other categories are counted as
                // templates, and that count appears only in the backup message.
                string sMessage = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_8", "No. of panels exported: ") + " " + m_nPanelExpCount.ToString();
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.R5M_XML_EXPORT_COMPLETED, LoggedUser, sMessage);
            }
            else
            {
                string sMessage = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_9", "No. of panels backed up: ") + " " + m_nPanelExpCount.ToString() + " "+m_oResourceManger.GetResourceString("R5M_EXPORT_XML_10", "and  No.of templates restored: ") +" "+ m_nTemplateExpCount.ToString();
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.R5M_XML_BACKUP_COMPLETED, LoggedUser, sMessage);
            }

            // Panels is closed only after the activity entry has been written.
            m_MyXmlWriter.WriteEndElement();
        }

        

        /// <summary>
        /// Writes one clear-text element per name, taking its value from the column at the same
        /// index. The enum order must therefore match the table's column order: extra columns are
        /// ignored, and a row with fewer columns than names throws. DateTime values use the fixed
        /// export format, and DBNull becomes an empty string through ToString.
        /// </summary>
        private void FillXMLData(string[] sNodeNames, DataRow oDataRow)
        {
            int i = 0;
            for (i = 0; i < sNodeNames.Length; i++)
            {
                string sValue = "";

                if (oDataRow[i] is DateTime)
                {
                    sValue = ((DateTime)(oDataRow[i])).ToString(EXPORT_DATE_FORMAT_XML);
                }
                 
                else
                {
                    sValue = oDataRow[i].ToString();
                }

                m_MyXmlWriter.WriteElementString(sNodeNames[i], sValue);
            }
        }

        /// <summary>
        /// Uses the same positional mapping as the clear-text overload. Every value string,
        /// including formatted dates and the empty strings from DBNull, passes through CCrypt
        /// before it is written.
        /// </summary>
        private void FillEncryptedXMLData(string[] sNodeNames, DataRow oDataRow)
        {
            int i = 0;
            for (i = 0; i < sNodeNames.Length; i++)
            {
                
                string sValue = "";

                if (oDataRow[i] is DateTime)
                {
                    sValue = ((DateTime)(oDataRow[i])).ToString(EXPORT_DATE_FORMAT_XML);
                }
                
                else
                {
                    sValue = oDataRow[i].ToString();
                }

                m_MyXmlWriter.WriteElementString(sNodeNames[i], m_oEncrypt.EncryptString(sValue));
            }
        }

        /// <summary>
        /// Writes empty clear-text elements for the first nNodeCount names; skeletons and
        /// empty-table placeholders use it. An nNodeCount larger than the array length throws.
        /// </summary>
        private void FillXMLData(string[] sNodeNames, int nNodeCount)
        {
            for (int i = 0; i < nNodeCount; i++)
            {
                m_MyXmlWriter.WriteElementString(sNodeNames[i], "");
            }
        }

        /// <summary>
        /// Placeholder version that passes each empty value through the same encryption as real
        /// fields. Encrypted sections therefore look alike whether or not data existed.
        /// </summary>
        private void FillEncryptedXMLData(string[] sNodeNames, int nNodeCount)
        {
            for (int i = 0; i < nNodeCount; i++)
            {
                m_MyXmlWriter.WriteElementString(sNodeNames[i], m_oEncrypt.EncryptString(""));
            }
        }

        /*
         * Exports the Panel notes
         * @param : oPanelNote - which is a single panel note rail
         * @param : nPanelNoteCount - which defines the no.of panel notes
         * */
        private void ExportPanelNotes(DataRow oPanelNote, int nPanelNoteCount)
        {
            // Each note gets its own PanelNotes element directly under Panel, so several notes
            // produce sibling PanelNotes elements rather than one shared container.
            m_MyXmlWriter.WriteStartElement("PanelNotes");
            // This class only ever initialises the flag to true, so every PanelNotes element
            // receives the attribute. For example, three notes give three elements, each carrying
            // PanelNoteCount="3".
            if (m_bFirstPanelNote)
            {
                m_MyXmlWriter.WriteAttributeString("PanelNoteCount",nPanelNoteCount.ToString());
            }
            string[] sPanelNodes = System.Enum.GetNames(typeof(PanelNotes));
            FillEncryptedXMLData(sPanelNodes, oPanelNote);
            m_MyXmlWriter.WriteEndElement();
            m_MyXmlWriter.Flush();
        }

        /// <summary>
        /// Writes PifData with the byte count in clear text and the hex text encrypted. GetPifData
        /// must run first, because both values come from the shared builder.
        /// </summary>
        private void ExportPIFData(DataRow oDataRow)
        {
            GetPifData(oDataRow["PIFDataFile"].ToString(), oDataRow["GUID"].ToString());
            m_MyXmlWriter.WriteStartElement("PifData");

            // Halving the builder length gives the byte count because integer division drops the
            // trailing NUL. For example, 10 bytes give 21 characters, and 21 / 2 = 10. With no
            // temp file, the builder is empty and the size is 0.
            int pifSize = m_sPIFData.Length / 2;
            m_MyXmlWriter.WriteElementString(PifData.Length.ToString(), pifSize.ToString());
            // The encrypted string is the builder's whole contents, trailing NUL included.
            m_MyXmlWriter.WriteElementString(PifData.PifBinToHexData.ToString(), m_oEncrypt.EncryptString(m_sPIFData.ToString()));

            m_MyXmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes UOMPanelSettings from the panel's UOM record, encrypting each value. When the
        /// database reports no such record, it writes encrypted empty elements for every
        /// UOMPanelSettings name instead.
        /// </summary>
        private void ExportUOMPanelSettings(DataRow oDataRow)
        {
            try
            {
                CUOMData oUOMPanelData = (CUOMData)CDatabaseManager.GetInstance().GetRecord(DataType.PANEL_UOM, oDataRow["GUID"].ToString());
                m_MyXmlWriter.WriteStartElement("UOMPanelSettings");
                m_MyXmlWriter.WriteElementString(UOMPanelSettings.ActionMask.ToString(), m_oEncrypt.EncryptString(oUOMPanelData.ActionMask.ToString()));
                // PanelID takes the panel row's PanelType column, not a field of the UOM record.
                m_MyXmlWriter.WriteElementString(UOMPanelSettings.PanelID.ToString(), m_oEncrypt.EncryptString(oDataRow["PanelType"].ToString()));
                m_MyXmlWriter.WriteElementString(UOMPanelSettings.ZoneOffset.ToString(), m_oEncrypt.EncryptString(oUOMPanelData.UOMZoneOffset.ToString()));
                m_MyXmlWriter.WriteEndElement();
            }
            catch (NoRecordException)
            {
                // GetRecord throws before the element is opened, so the fallback starts
                // UOMPanelSettings afresh without leaving a half-written element.
                m_MyXmlWriter.WriteStartElement("UOMPanelSettings");
                string[] sUOMPanelSettings = System.Enum.GetNames(typeof(UOMPanelSettings));
                FillEncryptedXMLData(sUOMPanelSettings, sUOMPanelSettings.Length);
                m_MyXmlWriter.WriteEndElement();
                //This record doesn't exist. so no exception.
            }
            catch (Exception oExceprion)
            {
                // Any other failure propagates up to ExportData, which wraps it in the general
                // export exception.
                throw oExceprion;
            }
        }

        /// <summary>
        /// Writes PanelData from the panel row. In backup mode, every PanelData name is filled from
        /// the row and encrypted. In plain export, only the first 42 names are filled this way and
        /// the rest are written as clear-text empty elements, so both modes produce the same list
        /// of elements.
        /// </summary>
        private void ExportPanelViewData(DataRow oDataRow)
        {
            int i = 0;
            m_MyXmlWriter.WriteStartElement("PanelData");
            string[] sPanelXMLNodes = System.Enum.GetNames(typeof(PanelData));
            if (!BackUp)
            {
                // PanelData must define at least 42 names and the row must have at least 42
                // columns; otherwise the copy loop or FillEncryptedXMLData throws.
                int nPanelNodes = 42;                
                string[] sPanelViewNodes = new string[nPanelNodes];
                for (i = 0; i < nPanelNodes; i++)
                {
                    sPanelViewNodes[i] = sPanelXMLNodes[i];
                }
                FillEncryptedXMLData(sPanelViewNodes, oDataRow);

                // i carries on from 42, so this loop covers exactly the names left out of the
                // copy.
                for (; i < sPanelXMLNodes.Length; i++)
                {
                    m_MyXmlWriter.WriteElementString(sPanelXMLNodes[i], "");
                }
            }
            else
            {
                FillEncryptedXMLData(sPanelXMLNodes, oDataRow);
            }
            m_MyXmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes one Account element for an account row, with fields mapped by column position and
        /// encrypted.
        /// </summary>
        private void ExportAccountInfo(DataRow oDataRow)
        {
            m_MyXmlWriter.WriteStartElement("Account");
            string[] sAccountXMLNodes = System.Enum.GetNames(typeof(Account));
            FillEncryptedXMLData(sAccountXMLNodes, oDataRow);            
            m_MyXmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes an Area skeleton made of empty Area fields. It follows them with
        /// UserGroups/UserGroup, which holds only its first name and contains a Schedules skeleton.
        /// </summary>
        private void ExportAreaData()
        {
            m_MyXmlWriter.WriteStartElement("Area");
            string[] sAreaNodes = System.Enum.GetNames(typeof(Area));
            FillXMLData(sAreaNodes, sAreaNodes.Length);

            m_MyXmlWriter.WriteStartElement("UserGroups");
            {
                m_MyXmlWriter.WriteStartElement("UserGroup");
                {
                    string[] sUserGroupNodes = System.Enum.GetNames(typeof(UserGroup));
                    FillXMLData(sUserGroupNodes, 1);

                    ExportScheduleData(1);
                }
                m_MyXmlWriter.WriteEndElement();
            }
            m_MyXmlWriter.WriteEndElement();


            // This final end closes Area itself, after the UserGroups block has been closed above.
            m_MyXmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes the body of one Panel element in a fixed order: PanelData, PifData, PanelNotes,
        /// AccountInfo, UOMPanelSettings and, when the panel type supports it, CellularSettings. It
        /// then counts the row as a panel or a template. A null row writes nothing, leaving the
        /// caller's Panel element empty.
        /// </summary>
        private void StartPanelExport(DataRow oDataRow)
        {
            if (oDataRow != null)
            {
                ExportPanelViewData(oDataRow);
                ExportPIFData(oDataRow);
                // Notes are matched by comparing their PanelGUID column with this panel's GUID
                // column.
                DataRow[] oPanelNotesRows = m_oPanelNotes.Select("PanelGUID = '" + (oDataRow["GUID"].ToString() + "'"));
                if (oPanelNotesRows.Length != 0)
                {    //loop so that we get the count of the notes as well
                    foreach (DataRow oPanelNotesRow in oPanelNotesRows)
                    {
                        ExportPanelNotes(oPanelNotesRow, oPanelNotesRows.Length);
                    }                    
                }
                else
                {
                    // With no notes, a single PanelNotes element holds encrypted empty values for
                    // only the first three PanelNotes names and carries no PanelNoteCount
                    // attribute.
                    m_MyXmlWriter.WriteStartElement("PanelNotes");
                    int nPanelNodes = 3; //Note Freq, Date, Notes
                    string[] sPanelNodeNodes = Enum.GetNames(typeof(PanelNotes));
                    FillEncryptedXMLData(sPanelNodeNodes, nPanelNodes);
                    m_MyXmlWriter.WriteEndElement();
                }


                DataRow[] oPanelAct = m_oPnlActs.Select("PanelGUID = '" + (oDataRow["GUID"].ToString() + "'"));

                // AccountInfo wraps all of the panel's account rows. If there are none, one
                // Account element of encrypted empty fields is written, so AccountInfo is never
                // empty.
                m_MyXmlWriter.WriteStartElement("AccountInfo");
                
                foreach (DataRow oRow in oPanelAct)
                {
                    ExportAccountInfo(oRow);
                }
                if (oPanelAct.Length == 0)
                {
                    m_MyXmlWriter.WriteStartElement("Account");
                    string[] sAccountXMLNodes = System.Enum.GetNames(typeof(Account));
                    FillEncryptedXMLData(sAccountXMLNodes, sAccountXMLNodes.Length);
                    m_MyXmlWriter.WriteEndElement();
                }
                
                m_MyXmlWriter.WriteEndElement();
                // This runs after AccountInfo is closed, so UOMPanelSettings becomes a sibling of
                // AccountInfo inside Panel, not a child.
                ExportUOMPanelSettings(oDataRow);
                

                if(m_oPanelType != null)
                {
                    DataRow[] oDataRowsFilteredByPanelType;
                    // The panel type is inserted unquoted into the filter, so it is compared as a
                    // number against PanelTypeID.
                    oDataRowsFilteredByPanelType = m_oPanelType.Select("PanelTypeID = " + oDataRow["PanelTYpe"].ToString());
                    // Cellular data is written only when exactly one panel-type row matches. With
                    // zero or several matches, the element is skipped without any message.
                    if (oDataRowsFilteredByPanelType != null && oDataRowsFilteredByPanelType.Length == 1 )
                    {//if celluller colunm is true export the cell settings    
                        if (Convert.ToBoolean(oDataRowsFilteredByPanelType[0]["IsCellularSupported"]) == true)
                        {
                            ExportCellularData(oDataRow);
                        }
                    }
                }
               
                m_MyXmlWriter.Flush();

                // Only the exact value U counts as a panel; any other value, including an empty
                // one, is counted as a template.
                if (oDataRow["Category"].ToString() == "U")
                {
                    m_nPanelExpCount++;
                }
                else
                {
                    m_nTemplateExpCount++;
                }
            }
        }

        #region ENTERPRISE BACKUP

        //ENTERPRISE BACKUP
        private void ExportOperatorData()
        {
            // Writes every operator row in clear text under Operators. An empty table writes no
            // element and logs nothing.
            try
            {
                DataTable oDataTableOperator = CDatabaseManager.GetInstance().GetDataTable(TableType.OPERATORS);
                int nOperatorCount = oDataTableOperator.Rows.Count;
                if (nOperatorCount == 0)
                {
                    return;
                }

                m_oProgress.ProgressValue = 0;
                m_oProgress.ProgressMax = nOperatorCount;


                m_MyXmlWriter.WriteStartElement("Operators");
                foreach (DataRow oDataRow in oDataTableOperator.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("OperatorData");
                    {
                        string[] sOperatorNodes = Enum.GetNames(typeof(OperatorData));
                        FillXMLData(sOperatorNodes, oDataRow);
                    }
                    m_MyXmlWriter.WriteEndElement();

                    m_oProgress.ProgressValue += 1;
                }
                m_MyXmlWriter.WriteEndElement();// for operators ends
                m_MyXmlWriter.Flush();
                // For example, with 5 operator rows all 5 are written, but the logged count is 4.
                int nOperatorcnt = nOperatorCount - 1; //initial operator exists where performing backup
                string sMessages = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_11", "No. of operators backed up: ") + " " + nOperatorcnt.ToString();
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.R5M_XML_BACKUP_COMPLETED, LoggedUser, sMessages);
            }
            catch(Exception oException)
            {
                // Errors in this section are shown to the user and then rethrown, so ExportData
                // reports the backup as failed.
                System.Windows.Forms.MessageBox.Show(oException.Message);
                throw;
            }
        }

        //ENTERPRISE BACKUP
        private void ExportDataLockData()
        {
            try
            {
                // Writes every data-lock row in clear text under DataLock. An empty table writes
                // no element and logs nothing.
                DataTable oDataTableLock = CDatabaseManager.GetInstance().GetDataTable(TableType.DATALOCK);
                int nLockCount = oDataTableLock.Rows.Count;
                if (nLockCount == 0)
                {
                    return;
                }

                m_oProgress.ProgressValue = 0;
                m_oProgress.ProgressMax = nLockCount;


                m_MyXmlWriter.WriteStartElement("DataLock");
                foreach (DataRow oDataRow in oDataTableLock.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("DataLockData");
                    {
                        string[] sDataLockNodes = Enum.GetNames(typeof(DataLockData));
                        FillXMLData(sDataLockNodes, oDataRow);
                    }
                    m_MyXmlWriter.WriteEndElement();

                    m_oProgress.ProgressValue += 1;
                }
                m_MyXmlWriter.WriteEndElement();// for datalock ends
                m_MyXmlWriter.Flush();
                string sMessages = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_12", "No. of DataLock records backed up: ") + " " + nLockCount.ToString();
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.R5M_XML_BACKUP_COMPLETED, LoggedUser, sMessages);
            }

            catch (Exception oException)
            {
                // The error is shown but not rethrown, so ExportData continues with the activity
                // section and can still report the backup as complete.
                System.Windows.Forms.MessageBox.Show(oException.Message);
            }
        }

        //ENTERPRISE BACKUP
        private void ExportActivityData()
        {
            try
            {
                // Unlike operators and data locks, an empty activity table still produces
                // Activities with one ActivityData of empty elements, and a count of 0 is logged.
                DataTable oDataTableActivity = CDatabaseManager.GetInstance().GetDataTable(TableType.ACTIVITY);
                int intActivityCount = oDataTableActivity.Rows.Count;
                if (intActivityCount == 0)
                {
                    m_MyXmlWriter.WriteStartElement("Activities");
                    {
                        m_MyXmlWriter.WriteStartElement("ActivityData");
                        {
                            string[] sActivityNodes = Enum.GetNames(typeof(ActivityData));
                            FillXMLData(sActivityNodes, sActivityNodes.Length);
                        }
                        m_MyXmlWriter.WriteEndElement();
                    }
                    m_MyXmlWriter.WriteEndElement();// for activity ends
                    string sMessages1 = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_14", "No. of Activities backed up: ") + " " + intActivityCount.ToString();
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.R5M_XML_BACKUP_COMPLETED, LoggedUser, sMessages1);
                    return;
                }

                m_oProgress.ProgressValue = 0;
                m_oProgress.ProgressMax = intActivityCount;


                m_MyXmlWriter.WriteStartElement("Activities");
                foreach (DataRow oDataRow in oDataTableActivity.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("ActivityData");
                    {
                        string[] sActivityNodes = Enum.GetNames(typeof(ActivityData));
                        FillXMLData(sActivityNodes, oDataRow);
                    }
                    m_MyXmlWriter.WriteEndElement();

                    m_oProgress.ProgressValue += 1;
                }
                m_MyXmlWriter.WriteEndElement();// for activity ends
                m_MyXmlWriter.Flush();
                string sMessages = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_14", "No. of Activities backed up: ") + " " + intActivityCount.ToString();
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.R5M_XML_BACKUP_COMPLETED, LoggedUser, sMessages);
            }

            catch (Exception oException)
            {
                System.Windows.Forms.MessageBox.Show(oException.Message);
                throw;
            }
        }
        
        //ENTERPRISE BACKUP
        private void ExportHistoryData()
        {
            try
            {
                // Follows the same pattern as activities: an empty table writes one
                // History/HistoryData of empty elements and logs a count of 0.
                DataTable oDataTableHistory = CDatabaseManager.GetInstance().GetDataTable(TableType.HISTORY);
                int intHistoryCount = oDataTableHistory.Rows.Count;
                if (intHistoryCount == 0)
                {
                    m_MyXmlWriter.WriteStartElement("History");
                    {
                        m_MyXmlWriter.WriteStartElement("HistoryData");
                        {
                            string[] sHistoryNodes = Enum.GetNames(typeof(HistoryData));
                            FillXMLData(sHistoryNodes, sHistoryNodes.Length);
                        }
                        m_MyXmlWriter.WriteEndElement();
                    }
                    m_MyXmlWriter.WriteEndElement();// for history ends 
                    string sMessages1 = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_13", "No. of History records  backed up: ") + " " + intHistoryCount.ToString();
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.R5M_XML_BACKUP_COMPLETED, LoggedUser, sMessages1);
                    return;
                }

                m_oProgress.ProgressValue = 0;
                m_oProgress.ProgressMax = intHistoryCount;


                m_MyXmlWriter.WriteStartElement("History");
                foreach (DataRow oDataRow in oDataTableHistory.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("HistoryData");
                    {
                        string[] sHistoryNodes = Enum.GetNames(typeof(HistoryData));
                        FillXMLData(sHistoryNodes, oDataRow);
                    }
                    m_MyXmlWriter.WriteEndElement();

                    m_oProgress.ProgressValue += 1;
                }
                m_MyXmlWriter.WriteEndElement();// for history ends
                m_MyXmlWriter.Flush();
                string sMessages = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_13", "No. of History records  backed up: ") + " " + intHistoryCount.ToString();
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.R5M_XML_BACKUP_COMPLETED, LoggedUser, sMessages);
            }

            catch (Exception oException)
            {
                // The error is displayed and swallowed, so the backup continues with the
                // time-window section.
                System.Windows.Forms.MessageBox.Show(oException.Message);
            }
        }

        //ENTERPRISE BACKUP
        private void ExportTimeWindowsData()
        {
            try
            {
                // An empty table writes one TimeWindows/TimeWindowData placeholder of empty
                // elements and still logs a count of 0.
                DataTable oDataTableTimeWindow = CDatabaseManager.GetInstance().GetDataTable(TableType.TIMEWINDOW);
                int intTimeWindowCount = oDataTableTimeWindow.Rows.Count;
                if (intTimeWindowCount == 0)
                {
                    m_MyXmlWriter.WriteStartElement("TimeWindows");
                    {
                        m_MyXmlWriter.WriteStartElement("TimeWindowData");
                        {
                            string[] sTimeWindowNodes = Enum.GetNames(typeof(TimeWindowData));
                            FillXMLData(sTimeWindowNodes, sTimeWindowNodes.Length);
                        }
                        m_MyXmlWriter.WriteEndElement();// for time window data

                    }
                    m_MyXmlWriter.WriteEndElement();// for time window ends
                    string sMessages1 = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_15", "No. of Time Window records  backed up: ") + " " + intTimeWindowCount.ToString();
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.R5M_XML_BACKUP_COMPLETED, LoggedUser, sMessages1);
                    return;
                }

                m_oProgress.ProgressValue = 0;
                m_oProgress.ProgressMax = intTimeWindowCount;


                m_MyXmlWriter.WriteStartElement("TimeWindows");
                foreach (DataRow oDataRow in oDataTableTimeWindow.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("TimeWindowData");
                    {
                        string[] sTimeWindowNodes = Enum.GetNames(typeof(TimeWindowData));
                        FillXMLData(sTimeWindowNodes, oDataRow);
                    }
                    m_MyXmlWriter.WriteEndElement();

                    m_oProgress.ProgressValue += 1;
                }
                m_MyXmlWriter.WriteEndElement();// for time window ends
                m_MyXmlWriter.Flush();
                string sMessages = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_15", "No. of Time Window records  backed up: ") + " " + intTimeWindowCount.ToString();
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.R5M_XML_BACKUP_COMPLETED, LoggedUser, sMessages);
            }

            catch (Exception oException)
            {
                // The error is displayed and swallowed, so the backup moves on to the security
                // section.
                System.Windows.Forms.MessageBox.Show(oException.Message);
            }
        }

        //ENTERPRISE BACKUP
        private void ExportSecurityData()
        {
            try
            {
                // Security rows are written in clear text, and an empty table gets no placeholder.
                // Errors are displayed and then rethrown.
                DataTable oDataTableSecurity = CDatabaseManager.GetInstance().GetDataTable(TableType.SECURITY);
                int nSecurityCount = oDataTableSecurity.Rows.Count;
                if (nSecurityCount == 0)
                {
                    return;
                }

                m_oProgress.ProgressValue = 0;
                m_oProgress.ProgressMax = nSecurityCount;

                m_MyXmlWriter.WriteStartElement("Security");
                foreach (DataRow oDataRow in oDataTableSecurity.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("SecurityData");
                    {
                        string[] sSecurityNodes = Enum.GetNames(typeof(SecurityData));
                        FillXMLData(sSecurityNodes, oDataRow);
                    }
                    m_MyXmlWriter.WriteEndElement();

                    m_oProgress.ProgressValue += 1;
                }
                m_MyXmlWriter.WriteEndElement();// for Security ends
                m_MyXmlWriter.Flush(); //For Security
                string sMessages = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_24", "No. of Security records backed up: ") + " " + nSecurityCount.ToString();
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.R5M_XML_BACKUP_COMPLETED, LoggedUser, sMessages);
            }
            catch (Exception oExceprion)
            {
                System.Windows.Forms.MessageBox.Show(oExceprion.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes CellularSettings for one panel, encrypting each field. Any DBNull column is
        /// replaced by a fixed default before encryption, so every element is present and has a
        /// value.
        /// </summary>
        private void ExportCellularData(DataRow oDataRow)
        {
            try
            {
                DataRow oCellularRow ;                 
                // The result of GetRecord is cast straight to DataRow. A missing record surfaces
                // as NoRecordException and is handled in the first catch below.
                oCellularRow = (DataRow)CDatabaseManager.GetInstance().GetRecord(DataType.PANEL_CELLULAR, oDataRow["GUID"].ToString());

                m_MyXmlWriter.WriteStartElement("CellularSettings");
                                
                if (oCellularRow["MEID"] != DBNull.Value)
                    m_MyXmlWriter.WriteElementString(CellularData.MEID.ToString(), m_oEncrypt.EncryptString(oCellularRow["MEID"].ToString()));
                else
                    m_MyXmlWriter.WriteElementString(CellularData.MEID.ToString(), m_oEncrypt.EncryptString(string.Empty));

                if (oCellularRow["PhoneNumber"] != DBNull.Value)
                    m_MyXmlWriter.WriteElementString(CellularData.CellNumber.ToString(), m_oEncrypt.EncryptString(oCellularRow["PhoneNumber"].ToString()));
                else
                    m_MyXmlWriter.WriteElementString(CellularData.CellNumber.ToString(), m_oEncrypt.EncryptString(string.Empty));

                if (oCellularRow["IPAddress"] != DBNull.Value)
                    m_MyXmlWriter.WriteElementString(CellularData.IPAddress.ToString(), m_oEncrypt.EncryptString(oCellularRow["IPAddress"].ToString()));
                else
                    m_MyXmlWriter.WriteElementString(CellularData.IPAddress.ToString(), m_oEncrypt.EncryptString(string.Empty));

                // The null defaults differ by field: empty strings for MEID, phone number and IP
                // address, and the literal values shown for port, VPN flag and data-plan fields.
                if (oCellularRow["Port"] != DBNull.Value)
                    m_MyXmlWriter.WriteElementString(CellularData.Port.ToString(), m_oEncrypt.EncryptString(oCellularRow["Port"].ToString()));
                else
                    m_MyXmlWriter.WriteElementString(CellularData.Port.ToString(), m_oEncrypt.EncryptString("7700"));

                if (oCellularRow["UseVPN"] != DBNull.Value)
                    m_MyXmlWriter.WriteElementString(CellularData.UseVPN.ToString(), m_oEncrypt.EncryptString(oCellularRow["UseVPN"].ToString()));
                else
                    m_MyXmlWriter.WriteElementString(CellularData.UseVPN.ToString(), m_oEncrypt.EncryptString("false"));

                if (oCellularRow["DataPlanID"] != DBNull.Value)
                    m_MyXmlWriter.WriteElementString(CellularData.DataPlanID.ToString(), m_oEncrypt.EncryptString(oCellularRow["DataPlanID"].ToString()));
                else
                    m_MyXmlWriter.WriteElementString(CellularData.DataPlanID.ToString(), m_oEncrypt.EncryptString("0"));

                if (oCellularRow["DataPlanName"] != DBNull.Value)
                    m_MyXmlWriter.WriteElementString(CellularData.DataPlanName.ToString(), m_oEncrypt.EncryptString(oCellularRow["DataPlanName"].ToString()));
                else
                    m_MyXmlWriter.WriteElementString(CellularData.DataPlanName.ToString(), m_oEncrypt.EncryptString("None"));

                if (oCellularRow["SimpleName"] != DBNull.Value)
                    m_MyXmlWriter.WriteElementString(CellularData.SimpleName.ToString(), m_oEncrypt.EncryptString(oCellularRow["SimpleName"].ToString()));
                else
                    m_MyXmlWriter.WriteElementString(CellularData.SimpleName.ToString(), m_oEncrypt.EncryptString("No Plan"));

                if (oCellularRow["DataPlanMax"] != DBNull.Value)
                    m_MyXmlWriter.WriteElementString(CellularData.DataPlanMax.ToString(), m_oEncrypt.EncryptString(oCellularRow["DataPlanMax"].ToString()));
                else
                    m_MyXmlWriter.WriteElementString(CellularData.DataPlanMax.ToString(), m_oEncrypt.EncryptString("0"));

                if (oCellularRow["SMSMax"] != DBNull.Value)
                    m_MyXmlWriter.WriteElementString(CellularData.SMSMax.ToString(), m_oEncrypt.EncryptString(oCellularRow["SMSMax"].ToString()));
                else
                    m_MyXmlWriter.WriteElementString(CellularData.SMSMax.ToString(), m_oEncrypt.EncryptString("0"));

                m_MyXmlWriter.WriteEndElement();
            }
            catch (NoRecordException)
            {
                // Unlike the UOM fallback, these placeholder elements are written unencrypted,
                // with one empty element for each CellularData name.
                m_MyXmlWriter.WriteStartElement("CellularSettings");
                string[] sCellularSettings = System.Enum.GetNames(typeof(CellularData));
                FillXMLData(sCellularSettings, sCellularSettings.Length);
                m_MyXmlWriter.WriteEndElement();
                //This record doesn't exist. so no exception.
            }
            catch (Exception oExceprion)
            {
                throw oExceprion;
            }
        }

        /// <summary>
        /// Writes every encryption-table row in clear text through the positional mapping. An empty
        /// table writes no element and logs nothing.
        /// </summary>
        private void ExportEncryptionData()
        {
            try
            {
                DataTable oDataTableEncryption;
                oDataTableEncryption = CDatabaseManager.GetInstance().GetDataTable(TableType.ENCRYPTION);

                int nEncryptionKeys = oDataTableEncryption.Rows.Count;
                if (nEncryptionKeys <= 0)
                {
                    return;
                }

                m_oProgress.ProgressValue = 0;
                m_oProgress.ProgressMax = nEncryptionKeys;

                m_MyXmlWriter.WriteStartElement("Encryption");
                foreach (DataRow oDataRow in oDataTableEncryption.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("EncryptionData");
                    {
                        string[] sEncryptionNodes = Enum.GetNames(typeof(EncryptionData));
                        FillXMLData(sEncryptionNodes, oDataRow);
                    }
                    m_MyXmlWriter.WriteEndElement();

                    m_oProgress.ProgressValue += 1;
                }
                m_MyXmlWriter.WriteEndElement();
                m_MyXmlWriter.Flush();
                string sMessages = m_oResourceManger.GetResourceString("", "No. of Encryption Keys backed up: ") + " " + nEncryptionKeys.ToString();
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.R5M_XML_BACKUP_COMPLETED, LoggedUser, sMessages);
            }
            catch (Exception oException)
            {
                // Unlike some other backup sections, an error here is rethrown, so ExportData
                // reports the whole backup as failed.
                throw oException;
            }
        }

        #endregion ENTERPRISE BACKUP

        #endregion PANEL
    }
}
