using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using RAMV.UTIL;

namespace RAMV.Archive
{
    //Instance(s) of this class are expected to be the member attribute in the 
    //event argument of the RefreshList event.
    public class RefreshListEventArgs : EventArgs
    {
        public string sPanleGUID;      
        public bool bRestore;
    }
    /// <summary>
    /// Base for backup imports. It holds the per-run totals and the account counters that
    /// Displaymessages reports and then resets.
    /// </summary>
    public abstract class CImport
    {
        #region Event declaration
        /// <summary>
        /// RefreshGrid invokes this with no null check, so outside migration a handler must be
        /// attached before it is called.
        /// </summary>
        public event CallRefresh Oncomplete;
        #endregion
        
        #region Declaration
        bool m_bSkipAll;
        bool m_bRestore;
        /// <summary>
        /// These are static, so every CImport instance of every subclass shares and updates the
        /// same three counters.
        /// </summary>
        protected static int m_iImportedAcctsCount = 0, m_iSkippedAcctsCount = 0, m_iRestrictedAcctsCount = 0;      
        protected string m_sLoggedUserName;
        protected ViperTLB._IMainInterface m_oViperLegacy;
        /// <summary>
        /// This is static, so setting ImportHistory on one instance changes it for all instances.
        /// </summary>
        private static bool m_bImportHistory = false;
        public static bool isRestoreCancelled = true;
        private bool m_bValidXMLtoImport = true;
        private string m_sFileName;
        private int m_iTotalNumberOfPanelsToImported;
        /// <summary>
        /// When false, a successful import that is not a restore ends without a summary message.
        /// </summary>
        public bool isExistingFlow = true;

        private string m_FileName;
        /// <summary>
        /// When true, RefreshGrid does not raise Oncomplete.
        /// </summary>
        public bool isMigration = false;
        private string m_GUID;        

        //Total Number of DSF Files in the backup directory
        private int m_iDSFFilesCount;

        //Total Number of operators in the backup file to be imported
        private int m_iTotalOperatorsCount;

        //Total Number of datalocks in the backup file to be imported
        private int m_iTotalDataLocksCount;

        //Total Number of activities in the backup file to be imported
        private int m_iTotalActivitiesCount;

        //Total Number of histories in the backup file to be imported
        private int m_iTotalHistoryCount;

        //Total Number of time windows in the backup file to be imported
        private int m_iTotalTimeWindowsCount;

        //Total Number of security information in the backup file to be imported
        private int m_iTotalSecurityCount;

        //Total Number of encryption information in the backup file to be imported
        private int m_iTotalEncryptionCount;

        //Total Number of VPN settings information in the backup file to be imported
        private int m_iTotalVPNSettingsCount;

        private CResourceManger m_oResourceManger;
        //OSK validity
        protected static bool hasValidOSK = false;

        //Total Number of UMMUsers in the backup file to be imported
        private int m_iTotalUMMUsersCount;

        //Total Number of UMMUserAttributes in the backup file to be imported
        private int m_iTotalUMMUserAttributesCount;

        //Total Number of UMMAreaLevelMapping in the backup file to be imported
        private int m_iTotalUMMAreaLevelMappingCount;

        //Total Number of UMMOptions in the backup file to be imported
        private int m_iTotalUMMOptionsCount;

        //Total Number of UMMChangeLog in the backup file to be imported
        private int m_iTotalUMMChangeLogCount;

        //Total Number of UserMapping in the backup file to be imported
        private int m_iTotalUserMappingCount;
        #endregion

        #region Constructor
        public CImport()
        {
        }
        #endregion

        #region Properties       
        /// <summary>
        /// Backed by m_FileName, which is separate from m_sFileName behind SFileNameToBeImported.
        /// Setting one does not change the other.
        /// </summary>
        public string gFileName
        {           
            get { return m_FileName; }
            set { m_FileName = value; }
        }

        public string gGUID
        {
            get { return m_GUID; }
            set { m_GUID = value; }
        }

        /// <summary>
        /// Flag to notify whether skip to be done for all panel restores
        /// </summary>
        public bool SkipAll 
        {
            set { m_bSkipAll = value; }
            get { return m_bSkipAll; }
        }

