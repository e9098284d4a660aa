/*
 * Creates, reads and updates panel account records and renders them into a grid, all through the
 * CDatabaseManager singleton. New first calls CreateNewAccountData, which assigns the account GUID
 * and PifDataFile name, copies DAT content and advances the stored Lottery counter. New then
 * inserts the Account row and, keyed by that GUID, the cellular, cloud mapping, UOM, PnlActs,
 * type-specific, work list and notes rows. Select loads an Account record and attaches the same
 * extras. Update writes them back with SetRecord, renames Links entries and moves the temporary
 * DAT file when the name changes. FillFlexObject walks the bound rows and blanks cells the panel's
 * reported capabilities rule out.
 */
namespace RAMV
{
    using RAMV.DataBaseManager;
    using RAMV.DataStorage;
    using RAMV.ExceptionHandler;
    using RAMV.GlobalSettings;
    using System;
    using System.Collections;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Abstract list over the "PnlAccounts" table. Subclasses inherit the create/select/update
    /// logic and the grid rendering, and may override Filter and AdvanceLocateFilter.
    /// </summary>
    public abstract class CAccountList : CBaseList
    {

        #region Class Members Declaration
        /// <summary>
        /// Eight flags set by the constructor: indices 0 to 4 true, 5 to 7 false.
        /// </summary>
        bool[] m_bOperationsSupport;
        #endregion Class Members Declaration

        /// <summary>
        /// Supplies localized text for Select's not-found message and for grid cells in
        /// FillFlexObject, which fetches it again before use.
        /// </summary>
        CResourceManger m_oResourceManger;

        /// <summary>
        /// Sets sTableName, which the TableName property returns, and fills the operation flags.
        /// </summary>
        public CAccountList()
            : base()
        {
            m_oResourceManger = CResourceManger.GetInstance();
            sTableName = "PnlAccounts";
            m_bOperationsSupport = new bool[8];
            // new bool[8] already holds false in every slot; the loop restates that before the
            // first five flags are switched on.
            for (int i = 0; i < m_bOperationsSupport.Length; i++)
            {
                m_bOperationsSupport[i] = false;
            }
            m_bOperationsSupport[0] = true;
            m_bOperationsSupport[1] = true;
            m_bOperationsSupport[2] = true;
            m_bOperationsSupport[3] = true;
            m_bOperationsSupport[4] = true;

        }


        /// <summary>
        /// oObjectData must be a CAccountData, or the first cast throws InvalidCastException.
        /// Returns the GUID that CreateNewAccountData assigns. IOException and its subclasses are
        /// logged, and the GUID is still returned, with rows written before the failure kept. Any
        /// other exception propagates to the caller.
        /// </summary>
        public override string New(object oObjectData)
        {
            try
            {
                // Must run before anything else: it sets GUID and PifDataFile, and every insert
                // below is keyed by that GUID.
                this.CreateNewAccountData((CAccountData)oObjectData);

                // oPanelAccountData and oObjectData are the same object, so AccountID changes made
                // in the catch block also reach the Account row inserted below.
                string strPanelGUID = ((CAccountData)oObjectData).GUID;
                CAccountData oPanelAccountData = (CAccountData)oObjectData;

                CPnlAcctsData oPnlAccountData = null;
                try
                {
                    // Looks for a PnlActs record already keyed by the fresh GUID. When none
                    // exists, the catch builds a new one with a type-dependent default AccountID.
                    oPnlAccountData = (CPnlAcctsData)CDatabaseManager.GetInstance().GetRecord(DataType.PnlActs, strPanelGUID);
                }

                catch (NoRecordException)
                {
                    // In every branch, AccountID is replaced only when Template equals d.dk.ys(),
                    // the same test CreateNewAccountData uses to pick its panel branch. Otherwise
                    // the AccountID the caller supplied is kept.
                    oPnlAccountData = CPnlAcctsData.Create();
                    // The branches test PanelType in order and the first match wins. Panel types
                    // in none of the listed groups fall to the final else and get d.dk.byv().
                    if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_Alarm ||
                        ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_Alarm_NA)
                    {
                        if (oPanelAccountData.Template == d.dk.ys())
                        {
                            oPanelAccountData.AccountID = d.dk.fgx();
                        }
                    }
                    else if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePaneliq4_Alarm ||
                      ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePaneliq4_Alarm_NA)
                    {
                        if (oPanelAccountData.Template == d.dk.ys())
                        {
                            oPanelAccountData.AccountID = d.dk.ys();
                        }
                    }

                    else if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_SLC ||
                        ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_SLC_NA ||
                        ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ2_SLC ||
                        ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ4_SLC ||
                        ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ4_SLC_NA ||
                        ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_CP ||
                        ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_CP_NA ||
                        ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG4020 ||
                        ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG4020_NA ||
                        ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG9020 ||
                        ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG9020_NA)
                    {
                        if (oPanelAccountData.Template == d.dk.ys())
                        {
                            oPanelAccountData.AccountID = d.dk.fgy();
                        }
                    }

