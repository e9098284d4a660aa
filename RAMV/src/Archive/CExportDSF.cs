/*
 * Writes the panels whose GUIDs are in m_oPanelList to a DSF file, labelled as a backup or an
 * export according to BackUp. ExportData reads the account, notes and DSF account tables, then
 * counts the matching account rows so the document's elements can be created before any data goes
 * in. For each panel it fills the panel data, the PIF bytes from GetPifData, the notes and the
 * account rows, and then saves the document. A progress dialog advances once per panel, and the
 * result goes to a message box and, on success, to the activity log; any exception closes the
 * dialog and shows the exception text instead.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using RAMV.DataBaseManager;
using RAMV.UTIL;
using RAMV.ConfigurationSettings;
using RAMV.RAMVControls;
using RAMV.GlobalSettings;

namespace RAMV.Archive
{
	/// <summary>
	/// Fills the export from the base class's panel list and BackUp flag; the caller sets both
	/// before calling ExportData.
	/// </summary>
	public class CExportDSF:CExport
	{
	
		private CResourceManger m_oResourceManger = null;

		public CExportDSF()
		{
			m_oResourceManger = CResourceManger.GetInstance();
		}

        public override void ExportData(string sExportFileName)
        {
            // Rows whose Category is "U" count as panels and all others as templates; only the
            // backup log message reports templates.
            int panelExported = 0;
            int templateExported = 0;

            CProgress oProgressDlg = new CProgress();
            if (BackUp == true)
            {
                oProgressDlg.Text = m_oResourceManager.GetResourceString("R5M_BACKUP_DSF_1", "Backup DSF");
                oProgressDlg.ProgressText = m_oResourceManager.GetResourceString("R5M_BACKUP_DSF_2", "Backing up to DSF...");
            }
            else
            {
                oProgressDlg.Text = m_oResourceManager.GetResourceString("R5M_EXPORT_DSF_1", "Export DSF");
                oProgressDlg.ProgressText = m_oResourceManager.GetResourceString("R5M_EXPORT_DSF_2", "Exporting to DSF...");
            }
            oProgressDlg.ProgressValue = 0;
            // The maximum is the panel count because the value is raised once at the end of each
            // loop pass.
            oProgressDlg.ProgressMax = m_oPanelList.Count;
            oProgressDlg.Show();

            try
            {
                // Panel rows are found by matching their GUID column against each entry of
                // m_oPanelList.
                DataTable panelTable = null;
                if (BackUp)
                    panelTable = CDatabaseManager.GetInstance().GetDataTable(TableType.AllAccounts);
                else
                    panelTable = CDatabaseManager.GetInstance().GetDataTable(TableType.AllAccounts);
                DataTable panelNotesTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelNotes);
                DataTable panelAccountTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelAccountsDSF);

                // Joins one equality test per panel with "or" so a single Select counts the
                // account rows of every selected panel.
                string combine = " or ";
                string criteria = "";
                for (int i = 0; i < m_oPanelList.Count; i++)
                {
                    criteria = criteria + "PanelGUID = '" + m_oPanelList[i]?.ToString() + "'" + combine;
                }
                // TrimEnd strips any trailing characters from the set ' ', 'o' and 'r', not the
                // exact word. For GUIDs a and b the text "PanelGUID = 'a' or PanelGUID = 'b' or "
                // becomes "...PanelGUID = 'b'", because trimming stops at the closing quote.
                criteria = criteria.TrimEnd(combine.ToCharArray());
                int AccountCount = panelAccountTable.Select(criteria).Length;

                // The panel count and the account total are passed to CreateArrayElements before
                // any Set call, because elements can't be added after saving.
                CDSFDocument doc = new CDSFDocument();
                int count = m_oPanelList.Count;

                //Create all the elements for the data element and the panel element
                //this is because you can not add elements to the document after you save it.
                doc.CreateArrayElements(count, AccountCount);

                for (int i = 0; i < count; i++)
                {
                    // If a GUID has no matching row the array is empty, so row[0] throws and the
                    // catch below reports the failure.
                    DataRow[] row = panelTable.Select("GUID = '" + m_oPanelList[i].ToString() + "'");

                    //Check category and increment count
                    if (row[0]["Category"].ToString() == "U")
                        ++panelExported;
                    else
                        templateExported++;

                    //Create the panel data and add it to each panel element
                    doc.SetPanelData(i, row);

                    //Create the PIF data and add it to each panel element
                    doc.SetPIFData(i, GetPifData(row[0]["PIFDataFile"].ToString(), row[0]["GUID"].ToString()));

                    //Create the panel notes and it to each panel element
                    DataRow[] notes = panelNotesTable.Select("PanelGUID = '" + m_oPanelList[i].ToString() + "'");
                    doc.SetPanelNotes(i, notes);

                    //Create the panel account items and the it to each panel element
                    DataRow[] items = panelAccountTable.Select("PanelGUID = '" + m_oPanelList[i].ToString() + "'");
                    doc.SetPanelAccount(items);
                    oProgressDlg.ProgressValue += 1;

                }

                //Save the document
                doc.Save(sExportFileName);

                // Setting the reference to null stops the catch from closing the dialog a second
                // time if the message box or the activity log throws.
                oProgressDlg.Close();
                oProgressDlg = null;

                if (BackUp == true)
                {
                    CMessageBox.Show(m_oResourceManager.GetResourceString("R5M_CRUX_30", "Backup Complete"), m_oResourceManager.GetResourceString("R5M_CRUX_29", "Backup"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                CMessageBox.Show(m_oResourceManager.GetResourceString("R5M_CRUX_28", "Export Complete"), m_oResourceManager.GetResourceString("R5M_CRUX_26", "Export"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // The panel counts are placed only in the second argument to GetResourceString.
                if (BackUp == false)
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DOWNLOAD, this.LoggedUser, m_oResourceManger.GetResourceString("R5M_EXPORT_DSF_3", "No. of panels exported: " + panelExported.ToString()));
                else
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DOWNLOAD, this.LoggedUser, m_oResourceManger.GetResourceString("R5M_EXPORT_DSF_4", "No. of panels BackedUp: " + panelExported.ToString() + " and  No.of templates BackedUp: " + templateExported.ToString()));
            }
            catch (Exception e)
            {
                // The dialog is already null here when the failure came after it was closed.
                if (oProgressDlg != null)
                    oProgressDlg.Close();
                if (BackUp == true)
                {
                    // e.ToString() shows the exception type, message and stack trace.
                    CMessageBox.Show((e.ToString()), m_oResourceManager.GetResourceString("R5M_CRUX_29", "Backup"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    CMessageBox.Show((e.ToString()), m_oResourceManager.GetResourceString("R5M_CRUX_26", "Export"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

		/// <summary>
		/// Reads the account's whole PIF data, which the DAT table keeps, through a temporary file
		/// of the PIF file's name.
		/// </summary>
		byte[] GetPifData(string sPifFile, string sGUID)
		{
			// The returned path is a temporary copy of the PIF data named after the PIF file, made
			// for this panel's GUID.
			string sTempFile = new RAMV.DatFileIntegration.DatFileOperations().CreateTempDat(sGUID, sPifFile);
			BinaryReader br = new BinaryReader( File.Open(sTempFile,FileMode.Open));
			byte[] pifData;
			int count = (int)br.BaseStream.Length;
			pifData = new Byte[count + 1];	
			br.Read(pifData,0,count);
			// The reader is closed first so the file isn't still held open when it is deleted.
			br.Close();
			File.Delete(sTempFile);
			return pifData;
		}		
	}
}