        /// <summary>
        /// Flag to notify whether a full restore is done
        /// </summary>
        public bool Restore 
        {
            set { m_bRestore = value; }
            get { return m_bRestore; }
        }

        /// <summary>
        /// Gets/ Sets the Logged User Name
        /// </summary>
         public string LoggedUser
         {
           set {m_sLoggedUserName = value;}
           get { return m_sLoggedUserName;}
         }

         /// <summary>
         /// Get/ Sets the count of accounts actually imported
         /// </summary>
         public int ImportedAccountsCount
         {
             // This instance property writes the shared static counter.
             set { m_iImportedAcctsCount = value; }
             get { return m_iImportedAcctsCount; }
         }

         /// <summary>
         /// Get/ Sets the count of accounts not imported and skipped
         /// </summary>
         public int SkippedAccountsCount
         {
             set { m_iSkippedAcctsCount = value; }
             get { return m_iSkippedAcctsCount; }
         }

         /// <summary>
         /// Get/ Sets the count of accounts restricted from importing due to license limitations
         /// </summary>
         public int RestrictedAccountsCount
         {
             set { m_iRestrictedAcctsCount = value; }
             get { return m_iRestrictedAcctsCount; }
         }
      

        /// <summary>
        /// Get/ Sets the wrapper COM object for the ViperLegacy COM object
        /// </summary>
        public ViperTLB._IMainInterface ViperObject
        {
            // This is write-only; subclasses read m_oViperLegacy directly.
            set { m_oViperLegacy = value; }
        }

        /// <summary>
        /// Getter/ Setter of the History Flag
        /// </summary> 
         public bool ImportHistory
         {
             // This changes the static flag shared by all instances.
             set { m_bImportHistory = value; }
             get { return m_bImportHistory; }
         }

        /// <summary>
        /// Getter/ Setter of the flag which checks if a valid XML is present to import into RPS
        /// </summary>
        public bool ValidXMLtoImport
        {
            set { m_bValidXMLtoImport = value; }
            get { return m_bValidXMLtoImport; }
        }

          /// <summary>
        /// Getter/ Setter of the File Name to be Imported      
        /// </summary> 
        public string SFileNameToBeImported
        {
            set { m_sFileName = value; }
            get { return m_sFileName; }
        }

        /// <summary>
        /// Getter/ Setter of the Total number of panels to be imported from Backup File
        /// </summary>
        public int iTotalNumberofPanelsToBeImported
        {
            set { m_iTotalNumberOfPanelsToImported = value; }
            get { return m_iTotalNumberOfPanelsToImported; }
        }

        /// <summary>
        /// ISetter/ Getter method for getting the Total number of DSf files in the backup file 
        /// </summary>
        public int DSFFilesCount
        {
            get { return m_iDSFFilesCount; }
            set { m_iDSFFilesCount = value; }
        }

        /// <summary>
        /// Setter/ Getter method for getting the the Total number of operators in the backup file
        /// </summary>
        public int iTotalOperatorsCount
        {
            get { return m_iTotalOperatorsCount; }
            set { m_iTotalOperatorsCount = value; }
        }

        /// <summary>
        /// Setter/ Getter method for getting the Total number of datalocks in the backup file
        /// </summary>
        public int iTotalDataLocksCount
        {
            get { return m_iTotalDataLocksCount; }
            set { m_iTotalDataLocksCount = value; }
        }

        /// <summary>
        /// Setter/ Getter method for getting the Total number of Activities in the backup file
        /// </summary>
        public int iTotalActivitiesCount
        {
            get { return m_iTotalActivitiesCount; }
            set { m_iTotalActivitiesCount = value; }
        }

        /// <summary>
        /// Setter/ Getter method for getting the Total number of histories in the backup file
        /// </summary>
        public int iTotalHistoryCount
        {
            get { return m_iTotalHistoryCount; }
            set { m_iTotalHistoryCount = value; }
        }