                    else if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePaneliq4e_Alarm)
                    {
                        if (oPanelAccountData.Template == d.dk.ys())
                        {
                            oPanelAccountData.AccountID = d.dk.fgz();
                        }
                    }
                    else if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelFPD)
                    {
                        if (oPanelAccountData.Template == d.dk.ys())
                        {
                            oPanelAccountData.AccountID = d.dk.fha();
                        }
                    }
                    else
                    {
                        if (oPanelAccountData.Template == d.dk.ys())
                        {
                            oPanelAccountData.AccountID = d.dk.byv();
                        }
                    }
                    // Runs after whichever branch matched, so the new PnlActs record always
                    // carries the account's current AccountID and area 1.
                    oPnlAccountData.AccountID = oPanelAccountData.AccountID;
                    oPnlAccountData.AreaNumber = 1;
                }


                // Set on both paths, whether the record was found or freshly created, so the
                // PnlActs row always points at this account.
                oPnlAccountData.PanelGUID = ((CAccountData)oObjectData).GUID;
                // The Account row goes in before the dependent rows that reference its GUID.
                CDatabaseManager.GetInstance().InsertRecord(DataType.Account, oObjectData);

                // One PanelCellularData row is inserted per cellular entry, and only when the flag
                // is set and the list is non-null and non-empty.
                if (((CAccountData)oObjectData).IsCellularSupport == true && ((CAccountData)oObjectData).CellularData != null && ((CAccountData)oObjectData).CellularData.Count > 0)
                {
                    CCellularData oCellularData = null;
                    foreach (CCellularData item in ((CAccountData)oObjectData).CellularData)
                    {
                        oCellularData = item;
                        System.Data.DataRow oCellularRow = oCellularData.GetPanelCellularData(((CAccountData)oObjectData).GUID);
                        CDatabaseManager.GetInstance().InsertRecord(DataType.PanelCellularData, oCellularRow);
                    }
                }

                // Unlike Update, this path does not null-check AccountPanelMappingData, so callers
                // setting IsCloudBasedSupport must also supply the mapping object.
                if (((CAccountData)oObjectData).IsCloudBasedSupport == true)
                {
                    DataRow oCloudRow = ((CAccountData)oObjectData).AccountPanelMappingData.GetPanelCloudData(((CAccountData)oObjectData).GUID);
                    CDatabaseManager.GetInstance().InsertRecord(DataType.AccountPanelMapping, oCloudRow);
                }

                // A UOM settings row is written only when the global UOM display switch is on and
                // the panel type is in this list. The mask and zone offset come from the account
                // object.
                if (CUOMSettings.bShowUOM)
                {
                    if (oPanelAccountData.PanelType == (short)PanelTypes.ePanelMAP5200_UP ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelIQ8_Alarm_NA ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelMAP9200 ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelMAP8200M ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelMAP8200 ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelMAP5200_6000 ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelMAP5200_3000 ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelMAP4200_UP ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelIQ8_CP ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelIQ8_CP_NA ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelIQ8_SLC_NA ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelIQ8_SLC ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelIQ2_SLC ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelIQ4_SLC ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelIQ4_SLC_NA ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelBG4020_NA ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelBG4020 ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelBG9020 ||
                    oPanelAccountData.PanelType == (short)PanelTypes.ePanelBG9020_NA)
                    {

                        CUOMData oUOMData = CUOMData.Create();
                        oUOMData.ActionMask = oPanelAccountData.lUOMActionMask;
                        oUOMData.GUID = oPanelAccountData.GUID;
                        oUOMData.PanelID = (int)oPanelAccountData.PanelType;
                        oUOMData.UOMZoneOffset = oPanelAccountData.lUOMZoneOffset;
                        CDatabaseManager.GetInstance().InsertRecord(DataType.UOM_PanelSettings, oUOMData);
                    }
                }
                // Cuts AccountID at the first occurrence of d.dk.app(). For example, if the marker
                // first appears at index 4, only the first four characters are kept. A missing
                // marker leaves the ID whole. Any exception here, such as a null AccountID, is
                // swallowed and the ID is left unchanged.
                try
                {
                    int iIndex = oPnlAccountData.AccountID.IndexOf(d.dk.app());
                    if (iIndex >= 0)
                    {
                        // Only the PnlActs copy is shortened; the Account row inserted earlier
                        // keeps the full ID.
                        oPnlAccountData.AccountID = oPnlAccountData.AccountID.Substring(0, iIndex);
                    }
                }
                catch
                {
                }

                // Inserted after the trim above, so the stored PnlActs AccountID is the shortened
                // one.
                CDatabaseManager.GetInstance().InsertRecord(DataType.PnlActs, oPnlAccountData);
                // The two alarm variants each have their own extra-info writer, keyed by the
                // account GUID.
                if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_Alarm)
                {
                    ((CAccountData)oObjectData).UpdateEzInfo(oPanelAccountData.GUID);
                }
                if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_Alarm_NA)
                {
                    ((CAccountData)oObjectData).UpdateEzInfo_Net(oPanelAccountData.GUID);
                }
                
                // For these types, the remote app passcode is written only when the account marks
                // it as new, so an unchanged passcode is not rewritten.
                if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ4_SLC ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ4_SLC_NA ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_CP ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_CP_NA ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_SLC ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_SLC_NA ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ2_SLC ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG4020 ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG4020_NA ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG9020 ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG9020_NA)
                {
                    if (((CAccountData)oObjectData).IsRemotePasswordNew == true)
                    {
                        ((CAccountData)oObjectData).UpdateRemoteAppPasscode(oPanelAccountData.GUID, oPanelAccountData.PanelType);
                    }
                }
                // Only the first matching group runs. The SLC-family groups first load Account
                // table rows keyed by the PanelType text and pass that table by reference to their
                // writer.
                if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_CP ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_CP_NA)
                {
                    ((CAccountData)oObjectData).UpdateGV4Step4Info(oPanelAccountData.GUID);
                }
                else if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_SLC ||
                         ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_SLC_NA ||
                         ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ2_SLC)
                {
                    DataTable oDataRow = CDatabaseManager.GetInstance().GetDataTable(TableType.Account, ConditionType.Key, ((CAccountData)oObjectData).PanelType.ToString());
                    ((CAccountData)oObjectData).UpdateUS1BInfo(((CAccountData)oObjectData).GUID, ref oDataRow);
                }
                else if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG4020 ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG4020_NA ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG9020 ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG9020_NA)
                {
                    DataTable oDataRow = CDatabaseManager.GetInstance().GetDataTable(TableType.Account, ConditionType.Key, ((CAccountData)oObjectData).PanelType.ToString());
                    ((CAccountData)oObjectData).UpdateUS1B_V2Info(((CAccountData)oObjectData).GUID, ref oDataRow);
                }
                else if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ4_SLC ||
                         ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ4_SLC_NA)
                {
                    DataTable oDataRow = CDatabaseManager.GetInstance().GetDataTable(TableType.Account, ConditionType.Key, ((CAccountData)oObjectData).PanelType.ToString());
                    ((CAccountData)oObjectData).UpdateUS1AInfo(((CAccountData)oObjectData).GUID, ref oDataRow);
                }
                // A work list link is inserted only when WorkListGUID differs from d.dk.ys().
                if (((CAccountData)oObjectData).WorkListGUID != d.dk.ys())
                {
                    CDatabaseManager.GetInstance().InsertRecord(DataType.AccountWorkList, oObjectData);
                }
                // true selects the insert path in WritePanelNotes.
                this.WritePanelNotes((CAccountData)oObjectData, true);
                return ((CAccountData)oObjectData).GUID;
            }
            catch (DirectoryNotFoundException exc)
            {
                // DirectoryNotFoundException and FileNotFoundException both derive from
                // IOException, so all three handlers behave the same: show the error and return
                // the GUID.
                CErrorLog.GetInstance().ShowMessage(exc);
                return ((CAccountData)oObjectData).GUID;
            }
            catch (FileNotFoundException exc)
            {
                CErrorLog.GetInstance().ShowMessage(exc);
                return ((CAccountData)oObjectData).GUID;
            }
            catch (IOException exc)
            {
                CErrorLog.GetInstance().ShowMessage(exc);
                return ((CAccountData)oObjectData).GUID;
            }
        }

        /// <summary>
        /// Reads the first Lottery row, which throws if the table is empty, and derives PifDataFile
        /// from FileID + 1. It then assigns a new GUID, copies default or template DAT data under
        /// it, and saves FileID + 1 back. Failures are shown and rethrown.
        /// </summary>
        void CreateNewAccountData(CAccountData oAccountData)
        {
            string strDatabaseFolder = CGlobalSettings.GetDataBaseFolder();

            DataRow oRow = CDatabaseManager.GetInstance().GetDataTable(TableType.Lottery).Rows[0];
            CLottery oLottery = CLottery.Create();
            oLottery.LoadData(oRow);
            // FileID is turned into text and parsed back for the name format and for iFileNumber.
            string strFileNumber = oLottery.FileID.ToString();
            // MCM and ROVING sources use the formatted number plus d.dk.cbh(). IMPORTED uses the
            // account Name plus d.dk.fhc(). All others use the formatted number plus d.dk.fhc().
            // For example, a stored FileID of 41 formats 42.
            if (oAccountData.PanelSource == (int)CAccountData.PANEL_SOURCE.MCM ||
                oAccountData.PanelSource == (int)CAccountData.PANEL_SOURCE.ROVING)
            {
                oAccountData.PifDataFile = String.Format(d.dk.fhb(), int.Parse(strFileNumber) + 1) + d.dk.cbh();
            }
            else
                if (oAccountData.PanelSource == (int)CAccountData.PANEL_SOURCE.IMPORTED)
            {
                oAccountData.PifDataFile = oAccountData.Name + d.dk.fhc();
            }
            else
            {
                oAccountData.PifDataFile = String.Format(d.dk.fhb(), int.Parse(strFileNumber) + 1) + d.dk.fhc();
            }
            //Either Default template or Panel is selected..
            try
            {
                if (oAccountData.Template == d.dk.ys())//Panel
                {
                    // Looks up the panel type's row to find the DAT file name recorded for it.
                    DataTable oPanelTypesTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType);
                    // The row for this panel type must exist; Select returning no rows throws
                    // IndexOutOfRangeException, which the catch below reports and rethrows.
                    string strDATFileName = oPanelTypesTable.Select(d.dk.akl() + oAccountData.PanelType + "")[0][d.dk.cbg()].ToString();
                    // The CDefaultDat lookup is keyed by both panel type and that file name.
                    CDefaultDat oDefaultDatWhere = CDefaultDat.Create();
                    oDefaultDatWhere.PanelTypeID = (int)oAccountData.PanelType;
                    oDefaultDatWhere.PIFDataFile = strDATFileName;
                    CDefaultDat oDefaultDat = (CDefaultDat)CDatabaseManager.GetInstance().GetRecord(DataType.DefaultDat, oDefaultDatWhere);
                    // The GUID is assigned here, so the DAT rows written below and every row New
                    // writes later share it.
                    oAccountData.GUID = CUtility.GetGUID();
                    string strGUID = String.Empty;
                    string strData = String.Empty;
                    // When no default DAT exists, no DAT row is written, but the GUID is still set
                    // and the counter still advances.
                    if (oDefaultDat != null)
                    {
                        strGUID = oAccountData.GUID;
                        strData = oDefaultDat.Data;
                        this.WriteDATFileInDatabase(strGUID, strData);
                    }
                    int iFileNumber = int.Parse(strFileNumber);
                    // Advancing and saving the counter keeps the stored value in step with the
                    // name just built. With 41 stored, the name uses 42, 42 is saved, and the next
                    // account gets 43.
                    oLottery.FileID += 1;

                    CDatabaseManager.GetInstance().SetRecord(DataType.Lottery, oLottery);
                }
                else//Default Template
                {
                    // Picks PanelAccount rows matching a filter built from d.dk.fhd(), the
                    // template name and a closing quote. The first row supplies PanelType and the
                    // template name. An empty result throws IndexOutOfRangeException, which is
                    // reported and rethrown below.
                    DataRow[] oPIFDatatFileNames = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelAccount, ConditionType.Key, null).Select(d.dk.fhd() + oAccountData.Template + "'");
                    // PanelType is overwritten from the template here, so New's later type checks
                    // see the template's type.
                    oAccountData.PanelType = short.Parse(oPIFDatatFileNames[0][d.dk.akm()].ToString());
                    string strTemplateName = oPIFDatatFileNames[0][d.dk.bvk()].ToString();
                    DataTable oTemplateData = CDatabaseManager.GetInstance().GetDataTable(TableType.DAT, ConditionType.Key, strTemplateName);
                    oAccountData.GUID = CUtility.GetGUID();
                    string strGUID = String.Empty;
                    string strData = String.Empty;
                    if (oTemplateData != null)
                    {
                        // One DAT row is inserted per template DAT row, all under the same new
                        // GUID. A template with three rows produces three inserts.
                        foreach (DataRow oRow1 in oTemplateData.Rows)
                        {
                            strGUID = oAccountData.GUID;
                            strData = oRow1[d.dk.fhe()].ToString();
                            this.WriteDATFileInDatabase(strGUID, strData);
                        }
                    }
                    // The counter advances on this path too, though PifDataFile was already named
                    // from FileID + 1.
                    oLottery.FileID += 1;
                    CDatabaseManager.GetInstance().SetRecord(DataType.Lottery, oLottery);
                }
            }
            catch (Exception exc)
            {
                // The error is shown here, then rethrown with the original stack, so New only
                // catches it if it is an IOException.
                CErrorLog.GetInstance().ShowMessage(exc);
                throw;
            }
        }
        /// <summary>
        /// Inserts one DAT row holding the given data under the panel GUID. Any failure goes back
        /// to the caller.
        /// </summary>
        void WriteDATFileInDatabase(string GUID, string data)
        {
            try
            {
                CDAT oDAT = CDAT.Create();
                oDAT.PanelGUID = GUID;
                oDAT.Data = data;
                CDatabaseManager.GetInstance().InsertRecord(DataType.DAT, oDAT);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// oKey must be a string, as the casts require. Loads the Account record and attaches
        /// type-specific info, remote user support, cellular and cloud data. A NoRecordException
        /// from any step comes back as a new NoRecordException with a resource message and the
        /// original as its inner exception.
        /// </summary>
        public override object Select(object oKey)
        {
            try
            {
                object oPanelData = CDatabaseManager.GetInstance().GetRecord(DataType.Account, (string)oKey);
                // The two alarm variants use separate readers, matching the writers New and Update
                // call.
                if (((CAccountData)oPanelData).PanelType == (short)PanelTypes.ePanelIQ8_Alarm)
                {
                    ((CAccountData)oPanelData).GetEzInfo(oKey.ToString());
                }
                if (((CAccountData)oPanelData).PanelType == (short)PanelTypes.ePanelIQ8_Alarm_NA)
                {
                    ((CAccountData)oPanelData).GetEzInfo_Net(oKey.ToString());
                }

                // Only the first RemoteAccessSupport row is read. With no rows,
                // IsRemoteUserSupport keeps whatever GetRecord produced.
                DataTable oProductFeatures = CDatabaseManager.GetInstance().GetDataTable(TableType.RemoteAccessSupport, ConditionType.Key, (string)oKey);
                if (oProductFeatures != null && oProductFeatures.Rows.Count > 0)
                {
                    ((CAccountData)oPanelData).IsRemoteUserSupport = Convert.ToBoolean(oProductFeatures.Rows[0][d.dk.fhf()]);
                }

                // The panel type row holds the capability columns. DBNull in either column is
                // treated as false, so no cellular or cloud data is loaded.
                DataTable oDataRow = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType, ConditionType.Key, ((CAccountData)oPanelData).PanelType);

                if (oDataRow != null && oDataRow.Rows != null && oDataRow.Rows.Count > 0)
                {
                    if (oDataRow.Rows[0][d.dk.fhg()] != DBNull.Value && Convert.ToBoolean(oDataRow.Rows[0][d.dk.fhg()]) == true)
                    {
                        // The cellular load is cast to DataTable, so GetRecord must return a table
                        // for this data type.
                        DataTable oCellularData = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.PanelCellularData, (string)oKey);
                        if (oCellularData != null && oCellularData.Rows != null && oCellularData.Rows.Count > 0)
                        {
                            CCellularData oCellularPanelData = null;
                            // Each row is appended to the existing CellularData collection rather
                            // than replacing it.
                            foreach (DataRow oCellData in oCellularData.Rows)
                            {
                                oCellularPanelData = new CCellularData();
                                oCellularPanelData.LoadCellularData(oCellData);
                                ((CAccountData)oPanelData).CellularData.Add(oCellularPanelData);
                            }
                        }
                    }

                    if (oDataRow.Rows[0][d.dk.clp()] != DBNull.Value && Convert.ToBoolean(oDataRow.Rows[0][d.dk.clp()]) == true)
                    {
                        // Only the first mapping row is used, even if several exist.
                        DataTable oCloudData = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.AccountPanelMapping, (string)oKey);
                        if (oCloudData != null && oCloudData.Rows != null && oCloudData.Rows.Count > 0)
                        {
                            DataRow oCloudRow = oCloudData.Rows[0];

                            DataStorage.AccountPanelMapping oCloudPanelData = new DataStorage.AccountPanelMapping();

                            if (oCloudRow != null)
                            {
                                oCloudPanelData.LoadData(oCloudRow);
                            }

                            ((CAccountData)oPanelData).AccountPanelMappingData = oCloudPanelData;
                        }
                    }
                }
                // The same type groups as in New and Update, each calling the reader that matches
                // its writer. Only the first matching group runs.
                if (((CAccountData)oPanelData).PanelType == (short)PanelTypes.ePanelIQ8_CP || ((CAccountData)oPanelData).PanelType == (short)PanelTypes.ePanelIQ8_CP_NA)
                {
                    ((CAccountData)oPanelData).GetGV4Step4Info(oKey.ToString());
                }
                else if (((CAccountData)oPanelData).PanelType == (short)PanelTypes.ePanelIQ8_SLC ||
                        ((CAccountData)oPanelData).PanelType == (short)PanelTypes.ePanelIQ8_SLC_NA ||
                        ((CAccountData)oPanelData).PanelType == (short)PanelTypes.ePanelIQ2_SLC)
                {
                    ((CAccountData)oPanelData).GetUS1BInfo(oKey.ToString());
                }
                else if (((CAccountData)oPanelData).PanelType == (short)PanelTypes.ePanelBG4020 ||
                    ((CAccountData)oPanelData).PanelType == (short)PanelTypes.ePanelBG4020_NA ||
                    ((CAccountData)oPanelData).PanelType == (short)PanelTypes.ePanelBG9020 ||
                    ((CAccountData)oPanelData).PanelType == (short)PanelTypes.ePanelBG9020_NA)
                {
                    ((CAccountData)oPanelData).GetUS1B_V2Info(oKey.ToString());
                }
                else if (((CAccountData)oPanelData).PanelType == (short)PanelTypes.ePanelIQ4_SLC ||
                         ((CAccountData)oPanelData).PanelType == (short)PanelTypes.ePanelIQ4_SLC_NA)
                {
                    ((CAccountData)oPanelData).GetUS1AInfo(oKey.ToString());
                }

                return oPanelData;
            }
            catch (NoRecordException exc)
            {
                throw new NoRecordException(m_oResourceManger.GetResourceString(d.dk.fhh(), d.dk.fhi()), exc);
            }
        }

        /// <summary>
        /// Writes the account back with SetRecord, then updates the sibling rows. Work list and
        /// notes rows are inserted if no existing row is found. When the name changed ignoring
        /// case, Update rewrites Links records and, except for MCM and ROVING sources, moves the
        /// DAT file in the temp folder.
        /// </summary>
        public override void Update(object oObjectData)
        {
            string outputFileName = d.dk.ys();
            string tempFile = d.dk.ys();
            // tempFile is captured before PifDataFile is rebuilt below, so it names the file as it
            // was before this update.
            tempFile = CGlobalSettings.GetTempDATFolder() + ((CAccountData)oObjectData).PifDataFile;

            // Sources other than MCM and ROVING always get PifDataFile rebuilt from the current
            // Name plus d.dk.fhc(). For example, renaming an account rebuilds it from the new
            // name.
            if (((CAccountData)oObjectData).PanelSource != (int)CAccountData.PANEL_SOURCE.MCM &&
                            ((CAccountData)oObjectData).PanelSource != (int)CAccountData.PANEL_SOURCE.ROVING)
            {
                ((CAccountData)oObjectData).PifDataFile = ((CAccountData)oObjectData).Name + d.dk.fhc();
            }
            // The Account row is written before the sibling rows keyed by its GUID.
            CDatabaseManager.GetInstance().SetRecord(DataType.Account, oObjectData);

            if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_Alarm)
            {
                ((CAccountData)oObjectData).UpdateEzInfo(((CAccountData)oObjectData).GUID);
            }
            if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_Alarm_NA)
            {
                ((CAccountData)oObjectData).UpdateEzInfo_Net(((CAccountData)oObjectData).GUID);
            }

            // SetRecord is used here, so existing cellular rows are updated rather than new ones
            // inserted.
            if (((CAccountData)oObjectData).IsCellularSupport == true && ((CAccountData)oObjectData).CellularData != null && ((CAccountData)oObjectData).CellularData.Count > 0)
            {
                CCellularData oCellularData = null;
                foreach (CCellularData item in ((CAccountData)oObjectData).CellularData)
                {
                    oCellularData = item;
                    DataRow oCellularRow = oCellularData.GetPanelCellularData(((CAccountData)oObjectData).GUID);
                    CDatabaseManager.GetInstance().SetRecord(DataType.PanelCellularData, oCellularRow);
                }
            }

            // Unlike New, the mapping object is null-checked here, so a cloud account without
            // mapping data skips this write.
            if (((CAccountData)oObjectData).IsCloudBasedSupport == true && ((CAccountData)oObjectData).AccountPanelMappingData != null)
            {
                DataRow oCloudRow = ((CAccountData)oObjectData).AccountPanelMappingData.GetPanelCloudData(((CAccountData)oObjectData).GUID);
                CDatabaseManager.GetInstance().SetRecord(DataType.AccountPanelMapping, oCloudRow);
            }

            // Only the first matching group runs. The SLC-family groups first load Account table
            // rows keyed by the PanelType text and pass that table by reference to their writer.
            if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_CP ||
                ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_CP_NA)
            {
                ((CAccountData)oObjectData).UpdateGV4Step4Info(((CAccountData)oObjectData).GUID);
            }
            else if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_SLC ||
                     ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ8_SLC_NA ||
                     ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ2_SLC)
            {
                DataTable oDataRow = CDatabaseManager.GetInstance().GetDataTable(TableType.Account, ConditionType.Key, ((CAccountData)oObjectData).PanelType.ToString());
                ((CAccountData)oObjectData).UpdateUS1BInfo(((CAccountData)oObjectData).GUID, ref oDataRow);
            }
            else if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG4020_NA ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG4020 ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG9020 ||
                    ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelBG9020_NA)
            {
                DataTable oDataRow = CDatabaseManager.GetInstance().GetDataTable(TableType.Account, ConditionType.Key, ((CAccountData)oObjectData).PanelType.ToString());
                ((CAccountData)oObjectData).UpdateUS1B_V2Info(((CAccountData)oObjectData).GUID, ref oDataRow);
            }
            else if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ4_SLC ||
                     ((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelIQ4_SLC_NA)
            {
                DataTable oDataRow = CDatabaseManager.GetInstance().GetDataTable(TableType.Account, ConditionType.Key, ((CAccountData)oObjectData).PanelType.ToString());
                ((CAccountData)oObjectData).UpdateUS1AInfo(((CAccountData)oObjectData).GUID, ref oDataRow);
            }
            // The SetRecord always runs. Only when it reports zero affected rows and WorkListGUID
            // differs from d.dk.ys() is a new link inserted.
            if (CDatabaseManager.GetInstance().SetRecord(DataType.AccountWorkList, oObjectData) == 0 &&
                ((CAccountData)oObjectData).WorkListGUID != d.dk.ys())
            {
                CDatabaseManager.GetInstance().InsertRecord(DataType.AccountWorkList, oObjectData);
            }
            // false selects the update path; WritePanelNotes falls back to an insert if no notes
            // row exists yet.
            this.WritePanelNotes((CAccountData)oObjectData, false);

            // FPD accounts also get their PnlActs AccountID rewritten after the main update.
            if (((CAccountData)oObjectData).PanelType == (short)PanelTypes.ePanelFPD)
            {
                this.UpdateFPDAccountNumber((CAccountData)oObjectData);
            }

            // The comparison ignores case, so renaming "abc" to "ABC" skips the Links rewrite and
            // the file move. OrigName and Name must both be non-null.
            if (((CAccountData)oObjectData).OrigName.ToUpper() != ((CAccountData)oObjectData).Name.ToUpper())
            {
                try
                {
                    // Each pass rewrites one Links record found by OrigName, setting Caption to
                    // the new name and Key to the new name wrapped in two copies of d.dk.zb(). The
                    // loop has no other exit: it stops only when GetRecord throws
                    // NoRecordException, so each SetRecord must leave its record no longer found
                    // by OrigName.
                    while (true)
                    {
                        ArrayList alLocationValues = new ArrayList();
                        alLocationValues.Add(((CAccountData)oObjectData).OrigName);
                        CLinksData oLinksData = (CLinksData)CDatabaseManager.GetInstance().GetRecord(DataType.Links, alLocationValues);
                        oLinksData.Caption = ((CAccountData)oObjectData).Name;
                        oLinksData.Key = d.dk.zb() + ((CAccountData)oObjectData).Name + d.dk.zb();
                        CDatabaseManager.GetInstance().SetRecord(DataType.Links, oLinksData);

                    }
                }
                catch (NoRecordException)
                { 

                }
            }

            // MCM and ROVING accounts keep their numbered PifDataFile, so there is no file to
            // move.
            if (((CAccountData)oObjectData).PanelSource == (int)CAccountData.PANEL_SOURCE.MCM ||
                            ((CAccountData)oObjectData).PanelSource == (int)CAccountData.PANEL_SOURCE.ROVING)
            {
                return;
            }


            if (((CAccountData)oObjectData).OrigName.ToUpper() != ((CAccountData)oObjectData).Name.ToUpper())
            {
                // File.Move does not overwrite, so any existing file at the new name is deleted
                // first. File.Delete ignores a missing file, but File.Move throws if tempFile does
                // not exist.
                outputFileName = CGlobalSettings.GetTempDATFolder() + ((CAccountData)oObjectData).PifDataFile;
                File.Delete(outputFileName);
                File.Move(tempFile, outputFileName);

            }


        }

        /// <summary>
        /// Copies the base class's match conditions into a string array. Any element that is not a
        /// string makes ToArray throw InvalidCastException.
        /// </summary>
        public override string[] LocateMatchConditions
        {
            get
            {
                return (string[])m_oMatchConditions.ToArray(Type.GetType("System.String"));
            }
        }
        /// <summary>
        /// Returns "PnlAccounts", set in the constructor.
        /// </summary>
        public override string TableName
        {
            get { return sTableName; }
        }

        /// <summary>
        /// Keeps one notes row of type 2 per panel in step with PanelNotes. It inserts when asked
        /// to or when no row exists, updates an existing row, and deletes when PanelNotes equals
        /// d.dk.ys().
        /// </summary>
        void WritePanelNotes(CAccountData oAccountData, bool bInsertRecord)
        {
            CSystemNotesData oSystemNotesData = null;

            oSystemNotesData = CSystemNotesData.Create();
            oSystemNotesData.PanelGUID = oAccountData.GUID;
            oSystemNotesData.NoteTypeID = 2;
            oSystemNotesData.NoteHeader = d.dk.fhj();
            oSystemNotesData.Memo = oAccountData.PanelNotes;

            ArrayList alNotePanelKey;
            // On the update path, a missing row turns the call into an insert; any other exception
            // from GetRecord propagates.
            if (!bInsertRecord)
            {
                try
                {
                    alNotePanelKey = new ArrayList();
                    alNotePanelKey.Add(oAccountData.GUID.ToString());
                    alNotePanelKey.Add(oSystemNotesData.NoteTypeID);

                    CDatabaseManager.GetInstance().GetRecord(DataType.SystemNotes, alNotePanelKey);

                }
                catch (NoRecordException)
                {
                    bInsertRecord = true;
                }
            }

            // Outcomes: insert with notes present calls InsertRecord; update with notes present
            // calls SetRecord. Notes equal to d.dk.ys() reach DeleteRecord on either path,
            // including from New.
            if (bInsertRecord && oAccountData.PanelNotes != d.dk.ys())
            {
                CDatabaseManager.GetInstance().InsertRecord(DataType.SystemNotes, oSystemNotesData);
            }
            else
            {
                if (!bInsertRecord && oAccountData.PanelNotes != d.dk.ys())
                {
                    CDatabaseManager.GetInstance().SetRecord(DataType.SystemNotes, oSystemNotesData);
                }
                else
                {
                    ArrayList alNotePanelKeys = new ArrayList();
                    alNotePanelKeys.Add(oAccountData.GUID);
                    alNotePanelKeys.Add(oSystemNotesData.NoteTypeID);
                    CDatabaseManager.GetInstance().DeleteRecord(DataType.SystemNotes, alNotePanelKeys);
                }
            }
        }

        /// <summary>
        /// Rebuilds the FPD account's PnlActs AccountID from its current AccountID and writes it as
        /// a PnlActsUpdate with area 1.
        /// </summary>
        private void UpdateFPDAccountNumber(CAccountData oAccountData)
        {
            CPnlAcctsData oPnlAccountData = null;
            oPnlAccountData = CPnlAcctsData.Create();
            // Only IDs shorter than 10 characters are rewritten; at most the first 4 characters
            // are kept.
            if (oAccountData.AccountID.Length < 10)
            {
                // Example: "123456" keeps "1234" and "12" stays "12". The kept part is then
                // prefixed with d.dk.fgx().
                oPnlAccountData.AccountID = oAccountData.AccountID.Substring(0, Math.Min(4, oAccountData.AccountID.Length));
                oPnlAccountData.AccountID = d.dk.fgx() + oPnlAccountData.AccountID;
                oPnlAccountData.AreaNumber = 1;
                oPnlAccountData.PanelGUID = oAccountData.GUID;
                CDatabaseManager.GetInstance().SetRecord(DataType.PnlActsUpdate, oPnlAccountData);
            }
        }

        /// <summary>
        /// Fixed at true for this class and any subclass that does not override it.
        /// </summary>
        public override bool IsPanelOrTemplateAccount
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Grid row 0 and column 0 are skipped: grid row r shows binding record r - 1, and data
        /// columns start at 1. Moving Position to read each record leaves the binding manager on
        /// record nRows - 2 afterwards.
        /// </summary>
        public override SFlexArray FillFlexObject(SFlexArray ovsFlexArray, int nRows, int nCols, BindingManagerBase oBindingManagerBase)
        {

            m_oResourceManger = CResourceManger.GetInstance();

            // Both names refer to separate fetches of the PanelType table: one resolves the system
            // type column, the other the product info column.
            DataTable oPanelColorDataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType);
            DataTable prodInfoDataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType);
            DataTable hardwareDataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelVersion);

            for (int iRecordCount = 1; iRecordCount < nRows; iRecordCount++)
            {
                oBindingManagerBase.Position = iRecordCount - 1;
                DataRow dataRow = ((DataRowView)oBindingManagerBase.Current).Row;

                bool bExternal = false;
                bool bPanelSupportsModel_INTL_US = true;
                bool bIsCloudPanel = false;


                // The row is marked external when its d.dk.ana() column text equals d.dk.alm().
                // External rows have most capability-dependent cells blanked.
                if (dataRow[d.dk.ana()].ToString() == d.dk.alm())
                {
                    bExternal = true;
                }

                Array myArray = null;
                // The panel type comes from the row's d.dk.akm() column. A non-zero hr means the
                // request failed, and every flag below is then set without reading myArray.
                long hr = CPanelDataView.RequestInfo(int.Parse(dataRow[d.dk.akm()].ToString()), ref myArray);

                // When the request fails, both IsModel1 and IsModel2024 are true, so
                // bPanelSupportsModel_INTL_US ends false and the model-dependent cells are
                // blanked.
                bool IsModel1 = hr != 0 || !(bool)myArray.GetValue((Int32)PANEL_DATA.MODEL1);
                bool IsModel2024 = hr != 0 || !(bool)myArray.GetValue((Int32)PANEL_DATA.MODEL2024);

                // The row counts as supporting the model only when the request succeeded and at
                // least one of the MODEL1 and MODEL2024 entries is true.
                if (IsModel1 && IsModel2024)
                {
                    bPanelSupportsModel_INTL_US = false;
                }
                else
                {
                    bPanelSupportsModel_INTL_US = true;
                }

                // A failed request counts as cloud-capable here, so the cloud-gated cell at 724 is
                // not blanked on that account.
                bIsCloudPanel = hr != 0 || (bool)myArray.GetValue((int)PANEL_DATA.IS_CLOUD_SUPPORTED);

                // Width is reset for every record, so after the loop it is 100 times the number of
                // printed columns in the last record.
                ovsFlexArray.Width = 0;
                // j counts skipped columns so printed ones pack to the left. If column 2 of 1..4
                // is not printed, columns 1, 3 and 4 land in grid columns 1, 2 and 3.
                int j = 0;
                for (int iColumnCount = 1; iColumnCount < nCols; iColumnCount++)
                {
                    object objColumnValue = dataRow[iColumnCount];
                    // Both flags depend only on the record. Each is true when the request failed
                    // or its entry in myArray is false, and true means the related cells are
                    // blanked.
                    bool isLEKSupported = hr != 0 || !(bool)myArray.GetValue((Int32)PANEL_DATA.IS_LEK_SUPPORTED);
                    bool isRemoteAppSupported = hr != 0 || !(bool)myArray.GetValue((Int32)PANEL_DATA.IS_IP_EZSETUP_SUPPORTED);
                    if (((SListDetails)m_oListDetails[iColumnCount]).PrintStatusFlag)
                    {
                        string strFieldName = ((SListDetails)m_oListDetails[iColumnCount]).DatabaseFieldName;

                        if (strFieldName == d.dk.ddf())
                        {  //Hardware Version 
                            string sHardwareVer = objColumnValue.ToString();
                            // The hardware version is matched in PanelVersion by a filter built
                            // from d.dk.daq(), the raw value and a closing quote. With no match, a
                            // resource string is shown instead.
                            DataRow[] oRows = hardwareDataTable.Select(d.dk.daq() + sHardwareVer + "'");
                            if (oRows.Length > 0)
                                objColumnValue = oRows[0][d.dk.ww()].ToString();
                            else
                                objColumnValue = m_oResourceManger.GetResourceString(d.dk.ebf(), d.dk.ebg());
                            if (bExternal || !bPanelSupportsModel_INTL_US || IsModel2024)
                                objColumnValue = d.dk.ys();
                        }
                        else if (strFieldName == d.dk.fhk())
                        {
                            //System Type 
                            string sColourVer = objColumnValue.ToString();
                            string strSQLString = d.dk.ceh() + sColourVer;
                            // When no panel type row matches, the raw column value is kept before
                            // the blanking tests.
                            DataRow[] oRows = oPanelColorDataTable.Select(strSQLString);
                            if (oRows.Length > 0)
                                objColumnValue = oRows[0][d.dk.wq()].ToString() + d.dk.fhu() + oRows[0][d.dk.ww()];
                            if (bExternal || !bPanelSupportsModel_INTL_US)
                                objColumnValue = d.dk.ys();
                            if (isRemoteAppSupported)
                                objColumnValue = d.dk.ys();
                        }
                        else if (strFieldName == d.dk.dci())
                        {
                            string strSQLString = d.dk.fhv() + objColumnValue.ToString();
                            DataRow[] oRows = prodInfoDataTable.Select(strSQLString);
                            if (oRows.Length > 0)
                                objColumnValue = oRows[0][d.dk.wq()].ToString() + d.dk.fhu() + oRows[0][d.dk.ww()];
                            else
                                objColumnValue = m_oResourceManger.GetResourceString(d.dk.fhw(), d.dk.fhx());
                            // The product info cell stays only for non-external rows whose panel
                            // reports cloud support, or whose request failed.
                            if (bExternal || !bIsCloudPanel)
                                objColumnValue = d.dk.ys();
                        }
                        else if (strFieldName == d.dk.fhl())
                        {
                            // d.dk.auc() is prefixed before parsing, and bit 16 is tested before
                            // bit 32. If the parsed number is 48, both bits are set and the bit 16
                            // text wins.
                            int iWire4Flag = int.Parse(d.dk.auc() + objColumnValue.ToString());

                            if ((iWire4Flag & 16) == 16)
                            {
                                objColumnValue = m_oResourceManger.GetResourceString(d.dk.fep(), d.dk.egf());
                            }
                            else if ((iWire4Flag & 32) == 32)
                            {
                                objColumnValue = m_oResourceManger.GetResourceString(d.dk.fen(), d.dk.egf());
                            }
                            else
                            {
                                objColumnValue = m_oResourceManger.GetResourceString(d.dk.fel(), d.dk.egf());
                            }
                            if (bExternal || !bPanelSupportsModel_INTL_US || IsModel2024)
                                objColumnValue = d.dk.ys();
                        }
                        else if (strFieldName == d.dk.fhm())
                        {
                            // Bit 8 is tested before bit 2, so a parsed value of 10 shows the bit
                            // 8 text.
                            int iWire4Flag = int.Parse(d.dk.auc() + objColumnValue.ToString());
                            if ((iWire4Flag & 8) == 8)
                            {
                                objColumnValue = m_oResourceManger.GetResourceString(d.dk.fej(), d.dk.egf());
                            }
                            else if ((iWire4Flag & 2) == 2)
                            {
                                objColumnValue = m_oResourceManger.GetResourceString(d.dk.feh(), d.dk.egf());
                            }
                            else
                            {
                                objColumnValue = m_oResourceManger.GetResourceString(d.dk.fef(), d.dk.egf());
                            }
                            if (bExternal || !bPanelSupportsModel_INTL_US || IsModel2024)
                                objColumnValue = d.dk.ys();
                        }
                        else if (strFieldName == d.dk.fhn())
                        {
                            // This column reads bit 2 and the next reads bit 1 of the same kind of
                            // value, each choosing between the d.dk.fhy() and d.dk.fhz() texts. A
                            // parsed 3 gives the d.dk.fhy() text in both.
                            int iMode = int.Parse(d.dk.auc() + objColumnValue.ToString());
                            if ((iMode & 2) == 2)
                            {
                                objColumnValue = m_oResourceManger.GetResourceString(d.dk.fhy(), d.dk.egf());
                            }
                            else
                            {
                                objColumnValue = m_oResourceManger.GetResourceString(d.dk.fhz(), d.dk.egf());
                            }
                            if (bExternal || !bPanelSupportsModel_INTL_US || IsModel2024)
                                objColumnValue = d.dk.ys();
                        }
                        else if (strFieldName == d.dk.fho())
                        {
                            int iMode = int.Parse(d.dk.auc() + objColumnValue.ToString());
                            if ((iMode & 1) == 1)
                            {
                                objColumnValue = m_oResourceManger.GetResourceString(d.dk.fhy(), d.dk.egf());
                            }
                            else
                            {
                                objColumnValue = m_oResourceManger.GetResourceString(d.dk.fhz(), d.dk.egf());
                            }
                            if (bExternal || !bPanelSupportsModel_INTL_US || IsModel2024)
                                objColumnValue = d.dk.ys();
                        }
                        else if (strFieldName == d.dk.aox())
                        { //Default PIF PanelID
                            // This column is only rewritten by text replacement; it is never
                            // blanked by capability flags.
                            objColumnValue = objColumnValue.ToString().Replace(d.dk.fia(), d.dk.ehy());
                        }
                        else if (strFieldName == d.dk.fhp())
                        {
                            if (bExternal || !bPanelSupportsModel_INTL_US || IsModel2024)
                                objColumnValue = d.dk.ys();
                        }
                        else if (strFieldName == d.dk.ddi())
                        {
                            // Blanked only on model support; external rows keep this value.
                            if (!bPanelSupportsModel_INTL_US)
                            {
                                objColumnValue = d.dk.ys();
                            }
                        }
                        else if (strFieldName == d.dk.fhq())
                        {
                            if (bExternal || !bPanelSupportsModel_INTL_US)
                                objColumnValue = d.dk.ys();
                            if (isRemoteAppSupported)
                                objColumnValue = d.dk.ys();
                        }
                        else if (strFieldName == d.dk.apj())
                        {
                            // Commas become line breaks, so "a,b" shows on two lines.
                            objColumnValue = objColumnValue.ToString().Replace(',', '\n');
                            if (bExternal || !bPanelSupportsModel_INTL_US)
                                objColumnValue = d.dk.ys();
                        }
                        else if (strFieldName == d.dk.dce() ||
                                 strFieldName == d.dk.fhr() ||
                                 strFieldName == d.dk.dcg() ||
                                 strFieldName == d.dk.fhs() ||
                                 strFieldName == d.dk.vw() ||
                                 strFieldName == d.dk.fht() ||
                                 strFieldName == d.dk.xa() ||
                                 strFieldName == d.dk.xd())
                        {
                            if (isLEKSupported)
                                objColumnValue = d.dk.ys();
                        }

                        // Values that are empty after trimming show d.dk.cmn(); other values are
                        // written untrimmed. Each printed column gets a fixed width of 100.
                        ovsFlexArray.TextMatrix[iRecordCount, iColumnCount - j] = objColumnValue.ToString().Trim() == String.Empty ? d.dk.cmn() : objColumnValue.ToString();
                        ovsFlexArray.ColWidth[iColumnCount - j] = 100;
                        ovsFlexArray.Width += 100;
                    }
                    else
                    {
                        j++;
                    }
                }
            }
            return ovsFlexArray;
        }

        /// <summary>
        /// The base version filters nothing and returns 0; subclasses may override it.
        /// </summary>
        public virtual long Filter(CFilterDataPanel oFilterData)
        {
            return 0;
        }

        /// <summary>
        /// The base version returns d.dk.ys() as its filter text; subclasses may override it.
        /// </summary>
        public virtual string AdvanceLocateFilter(CLocateDialog.AdvanceOptions oFilterData)
        {
            return d.dk.ys();
        }

        /// <summary>
        /// Builds a six-column row for the account. Only the first column gets the GUID; the others
        /// get d.dk.ys() twice, false twice and null. The row comes from NewRow and is never added
        /// to the table's Rows.
        /// </summary>
        public DataRow GetPanelCloudData(CAccountData oAccountData)
        {
            DataTable oDatatable = new DataTable();
            DataRow dr = oDatatable.NewRow();

            oDatatable.Columns.Add(d.dk.cbj());
            oDatatable.Columns.Add(d.dk.cbk());
            oDatatable.Columns.Add(d.dk.fib());
            oDatatable.Columns.Add(d.dk.cbm());
            oDatatable.Columns.Add(d.dk.cbn());
            oDatatable.Columns.Add(d.dk.cbo());

            dr[d.dk.cbj()] = oAccountData.GUID;
            dr[d.dk.cbk()] = d.dk.ys();
            dr[d.dk.fib()] = d.dk.ys();
            dr[d.dk.cbm()] = false;
            dr[d.dk.cbn()] = false;
            dr[d.dk.cbo()] = null;

            return dr;

        }
    }
}
