/*
 * Makes a backup copy of a panel account in the database and exposes a COM-creatable class that
 * opens the firmware wizard. CFirmwareUpdate keeps connection settings in internal static fields,
 * so every instance shares them within the assembly. CreateBackupAccount loads an account through
 * GetAccountData and sets its cellular, cloud and UOM values. It then gives the account a unique
 * "_back" name, points Template at the source GUID and hands it to New. New calls
 * CreateNewAccountData, which assigns a fresh GUID, copies the source's DAT rows and advances the
 * lottery file ID, then inserts the account and its dependent records. Two direct SQL helpers
 * update a panel row and read its ROM revision.
 */
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.DatFileIntegration;
using RAMV.GlobalSettings;
using RAMV.ResourceHandler;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.InteropServices;

namespace FirmwareUpdate
{
    /// <summary>
    /// The ProgId is the name COM clients use to create this class once the assembly is registered
    /// for interop.
    /// </summary>
    [ProgId("clsFirmwareUpdate_NET.CFirmwareManager")]
    public class CFirmwareUpdate
    {
        /// <summary>
        /// Holds only the most recently shown wizard; a later ShowWizard call replaces the
        /// reference without touching an earlier form.
        /// </summary>
        FirmwareWizard m_oForm;

        /// <summary>
        /// These three settings are static, so the instance setters below change them for every
        /// CFirmwareUpdate, and the last call wins; until set they stay true, empty and 0.
        /// </summary>
        internal static bool IsAutoConnectSupported = true;
        internal static string PanelGUID = string.Empty;
        internal static int ConnectionType = 0;

        public void ShowWizard(FirmwareManagerTypeLib.FirmwareManagerTypeLib.ICommUtility icomm)
        {
            // The communication utility passed by the COM caller goes straight to the form, and
            // Show returns at once because the form is modeless.
            m_oForm = new FirmwareWizard(icomm);
            m_oForm.Show();
        }

        public void SetAutoConnectSupport(bool isAuto)
        {
            IsAutoConnectSupported = isAuto;
        }

        public void SetPanelGUID(string guid)
        {
            PanelGUID = guid;
        }

        public void SetConnectionType(int iConType)
        {
            ConnectionType = iConType;
        }
    }