        /// <summary>
        /// Setter/ Getter method for getting the Total number of TimeWindows in the backup file
        /// </summary>
        public int iTotalTimeWindowsCount
        {
            get { return m_iTotalTimeWindowsCount; }
            set { m_iTotalTimeWindowsCount = value; }
        }

        /// <summary>
        /// Setter/ Getter method for getting the Total number of Security Count in the backup file
        /// </summary>
        public int iTotalSecurityCount
        {
            get { return m_iTotalSecurityCount; }
            set { m_iTotalSecurityCount = value; }
        }

        /// <summary>
        /// Setter/ Getter method for getting the Total number of Encryption Count in the backup file
        /// </summary>
        public int iTotalEncryptionCount
        {
            get { return m_iTotalEncryptionCount; }
            set { m_iTotalEncryptionCount = value; }
        }

        /// <summary>
        /// Setter/ Getter method for getting the Total number of VPN Settings in the backup file
        /// </summary>
        public int iTotalVPNSettingsCount
        {
            get { return m_iTotalVPNSettingsCount; }
            set { m_iTotalVPNSettingsCount = value; }
        }

        public bool ValidOSK
        {
            get { return hasValidOSK; }
            set { hasValidOSK = value; }
        }

        /// <summary>
        /// Getter/ Setter of the Total number of IUM Users to be imported from Backup File
        /// </summary>
        public int iTotalUMMUsersCount
        {
            set { m_iTotalUMMUsersCount = value; }
            get { return m_iTotalUMMUsersCount; }
        }

        /// <summary>
        /// Getter/ Setter of the Total number of IUM UserAttributes to be imported from Backup File
        /// </summary>
        public int iTotalUMMUserAttributesCount
        {
            set { m_iTotalUMMUserAttributesCount = value; }
            get { return m_iTotalUMMUserAttributesCount; }
        }

        /// <summary>
        /// Getter/ Setter of the Total number of IUM AreaLevelMapping to be imported from Backup File
        /// </summary>
        public int iTotalUMMAreaLevelMappingCount
        {
            set { m_iTotalUMMAreaLevelMappingCount = value; }
            get { return m_iTotalUMMAreaLevelMappingCount; }
        }

        /// <summary>
        /// Getter/ Setter of the Total number of IUM Options to be imported from Backup File
        /// </summary>
        public int iTotalUMMOptionsCount
        {
            set { m_iTotalUMMOptionsCount = value; }
            get { return m_iTotalUMMOptionsCount; }
        }

        /// <summary>
        /// Getter/ Setter of the Total number of IUM ChangeLog to be imported from Backup File
        /// </summary>
        public int iTotalUMMChangeLogCount
        {
            set { m_iTotalUMMChangeLogCount = value; }
            get { return m_iTotalUMMChangeLogCount; }
        }

