/*
 * Loads panels that are due a firmware update from the database manager, turns the rows into a
 * bindable list of PanelFWMapping, filters that list in memory and writes single panel selections
 * back. GetData calls GetPanelFWUpdateDetails and keeps only panels whose firmware differs from
 * PanelFWMapping.SelectedFirmwareVersion. It then stores the list in the static PanelInfoDataSet,
 * which FilterData reads, so GetData must succeed before FilterData can return anything.
 * GetPanelFirmwareStatusInfo checks separately whether any unattended update has a tracked status.
 * Every method logs its exceptions and returns null, -1 or false instead of throwing.
 */
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;
using RAMV.DataStorage;
using RalsaRa;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace RAMV
{
    public class BulkPanelConfigureFWSendDBOperation
    {
        public CLogFileManager logobj;
        /// <summary>
        /// Grows by one each time GetPanelFWUpdateDetails gets back a table with rows, so it counts
        /// successful queries, not panels.
        /// </summary>
        public int unattendedConfiguredCount;
        private CDatabaseManager objDataBaseManager;
        private BindingList<PanelFWMapping> objPanelFWMappingCollection;
        /// <summary>
        /// Static, so one list is shared by every instance. It holds the last list GetData built
        /// from a non-empty query.
        /// </summary>
        private static BindingList<PanelFWMapping> PanelDataSet;
        private static BulkPanelConfigureFWSendDBOperation objbulkPanelConfigureFWSend;
        /// <summary>
        /// Backs IsFirmwareUpdateOccured. This class only ever sets it to true.
        /// </summary>
        private bool m_bisFirmwareUpdateOccured;

        public static BindingList<PanelFWMapping> PanelInfoDataSet
        {
            get { return PanelDataSet; }
            set { PanelDataSet = value; }
        }

        public bool IsFirmwareUpdateOccured
        {
            get { return m_bisFirmwareUpdateOccured; }
            set
            {
                m_bisFirmwareUpdateOccured = value;
            }
        }

        public BulkPanelConfigureFWSendDBOperation()
        {
            logobj = CLogFileManager.GetInstance();
            objDataBaseManager = RAMV.DataBaseManager.CDatabaseManager.GetInstance();
        }

        /// <summary>
        /// Fetches the panel firmware info data
        /// </summary>
        public BindingList<PanelFWMapping> GetData(string panelSelectionGroup)
        {
            try
            {
                // When the query returns null or no rows, the collection is not rebuilt. The
                // method then returns whatever this instance built on an earlier call, or null on
                // the first call, and PanelInfoDataSet keeps its old value.
                DataTable PanelInfoDetailDataTable = GetPanelFWUpdateDetails(panelSelectionGroup);
                if (PanelInfoDetailDataTable != null && PanelInfoDetailDataTable.Rows.Count > 0)
                {
                    objPanelFWMappingCollection = new BindingList<PanelFWMapping>();
                    for (int index = 0; index < PanelInfoDetailDataTable.Rows.Count; index++)
                    {
                        DataRow panelDetailInfoRow = PanelInfoDetailDataTable.Rows[index];
                        // A mapping is created for every row, but only rows that pass the version
                        // check below are loaded and kept.
                        PanelFWMapping objPanelFWMapping = PanelFWMapping.Create();
                        // Skips panels that already run the selected version. If the selected
                        // version is "2.1", a row with "2.1" is dropped and a row with "2.0" is
                        // kept. Convert.ToString turns a DBNull version into an empty string, so
                        // such rows are kept.
                        if (Convert.ToString(panelDetailInfoRow[ResourceID.CFirmwareVersion]) !=
                            PanelFWMapping.SelectedFirmwareVersion)
                        {
                            objPanelFWMapping.LoadData(panelDetailInfoRow);
                            objPanelFWMappingCollection.Add(objPanelFWMapping);
                        }
                    }
                    // Publishes the list to the shared static so FilterData can query it later.
                    PanelInfoDataSet = objPanelFWMappingCollection;
                }
                return objPanelFWMappingCollection;
            }
            catch (Exception ex)
            {
                logobj.WriteExceptionLog(ex, ResourceID.BulkPanelConfigureFWSendDBOperation, ResourceID.GetData);
                return null;
            }
        }

        public DataTable GetPanelFWStatusData(string sSerchCondition)
        {
            DataTable objFetchDetailTable = new DataTable();
            try
            {
                // Passes the caller's condition through unchanged as a key condition. Any failure
                // is logged and gives null, not the empty table created above.
                objFetchDetailTable = objDataBaseManager.GetDataTable(TableType.FirmwarePanelFilter, ConditionType.Key, sSerchCondition);
                return objFetchDetailTable;
            }
            catch (Exception ex)
            {
                logobj.WriteExceptionLog(ex, ResourceID.BulkPanelConfigureFWSendDBOperation, ResourceID.GetPanelFWStatusData);
                return null;
            }
        }

        public bool GetPanelFirmwareStatusInfo()
        {
            DataTable objFetchDetailTable = new DataTable();
            try
            {
                ArrayList FetchFWDetailAL = new ArrayList();
                // The first condition matches the six tracked firmware statuses, from initiated to
                // aborted, passed as short codes. The second restricts it to the unattended update
                // selection type. Both go to the database manager as a list condition.
                FetchFWDetailAL.Add(string.Format(ResourceID.FetchDetailCondition, (short)PanelStatus.FWSTATUS_INITIATED, (short)PanelStatus.FWSTATUS_INPROGRESS,
                    (short)PanelStatus.FWSTATUS_SUCCESS, (short)PanelStatus.FWSTATUS_FAILED,(short)PanelStatus.FWSTATUS_ABORTINPROGRESS,(short)PanelStatus.FWSTATUS_ABORTED));
                FetchFWDetailAL.Add(string.Format(ResourceID.FetchDetailCondition1,(short)PanelSelectionType.UnattendedUpdate));
                objFetchDetailTable = objDataBaseManager.GetDataTable(TableType.FirmwareUpdateStatusData, ConditionType.List, FetchFWDetailAL);
                if(objFetchDetailTable != null && objFetchDetailTable.Rows.Count > 0)
                {
                    // The flag is only raised here, never cleared. Once one call has found rows,
                    // later calls return true even if their query finds none.
                    IsFirmwareUpdateOccured = true;
                }
                return IsFirmwareUpdateOccured;
            }
            catch (Exception ex)
            {
                logobj.WriteExceptionLog(ex, ResourceID.BulkPanelConfigureFWSendDBOperation, ResourceID.GetPanelFWStatusData);
                return false;
            }
        }

        public DataTable GetPanelFWUpdateDetails(string panelGroup)
        {
            try
            {
                ArrayList oColumnName = new ArrayList();
                // A non-numeric group makes Convert.ToInt32 throw, which is logged and returns
                // null. A null string converts to 0. A group that is neither FIRE nor INTRUSION
                // leaves the condition list empty, and the query runs with no condition.
                if (Convert.ToInt32(panelGroup) == (int)PanelSelectionGroup.FIRE)
                {
                    oColumnName.Add(string.Format(ResourceID.StandardDetailCondition, (short)PanelStatus.FWSTATUS_INITIATED,
                         (short)PanelStatus.FWSTATUS_INPROGRESS));
                }
                else if (Convert.ToInt32(panelGroup) == (int)PanelSelectionGroup.INTRUSION)
                {
                    // Intrusion panels are matched on the finished or aborting statuses: success,
                    // failed, abort in progress and aborted. Fire panels are matched on initiated
                    // and in progress.
                    oColumnName.Add(string.Format(ResourceID.StandardIdsDetailCondition, (short)PanelStatus.FWSTATUS_SUCCESS,
                         (short)PanelStatus.FWSTATUS_FAILED, (short)PanelStatus.FWSTATUS_ABORTINPROGRESS, (short)PanelStatus.FWSTATUS_ABORTED));
                }
                DataTable PanelInfoDataTable = objDataBaseManager.GetDataTable(TableType.BulkPanelFWUpdate, ConditionType.List, oColumnName);
                if (PanelInfoDataTable != null && PanelInfoDataTable.Rows.Count > 0)
                {
                    unattendedConfiguredCount++;
                }
                return PanelInfoDataTable;
            }
            catch (Exception ex)
            {
                logobj.WriteExceptionLog(ex, ResourceID.BulkPanelConfigureFWSendDBOperation, ResourceID.GetPanelFWConfigData);
                return null;
            }
        }

        public BindingList<PanelFWMapping> FilterData(string panelNamefilterInput,string panelTypeFilterInput, string firmwareVersionFilterInput)
        {
            try
            {
                // If GetData has not yet stored a list, PanelInfoDataSet is null. The query then
                // throws, and the method returns null.
                var filterResult = from d in PanelInfoDataSet.AsEnumerable()
                                   select d;
                if (!string.IsNullOrEmpty(panelNamefilterInput))
                {
                    // Filters combine with AND and use case-sensitive string Contains. For
                    // example, name "North" and version "3" keep only panels whose name contains
                    // "North" and whose version contains "3".
                    filterResult = filterResult.Where(d => d.PanelName.Contains(panelNamefilterInput));
                }

                // The panel type filter is also skipped when its value equals the CEmptyString
                // resource.
                if (!string.IsNullOrEmpty(panelTypeFilterInput) && panelTypeFilterInput != ResourceID.CEmptyString)
                {
                    filterResult = filterResult.Where(d => d.PanelType.Contains(panelTypeFilterInput));
                }

                if (!string.IsNullOrEmpty(firmwareVersionFilterInput))
                {
                    filterResult = filterResult.Where(d => d.CurrentFirmwareVersion.Contains(firmwareVersionFilterInput));
                }

                // Returns a new list, so adding or removing items does not change
                // PanelInfoDataSet. The PanelFWMapping objects themselves are the same ones.
                return new BindingList<PanelFWMapping>(filterResult.ToList());
            }
            catch(Exception ex)
            {
                logobj.WriteExceptionLog(ex, ResourceID.BulkPanelConfigureFWSendDBOperation, ResourceID.FilterDataMethod);
                return null;
            }
        }

        public int UpdatePanelSelectionDetailstoDB(PanelFWMapping objPanelMapping)
        {
            try
            {
                // Returns SetRecord's result as it is. Any exception is logged and turned into -1.
                return objDataBaseManager.SetRecord(DataType.BulkPanelFWUpdate,objPanelMapping);
            }
            catch (Exception ex)
            {
                logobj.WriteExceptionLog(ex, ResourceID.BulkPanelConfigureFWSendDBOperation, ResourceID.FilterDataMethod);
                return -1;
            }
        }
    }
}