    public class clsCreateAccountBackup
    {
        /// <summary>
        /// Finds a backup name not yet in the AllAccounts table. Example: for "Lobby" with no
        /// "Lobby_back" row the result is "Lobby_back". If "Lobby_back" exists, numbering starts
        /// and the first free one of "Lobby_back1", "Lobby_back2" and so on is taken. A name that
        /// already contains "_back", such as "Lobby_back3", restarts from prefix "Lobby" at 1.
        /// </summary>
        string GetUniquePanelName(string pnlName, int count)
        {
            DataTable dAccount = null;
            dAccount = CDatabaseManager.GetInstance().GetDataTable(TableType.AllAccounts);
            string resultStr = string.Empty;
            string firstTry = pnlName + "_back";
            // Single quotes are doubled so a name with an apostrophe stays a valid
            // DataTable.Select filter literal; the same escaping is used inside the loop.
            if (!pnlName.Contains("_back") && dAccount.Select("Name='" + firstTry.Replace("'", "''") + "'").Length > 0)
            {
                pnlName = firstTry;
            }
            if (pnlName.Contains("_back"))
            {
                // The prefix is everything before the last "_back", so any name containing that
                // text, for example "Old_backup", gives prefix "Old" and candidates "Old_back1",
                // "Old_back2".
                string prefix = pnlName.Substring(0, pnlName.LastIndexOf("_back"));
                int i = 1;
                bool unique = false;
                // Each pass tests one numbered candidate, and the loop ends at the first one with
                // no matching row.
                while (!unique)
                {
                    string tyr = prefix + "_back" + i;
                    string filter = "Name='" + tyr.Replace("'", "''") + "'";
                    if (dAccount.Select(filter) != null && dAccount.Select(filter).Length > 0)
                    {
                        i++;
                    }
                    else
                    {
                        resultStr = tyr;
                        unique = true;
                    }
                }
            }
            else
            {
                resultStr = pnlName + "_back";
            }
            // Names of 31 characters or fewer are kept. Anything longer is replaced by a GUID with
            // its dashes removed, which is 32 hex characters.
            if (resultStr.Length < 32)
            {
                pnlName = resultStr;
            }
            else
            {
                pnlName = System.Guid.NewGuid().ToString().Replace("-", "");
            }

            return pnlName;
        }
        /// <summary>
        /// Keeps the note row of type 2 for the account in line with PanelNotes. The record is
        /// inserted when bInsertRecord is true and updated when it is false. Either way, an exact
        /// empty string deletes the row instead. A null PanelNotes is not equal to "" and so takes
        /// the insert or update path.
        /// </summary>
        void WritePanelNotes(CAccountData oAccountData, bool bInsertRecord)
        {
            CSystemNotesData oPanelNotesData = null;
            oPanelNotesData = CSystemNotesData.Create();
            oPanelNotesData.PanelGUID = oAccountData.GUID;
            oPanelNotesData.NoteTypeID = 2;
            oPanelNotesData.NoteHeader = "Panel Note";
            oPanelNotesData.Memo = oAccountData.PanelNotes;
            ArrayList arrKey;
            // The lookup's result is discarded; only whether it throws matters, and a throw is
            // taken to mean no note row exists yet, so the code falls through to the insert path.
            if (!bInsertRecord)
            {
                try
                {
                    arrKey = new ArrayList();
                    arrKey.Add(oAccountData.GUID.ToString());
                    arrKey.Add(oPanelNotesData.NoteTypeID);
                    CDatabaseManager.GetInstance().GetRecord(DataType.SystemNotes, arrKey);
                }
                catch (Exception oEX)
                {
                    bInsertRecord = true;

                }
            }
            if (bInsertRecord && oAccountData.PanelNotes != "")
            {
                CDatabaseManager.GetInstance().InsertRecord(DataType.SystemNotes, oPanelNotesData);
            }
            else if (!bInsertRecord && oAccountData.PanelNotes != "")
            {
                CDatabaseManager.GetInstance().SetRecord(DataType.SystemNotes, oPanelNotesData);
            }
            else
            {
                // Reached whenever PanelNotes is empty, including from New, which passes true, so
                // a new account with no notes still issues a delete for its key.
                arrKey = new ArrayList();
                arrKey.Add(oAccountData.GUID);
                arrKey.Add(oPanelNotesData.NoteTypeID);
                CDatabaseManager.GetInstance().DeleteRecord(DataType.SystemNotes, arrKey);
            }
        }
        /// <summary>
        /// Prepares a new account in place: it names its data file, replaces its GUID, copies DAT
        /// data onto that GUID and advances the lottery FileID. Without a template the DAT data
        /// comes from the panel type's default DAT. With a template it comes from the template
        /// account's DAT rows. The caller must insert the account afterwards, because only the GUID
        /// and file name are set here.
        /// </summary>
        void CreateNewAccountData(CAccountData oAccountData)
        {
            string strAppPath = CGlobalSettings.GetDataBaseFolder();
            // Row 0 of the Lottery table must exist; this read is outside the try, so a missing
            // row throws without being logged here.
            DataRow drowLottery = CDatabaseManager.GetInstance().GetDataTable(TableType.Lottery).Rows[0];
            CLottery oLottery = CLottery.Create();
            oLottery.LoadData(drowLottery);
            string strAccountFileID = oLottery.FileID.ToString();
            if (oAccountData.PanelSource == (int)PanelSourceType.RPS || oAccountData.PanelSource == (int)PanelSourceType.PIF_BACKUP)
            {
                // The file name uses the next file ID padded to eight digits, for example FileID
                // 41 gives "00000042.dat"; the ",0" alignment adds no padding of its own.
                oAccountData.PifDataFile = String.Format("{0,0:00000000}", (int.Parse(strAccountFileID) + 1)) + ".dat";
            }
            else if (oAccountData.PanelSource == (int)PanelSourceType.PLS)
            {
                // PLS accounts name their file after the account name rather than the file ID, but
                // the lottery FileID is still advanced below.
                oAccountData.PifDataFile = oAccountData.Name + ".xml";
            }
            else
            {
                oAccountData.PifDataFile = String.Format("{0,0:00000000}", (int.Parse(strAccountFileID) + 1)) + ".xml";
            }
            try
            {
                if (oAccountData.Template == "")
                {
                    // The panel type must exist in the panel type table, or indexing the empty
                    // Select result throws and the catch below reports and rethrows it.
                    string sDATFile = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType).Select("PanelTypeID = " + oAccountData.PanelType.ToString())[0]["PIFDataFile"].ToString();
                    CDefaultDat oDefaultDat = CDefaultDat.Create();
                    oDefaultDat.PanelTypeID = (int)oAccountData.PanelType;
                    oDefaultDat.PIFDataFile = sDATFile;
                    // The default DAT is looked up by panel type and data file name; a null result
                    // means no DAT row is written, but the account still gets a new GUID and the
                    // FileID still advances.
                    CDefaultDat oDAT = (CDefaultDat)CDatabaseManager.GetInstance().GetRecord(DataType.DefaultDat, oDefaultDat);
                    // The caller's GUID is overwritten here. During a backup the incoming object
                    // is a clone of the source, and its Template keeps the source GUID.
                    oAccountData.GUID = CUtility.GetGUID();
                    string PanelGUID = string.Empty;
                    string Data = string.Empty;
                    if (oDAT != null)
                    {
                        PanelGUID = oAccountData.GUID;
                        Data = oDAT.Data;
                        WriteDATFileInDatabase(PanelGUID, Data);
                    }
                    int baseFileID = int.Parse(strAccountFileID);
                    // Saving FileID + 1 makes the next account's file name use the following
                    // number, matching the number already used in PifDataFile above.
                    oLottery.FileID = oLottery.FileID + 1;
                    CDatabaseManager.GetInstance().SetRecord(DataType.Lottery, oLottery);
                }
                else
                {
                    DataRow[] drows;
                    // Template holds the source account's GUID, and a matching row must exist or
                    // drows[0] throws. The template's panel type replaces whatever PanelType the
                    // caller set.
                    drows = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelAccount, ConditionType.Key, null).Select("GUID = '" + oAccountData.Template.ToString() + "'");
                    oAccountData.PanelType = short.Parse(drows[0]["PanelTypeID"].ToString());
                    string accountGuid = drows[0]["GUID"].ToString();
                    // Every DAT row of the source account is copied under the new GUID; a table
                    // with no rows copies nothing.
                    DataTable dt = CDatabaseManager.GetInstance().GetDataTable(TableType.DAT, ConditionType.Key, accountGuid);
                    oAccountData.GUID = CUtility.GetGUID();
                    string PanelGUID = string.Empty;
                    string Data = string.Empty;
                    if (dt != null)
                    {
                        foreach (DataRow dat in dt.Rows)
                        {
                            PanelGUID = oAccountData.GUID;
                            Data = dat["data"].ToString();
                            WriteDATFileInDatabase(PanelGUID, Data);
                        }
                    }
                    oLottery.FileID = oLottery.FileID + 1;
                    CDatabaseManager.GetInstance().SetRecord(DataType.Lottery, oLottery);
                }
            }
            catch (Exception oEx)
            {
                // The error is shown and then rethrown unchanged, so callers still see the
                // failure; New does not catch it unless it is an IO exception, and
                // CreateBackupAccount turns it into false.
                CErrorLog.GetInstance().ShowMessage(oEx);
                throw;
            }
        }
        /// <summary>
        /// Creates an account from a prepared CAccountData and returns its GUID.
        /// CreateNewAccountData runs first because it sets the GUID every later insert uses. The
        /// account row is then inserted before its cellular, cloud, UOM, pnlActs, type-specific,
        /// worklist and note records. IO exceptions are shown and swallowed, and the GUID is still
        /// returned.
        /// </summary>
        string New(object oObjectData)
        {
            try
            {
                CreateNewAccountData((CAccountData)oObjectData);

                string oGUID = ((CAccountData)oObjectData).GUID;
                var objAcctData = ((CAccountData)oObjectData);
                CPnlAcctsData lAcctData = null;
                try
                {
                    // If the pnlActs lookup for the new GUID throws, a fresh record is built. Its
                    // AccountID default depends on panel type, and that default applies only when
                    // Template is empty. A templated account such as a backup keeps the source
                    // AccountID.
                    lAcctData = (CPnlAcctsData)CDatabaseManager.GetInstance().GetRecord(DataType.PnlActs, oGUID);
                }
                catch (Exception oEx)
                {
                    lAcctData = CPnlAcctsData.Create();
                    if (((CAccountData)oObjectData).PanelType == (int)PanelID.EZSeries || ((CAccountData)oObjectData).PanelType == (int)PanelID.XR150)
                    {
                        if (objAcctData.Template == "")
                        {
                            objAcctData.AccountID = "000000";
                        }
                    }
                    else if (((CAccountData)oObjectData).PanelType == (int)PanelID.XR150_AUX || ((CAccountData)oObjectData).PanelType == (int)PanelID.XR550_AUX)
                    {
                        if (objAcctData.Template == "")
                        {
                            objAcctData.AccountID = "";
                        }
                    }
                    else if (((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_Base ||
                        ((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_Fusion ||
                        ((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_Hybrid ||
                        ((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_Wireless ||
                        ((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_Wireless_Type_A ||
                        ((CAccountData)oObjectData).PanelType == (int)PanelID.GV4 ||
                        ((CAccountData)oObjectData).PanelType == (int)PanelID.GV3 ||
                        ((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_V2_Base ||
                        ((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_V2_Wireless ||
                        ((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_V2_Stx_Base ||
                        ((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_V2_Stx_Wireless)
                    {
                        if (objAcctData.Template == "")
                        {
                            objAcctData.AccountID = "0000,,00000000,DB42,141E";
                        }
                    }
                    else if (((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_Fire)
                    {
                        if (objAcctData.Template == "")
                        {
                            objAcctData.AccountID = ",,00000000,DB42,141E";
                        }
                    }
                    else
                    {
                        if (objAcctData.Template == "")
                        {
                            objAcctData.AccountID = "0000";
                        }
                    }

                    // Area 1 is set only on the freshly built record; a record returned by the
                    // lookup keeps its own values.
                    lAcctData.AccountID = objAcctData.AccountID;
                    lAcctData.AreaNumber = 1;
                }
                // The pnlActs record is tied to the new GUID on both paths.
                lAcctData.PanelGUID = ((CAccountData)oObjectData).GUID;
                CDatabaseManager.GetInstance().InsertRecord(DataType.Account, oObjectData);

                // Cellular rows are written only when the support flag is set and the list has
                // entries; for backups CreateBackupAccount sets the flag from the panel type
                // table.
                if (((CAccountData)oObjectData).IsCellularSupport && ((CAccountData)oObjectData).CellularData != null
                    && ((CAccountData)oObjectData).CellularData.Count > 0)
                {
                    foreach (CCellularData cellData in ((CAccountData)oObjectData).CellularData)
                    {
                        DataRow drCellular = cellData.GetPanelCellularData(((CAccountData)oObjectData).GUID);
                        CDatabaseManager.GetInstance().InsertRecord(DataType.PanelCellularData, drCellular);
                    }
                }

                if (((CAccountData)oObjectData).IsCloudBasedSupport)
                {
                    DataRow drowPanelCloud = GetPanelCloudData((CAccountData)oObjectData);
                    CDatabaseManager.GetInstance().InsertRecord(DataType.AccountPanelMapping, drowPanelCloud);
                }

                // UOM settings are stored only when the global UOM flag is on and the panel type
                // is in this list; the mask and zone offset are the values CreateBackupAccount
                // placed on the account.
                if (CUOMSettings.bShowUOM == true)
                {
                    if (objAcctData.PanelType == (int)PanelID.MX1616_AUX ||
                        objAcctData.PanelType == (int)PanelID.XR150 ||
                        objAcctData.PanelType == (int)PanelID.DS7447_Network ||
                        objAcctData.PanelType == (int)PanelID.DS7447 ||
                        objAcctData.PanelType == (int)PanelID.DS7465 ||
                        objAcctData.PanelType == (int)PanelID.GV2_XTL ||
                        objAcctData.PanelType == (int)PanelID.GV2 ||
                        objAcctData.PanelType == (int)PanelID.DS7470 ||
                        objAcctData.PanelType == (int)PanelID.GV4 ||
                        objAcctData.PanelType == (int)PanelID.GV3 ||
                        objAcctData.PanelType == (int)PanelID.US1B_Fusion ||
                        objAcctData.PanelType == (int)PanelID.US1B_Base ||
                        objAcctData.PanelType == (int)PanelID.US1B_Hybrid ||
                        objAcctData.PanelType == (int)PanelID.US1B_Wireless ||
                        objAcctData.PanelType == (int)PanelID.US1B_Wireless_Type_A ||
                        objAcctData.PanelType == (int)PanelID.US1B_V2_Wireless ||
                        objAcctData.PanelType == (int)PanelID.US1B_V2_Base ||
                        objAcctData.PanelType == (int)PanelID.US1B_V2_Stx_Base ||
                        objAcctData.PanelType == (int)PanelID.US1B_V2_Stx_Wireless)
                    {
                        CUOMData objUomData = CUOMData.Create();
                        objUomData.ActionMask = objAcctData.lUOMActionMask;
                        objUomData.GUID = objAcctData.GUID;
                        objUomData.PanelID = (int)objAcctData.PanelType;
                        objUomData.UOMZoneOffset = objAcctData.lUOMZoneOffset;
                        CDatabaseManager.GetInstance().InsertRecord(DataType.UOM_PanelSettings, objUomData);
                    }
                }


                try
                {
                    // Only the text before the first comma is kept. Example:
                    // "0000,,00000000,DB42,141E" becomes "0000", and ",,00000000,DB42,141E"
                    // becomes "". A null AccountID throws inside the try and is ignored, so the
                    // insert still runs.
                    int i = lAcctData.AccountID.IndexOf(",");
                    if (i >= 0)
                    {
                        lAcctData.AccountID = lAcctData.AccountID.Substring(0, i);
                    }
                }
                catch
                {

                }
                CDatabaseManager.GetInstance().InsertRecord(DataType.PnlActs, lAcctData);

                // EZSeries and XR150 are checked separately from the chain below, and each calls
                // its own update with the new GUID.
                if (((CAccountData)oObjectData).PanelType == (int)PanelID.EZSeries)
                {
                    ((CAccountData)oObjectData).UpdateEzInfo(objAcctData.GUID);
                }
                if (((CAccountData)oObjectData).PanelType == (int)PanelID.XR150)
                {
                    ((CAccountData)oObjectData).UpdateEzInfo_Net(objAcctData.GUID);
                }
                if (((CAccountData)oObjectData).PanelType == (int)PanelID.GV4 || ((CAccountData)oObjectData).PanelType == (int)PanelID.GV3)
                {
                    ((CAccountData)oObjectData).UpdateGV4Step4Info(objAcctData.GUID);
                }
                else if (((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_Base
                    || ((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_Fusion
                    || ((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_Hybrid)
                {
                    // US1B variants also receive the Account table filtered by panel type, passed
                    // by ref to the update call.
                    DataTable dtUS1BPanels = CDatabaseManager.GetInstance().GetDataTable(TableType.Account, ConditionType.Key, ((CAccountData)oObjectData).PanelType.ToString());
                    ((CAccountData)oObjectData).UpdateUS1BInfo(((CAccountData)oObjectData).GUID, ref dtUS1BPanels);
                }
                else if (((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_V2_Base
                   || ((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_V2_Wireless
                    || ((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_V2_Stx_Base
                    || ((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_V2_Stx_Wireless)
                {
                    DataTable dtUS1BPanels = CDatabaseManager.GetInstance().GetDataTable(TableType.Account, ConditionType.Key, ((CAccountData)oObjectData).PanelType.ToString());
                    ((CAccountData)oObjectData).UpdateUS1B_V2Info(((CAccountData)oObjectData).GUID, ref dtUS1BPanels);
                }
                else if (((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_Wireless
                    || ((CAccountData)oObjectData).PanelType == (int)PanelID.US1B_Wireless_Type_A)
                {
                    DataTable dtUS1BPanels = CDatabaseManager.GetInstance().GetDataTable(TableType.Account, ConditionType.Key, ((CAccountData)oObjectData).PanelType.ToString());
                    ((CAccountData)oObjectData).UpdateUS1AInfo(((CAccountData)oObjectData).GUID, ref dtUS1BPanels);
                }


                // The worklist record is written only when WorkListGUID is set;
                // CreateBackupAccount always sets a fresh one.
                if (((CAccountData)oObjectData).WorkListGUID != "")
                {
                    CDatabaseManager.GetInstance().InsertRecord(DataType.AccountWorkList, oObjectData);
                }
                // Passing true skips the lookup, so notes are inserted directly, or the delete
                // runs when they are empty.
                WritePanelNotes((CAccountData)oObjectData, true);
                return ((CAccountData)oObjectData).GUID;
            }
            catch (DirectoryNotFoundException oEx)
            {
                CErrorLog.GetInstance().ShowMessage(oEx);

            }
            catch (FileNotFoundException oEx)
            {
                CErrorLog.GetInstance().ShowMessage(oEx);
            }
            catch (IOException oEx)
            {
                CErrorLog.GetInstance().ShowMessage(oEx);
            }

            // Reached only after a caught IO exception. The returned GUID is the new one if
            // CreateNewAccountData had already assigned it, otherwise the GUID the caller passed
            // in.
            return ((CAccountData)oObjectData).GUID;
        }

        /// <summary>
        /// Builds a detached row for the account-to-panel mapping insert. The throwaway table is
        /// created with these column names only, and the row is never added to it.
        /// </summary>
        public DataRow GetPanelCloudData(CAccountData oAccountData)
        {
            DataTable dt = new DataTable()
            {
                Columns = { "AccountGUID", "PanelID", "RSCToken", "IsRegistered", "IsConnected", "LicenseExpiration", "LastStatusDateTime" }
            };
            DataRow dr = dt.NewRow();
            dr["AccountGUID"] = oAccountData.GUID;
            dr["PanelID"] = oAccountData.AccountPanelMappingData.PanelID;
            dr["RSCToken"] = oAccountData.AccountPanelMappingData.RSCToken;
            dr["IsRegistered"] = oAccountData.AccountPanelMappingData.IsRegistered;
            dr["IsConnected"] = oAccountData.AccountPanelMappingData.IsConnected;
            dr["LicenseExpiration"] = oAccountData.AccountPanelMappingData.LicenseExpire;
            dr["LastStatusDateTime"] = oAccountData.AccountPanelMappingData.LastStatusDateTime;

            return dr;

        }
        /// <summary>
        /// Inserts one DAT record for the given GUID; any failure goes back to the caller, so
        /// CreateNewAccountData logs it and stops.
        /// </summary>
        void WriteDATFileInDatabase(string GUID, string data)
        {
            try
            {
                CDAT oPanelDAT = CDAT.Create();
                oPanelDAT.PanelGUID = GUID;
                oPanelDAT.Data = data;
                CDatabaseManager.GetInstance().InsertRecord(DataType.DAT, oPanelDAT);
            }
            catch (Exception oEx)
            {
                throw oEx;
            }
        }
        /// <summary>
        /// Loads an account with its type-specific info, cellular list and cloud IDs. Any failure
        /// is passed on to the caller.
        /// </summary>
        object GetAccountData(string oKey)
        {


            object oResult = null;
            try
            {
                // The record is cast to CAccountData at once, so the account with this key must
                // exist, or the exception is passed on.
                oResult = CDatabaseManager.GetInstance().GetRecord(DataType.Account, oKey);
                if (((CAccountData)oResult).PanelType == (int)PanelID.EZSeries)
                {
                    ((CAccountData)oResult).GetEzInfo(oKey.ToString());
                }
                if (((CAccountData)oResult).PanelType == (int)PanelID.XR150)
                {
                    ((CAccountData)oResult).GetEzInfo_Net(oKey.ToString());
                }
                // Only the first panel type row is read for the cellular and cloud flags; with no
                // row, neither cellular data nor cloud IDs are loaded.
                DataTable paneltypeinfo = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType, ConditionType.Key, ((CAccountData)oResult).PanelType);
                if (paneltypeinfo != null && paneltypeinfo.Rows != null && paneltypeinfo.Rows.Count > 0)
                {
                    if (paneltypeinfo.Rows[0]["IsCellularSupported"] != DBNull.Value && Convert.ToBoolean(paneltypeinfo.Rows[0]["IsCellularSupported"]))
                    {
                        // Each cellular row is appended to the account's existing CellularData
                        // list, which the loaded record must already provide.
                        DataTable dtCellular = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.PanelCellularData, oKey);
                        if (dtCellular != null && dtCellular.Rows != null && dtCellular.Rows.Count > 0)
                        {
                            foreach (DataRow drCellular in dtCellular.Rows)
                            {
                                CCellularData cellData = new CCellularData();
                                cellData.LoadCellularData(drCellular);
                                ((CAccountData)oResult).CellularData.Add(cellData);
                            }
                        }
                    }

                    if (paneltypeinfo.Rows[0]["IsCloudSupported"] != DBNull.Value && Convert.ToBoolean(paneltypeinfo.Rows[0]["IsCloudSupported"]))
                    {
                        DataRow drPanelCloudData = (DataRow)CDatabaseManager.GetInstance().GetRecord(DataType.PanelCloudData, oKey);
                        if (drPanelCloudData != null)
                        {
                            // Cloud fields are set only when their column is not null; otherwise
                            // the account keeps whatever values the load gave them.
                            if (drPanelCloudData["PanelCloudID"] != DBNull.Value)
                            {
                                ((CAccountData)oResult).PanelCloudID = Convert.ToInt32(drPanelCloudData["PanelCloudID"].ToString());
                            }
                            if (drPanelCloudData["PanelProductID"] != DBNull.Value)
                            {
                                ((CAccountData)oResult).PanelProductID = drPanelCloudData["PanelProductID"].ToString();
                            }
                        }
                    }
                }

                // Only one branch of this chain runs, picked by panel type, and it loads the extra
                // info for that family.
                if (((CAccountData)oResult).PanelType == (int)PanelID.GV4 || ((CAccountData)oResult).PanelType == (int)PanelID.GV3)
                {
                    ((CAccountData)oResult).GetGV4Step4Info(oKey.ToString());
                }
                else if (((CAccountData)oResult).PanelType == (int)PanelID.US1B_Base
                    || ((CAccountData)oResult).PanelType == (int)PanelID.US1B_Fusion
                    || ((CAccountData)oResult).PanelType == (int)PanelID.US1B_Hybrid)
                {
                    ((CAccountData)oResult).GetUS1BInfo(oKey.ToString());
                }
                else if (((CAccountData)oResult).PanelType == (int)PanelID.US1B_V2_Base || ((CAccountData)oResult).PanelType == (int)PanelID.US1B_V2_Wireless
                    || ((CAccountData)oResult).PanelType == (int)PanelID.US1B_V2_Stx_Base || ((CAccountData)oResult).PanelType == (int)PanelID.US1B_V2_Stx_Wireless)
                {
                    ((CAccountData)oResult).GetUS1B_V2Info(oKey.ToString());
                }
                else if (((CAccountData)oResult).PanelType == (int)PanelID.US1B_Wireless || ((CAccountData)oResult).PanelType == (int)PanelID.US1B_Wireless_Type_A)
                {
                    ((CAccountData)oResult).GetUS1AInfo(oKey.ToString());
                }
            }
            catch (Exception oEx)
            {
                throw;
            }

            return oResult;
        }

        /// <summary>
        /// Inserts a placeholder mapping row for the GUID with empty IDs and both flags false;
        /// LicenseExpiration and LastStatusDateTime are not assigned.
        /// </summary>
        public void AddPanelCloudData(string guid)
        {
            DataTable dt = new DataTable()
            {
                Columns = { "AccountGUID", "PanelID", "RSCToken", "IsRegistered", "IsConnected", "LicenseExpiration", "LastStatusDateTime" }
            };
            DataRow dr = dt.NewRow();
            dr["AccountGUID"] = guid;
            dr["PanelID"] = string.Empty;
            dr["RSCToken"] = string.Empty;
            dr["IsRegistered"] = false;
            dr["IsConnected"] = false;
            CDatabaseManager.GetInstance().InsertRecord(DataType.AccountPanelMapping, dr);
        }
        /// <summary>
        /// Writes panel type, connection type and the remote flag straight to the Panel row. The
        /// two numbers and the flag, turned into 0 or 1, are built into the SQL text, while the
        /// GUID is sent as a parameter. It returns false on any exception and true otherwise, even
        /// when no row matched.
        /// </summary>
        public bool UpdatePanelTypeID(string guid, int paneltype, int connectiontype, bool remoteaccess)
        {
            SqlConnection sqlConn = null;
            SqlCommand cmd = null;
            try
            {
                string query = "Update Panel set paneltype=" + paneltype + ", ConnectionType=" + connectiontype + ", is_remote_user_supported=" + Convert.ToInt32(remoteaccess) + " where GUID=@GUID";
                sqlConn = new SqlConnection(CGlobalSettings.GetServerDBConnectString());
                sqlConn.Open();
                cmd = new SqlCommand(query, sqlConn);
                // A null GUID is sent as DBNull, and "GUID = NULL" matches no row.
                cmd.Parameters.AddWithValue("@GUID", (object)guid ?? DBNull.Value);
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {

                return false;


            }
            finally
            {
                // The connection is closed on every path, including the early return from the
                // catch.
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }

            return true;
        }
        /// <summary>
        /// Returns the panel's ROMRevision as a string. No row gives null from ExecuteScalar and so
        /// "". A database NULL converts to "" through Convert.ToString. Any exception also returns
        /// "", so an error cannot be told apart from a missing value.
        /// </summary>
        public string GetPanelVersion(string guid)
        {
            SqlConnection sqlConn = null;
            SqlCommand cmd = null;
            string version = "";
            try
            {
                string query = "select ROMRevision from  panel where GUID=@GUID";
                sqlConn = new SqlConnection(CGlobalSettings.GetServerDBConnectString());
                sqlConn.Open();
                cmd = new SqlCommand(query, sqlConn);
                cmd.Parameters.AddWithValue("@GUID", (object)guid ?? DBNull.Value);
                object result = cmd.ExecuteScalar();
                if (result != null)
                {
                    version = Convert.ToString(result);
                }
            }
            catch (Exception ex)
            {
                return version;
            }
            finally
            {
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }


            return version;
        }
        /// <summary>
        /// Copies the account with key oKey into a new backup account. It returns false if any step
        /// throws, including inside New or CreateNewAccountData, and true otherwise. It also
        /// returns true when GetAccountData gives null and nothing is created. IO errors that New
        /// swallows still lead to true.
        /// </summary>
        public bool CreateBackupAccount(string oKey)
        {
            object oNewPanelData = new object();
            try
            {
                object oResults = GetAccountData(oKey);
                if (oResults != null)
                {
                    CAccountData oAccountData = (CAccountData)oResults;
                    DataTable paneltypeinfo = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType, ConditionType.Key, ((CAccountData)oAccountData).PanelType);
                    if (paneltypeinfo != null && paneltypeinfo.Rows != null && paneltypeinfo.Rows.Count > 0)
                    {
                        // The flags are only ever set to true here; a panel type with the value
                        // false or null leaves the loaded values as they are.
                        if (paneltypeinfo.Rows[0]["IsCellularSupported"] != DBNull.Value && Convert.ToBoolean(paneltypeinfo.Rows[0]["IsCellularSupported"]))
                        {
                            oAccountData.IsCellularSupport = true;
                        }

                        if (paneltypeinfo.Rows[0]["IsCloudSupported"] != DBNull.Value && Convert.ToBoolean(paneltypeinfo.Rows[0]["IsCloudSupported"]))
                        {
                            oAccountData.IsCloudBasedSupport = true;
                        }
                    }

                    CDatabaseManager objDBManager = CDatabaseManager.GetInstance();
                    CUOMData objUOmData = CUOMData.Create();
                    objUOmData.ActionMask = 0;
                    objUOmData.GUID = oAccountData.GUID;
                    int objUomMask = 0;
                    try
                    {
                        // A stored UOM row replaces the prepared object and supplies both mask and
                        // zone offset. If the lookup throws, the prepared object stays, with its
                        // mask forced to 0 and its zone offset left at whatever Create gave it.
                        objUOmData = (CUOMData)objDBManager.GetRecord(DataType.UOM_PanelSettings, objUOmData.GUID.ToString());
                        objUomMask = (int)objUOmData.ActionMask;
                    }
                    catch (Exception oEx)
                    {
                        objUomMask = 0;// Default
                        // Registry defaults are read only when this key exists; without it the
                        // mask stays 0. A stored value that does not parse as an integer throws,
                        // and the outer catch returns false.
                        if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ixdalin\\RPS\\UOM", false) != null)
                        {
                            if (oAccountData.PanelType == (int)PanelID.XR150)
                            {

                                objUomMask = int.Parse(CUOMSettings.ReadInUOMRegistry("DefaultpanelsettingsEZ", "0"));
                            }
                            else if (oAccountData.PanelType == (int)PanelID.MX1616_AUX)
                            {

                                objUomMask = int.Parse(CUOMSettings.ReadInUOMRegistry("Defaultpanelsettings", "0"));
                            }
                            else if (oAccountData.PanelType == (int)PanelID.GV2 ||
                                oAccountData.PanelType == (int)PanelID.GV2_XTL ||
                                oAccountData.PanelType == (int)PanelID.DS7470 ||
                                oAccountData.PanelType == (int)PanelID.GV4 ||
                                oAccountData.PanelType == (int)PanelID.GV3)
                            {
                                // Only these types, the US1B group and the US1B wireless types
                                // take a zone offset from the defaults; XR150 and MX1616_AUX keep
                                // the offset of the prepared object.
                                objUOmData.UOMZoneOffset = int.Parse(CUOMSettings.ReadInUOMRegistry("PanelTimeAdjustmentGV4", "0"));
                                objUomMask = int.Parse(CUOMSettings.ReadInUOMRegistry("DefaultpanelsettingsGV4", "0"));
                            }
                            else if (oAccountData.PanelType == (int)PanelID.US1B_Base ||
                                oAccountData.PanelType == (int)PanelID.US1B_Fusion ||
                                oAccountData.PanelType == (int)PanelID.US1B_Hybrid ||
                                oAccountData.PanelType == (int)PanelID.US1B_V2_Base ||
                                oAccountData.PanelType == (int)PanelID.US1B_V2_Wireless
                                || oAccountData.PanelType == (int)PanelID.US1B_V2_Stx_Base
                                || oAccountData.PanelType == (int)PanelID.US1B_V2_Stx_Wireless)
                            {
                                objUOmData.UOMZoneOffset = int.Parse(CUOMSettings.ReadInUOMRegistry("PanelTimeAdjustmentUS1B", "0"));
                                objUomMask = int.Parse(CUOMSettings.ReadInUOMRegistry("DefaultpanelsettingsUS1B", "0"));
                            }
                            else if (oAccountData.PanelType == (int)PanelID.US1B_Wireless || oAccountData.PanelType == (int)PanelID.US1B_Wireless_Type_A)
                            {
                                objUOmData.UOMZoneOffset = 0;
                                objUomMask = int.Parse(CUOMSettings.ReadInUOMRegistry("DefaultpanelsettingsUS1A", "0"));
                            }
                        }

                    }
                    // New reads these two fields when it writes UOM settings for the backup.
                    oAccountData.lUOMActionMask = objUomMask;
                    oAccountData.lUOMZoneOffset = objUOmData.UOMZoneOffset;

                    // The clone is taken before the name and template change, so it keeps the
                    // source GUID that becomes the template below.
                    oNewPanelData = oAccountData.Clone();
                    CLottery.Create();

                    // A fresh worklist GUID makes New insert a worklist record for the backup.
                    oAccountData.WorkListGUID = CUtility.GetGUID();

                    oAccountData.Name = GetUniquePanelName(oAccountData.Name, 0);

                    // A non-empty Template makes CreateNewAccountData copy the source's DAT rows
                    // and panel type, and makes New keep the source AccountID.
                    oAccountData.Template = ((CAccountData)oNewPanelData).GUID;
                    // New replaces the GUID with a new one; its return value is not used here.
                    New(oAccountData);
                }
            }
            catch (Exception oEx)
            {

                return false;
            }
            return true;
        }
    }
}