        /// <summary>
        /// Getter/ Setter of the Total number of UserMapping to be imported from Backup File
        /// </summary>
        public int iTotalUserMappingCount
        {
            set { m_iTotalUserMappingCount = value; }
            get { return m_iTotalUserMappingCount; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Implements the generic functionality required by the child Class Regardless of the Flavour
        /// </summary>
        /// <param name="sGUID"> GUID that is passed from having the back up tyoe, if not_null</param>
        /// <param name="m_sFilenames">Array of DSF files in the back up folder </param>

        public abstract void ImportData(ref string sGUID, List<string> m_sFilenames, int nDSFCount);

        public void RefreshGrid(RefreshListEventArgs eve)
        {
            if (!isMigration)
            {
                Oncomplete(eve);
            }
                
        }

        /// <summary>
        /// Builds the summary from the shared counters, using the first case that applies: history
        /// import, invalid XML, OK, then Cancel. The counters are reset to zero whichever case is
        /// shown.
        /// </summary>
        public void Displaymessages(RunWorkerCompletedEventArgs e)
        {
           
            m_oResourceManger = CResourceManger.GetInstance();

            int iNumberofimports = 0;
            int iNumberofskipped = 0;
            int iNumberofrestricted = 0;

            // The locals start at zero, so each one ends up equal to its counter.
            iNumberofimports += ImportedAccountsCount;
            iNumberofskipped += SkippedAccountsCount;
            iNumberofrestricted += RestrictedAccountsCount;

            
            string sSkipmsg = "";
            string sImportmsg = "";
            string sRestricmsg = "";
            if (iNumberofimports != 0)
            {
                // A count of 3 gives R5M_EXPORT_XML_16 with %COUNT% replaced by 3.
                sImportmsg = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_16", "").Replace("%COUNT%", iNumberofimports.ToString());
            }

            // This must follow the non-zero check so that a count of exactly 1 replaces the plural
            // text with the singular string, which has no placeholder.
            if (iNumberofimports == 1)
            {
                sImportmsg = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_18","");
            }

            if (iNumberofskipped != 0)
            {
                sSkipmsg = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_17", "").Replace("%COUNT%", iNumberofskipped.ToString());
            }

            // As above, a single skipped account uses its own singular string.
            if (iNumberofskipped == 1)
            {
                sSkipmsg = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_19", "");
            }

            if (iNumberofrestricted != 0)
            {
                // A count of 2 gives "2 Panels were not imported due to license restrictions."
                sRestricmsg = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_26", "%COUNT% Panels were not imported due to license restrictions.").Replace("%COUNT%", iNumberofrestricted.ToString());
            }

            if (iNumberofrestricted == 1)
            {
                // A single restricted panel overrides the plural text.
                sRestricmsg = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_25", "1 panel was not imported due to license restrictions.");
            }
         
            // The history case wins over every other outcome, and only the import line is added to
            // it.
            if (ImportHistory == true)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("R5M_EXPORT_XML_27", "Importing History is not supported!") + "\n" + sImportmsg, m_oResourceManger.GetResourceString("R5M_CRUX_17", "Import"), MessageBoxButtons.OK);
                }
            else if (ValidXMLtoImport == false)
            {
                // Only the import line is added; skipped and restricted counts are not shown.
                CMessageBox.Show(m_oResourceManger.GetResourceString("R5M_EXPORT_XML_28", "Not a Valid XML File to Import into RPS!") + "\n" + sImportmsg, m_oResourceManger.GetResourceString("R5M_CRUX_17", "Import"), MessageBoxButtons.OK);
            }
            else if (e.Result.ToString() == "OK")
            {
                // Reached when the Result text is "OK". Any result other than "OK" or "Cancel"
                // shows nothing, but the counters are still reset.
                if (Restore)
                {
                    string sSkmsg = "";
                    // The key line is added only when ValidOSK is set.
                    if (ValidOSK)
                    {
                        sSkmsg = m_oResourceManger.GetResourceString("RPS_SPI_042", "Installer Services Key restored. Restart RPS to complete and begin using Ixdalin Installer Services.");
                    }
                    else
                    {
                        sSkmsg = "";
                    }
                    // The parts are joined with newlines, so an empty part leaves a blank line.
                    CMessageBox.Show(m_oResourceManger.GetResourceString("R5M_CRUX_25", "RPS Restore Complete.") + "\n" + sImportmsg + "\n" + sSkipmsg + "\n"+sRestricmsg + "\n" + sSkmsg, m_oResourceManger.GetResourceString("R5M_CRUX_23", "Restore"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (isExistingFlow)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("R5M_CRUX_14", "Import Complete") + "\n" + sImportmsg + "\n" + sSkipmsg + "\n" + sRestricmsg, m_oResourceManger.GetResourceString("R5M_CRUX_17", "Import"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
            else if(e.Result.ToString() == "Cancel")
            {
                // Only the import line is added, so accounts imported before the cancel are still
                // reported.
                CMessageBox.Show(m_oResourceManger.GetResourceString("R5M_EXPORT_XML_23", "Import Canceled by User") + "\n" + sImportmsg, m_oResourceManger.GetResourceString("R5M_CRUX_17", "Import"), MessageBoxButtons.OK);
            }
            // These are static, so resetting them here starts the next import from zero on every
            // instance.
            ImportedAccountsCount = 0;
            SkippedAccountsCount  = 0;
            RestrictedAccountsCount = 0;
        }
        #endregion
       
    }
}
