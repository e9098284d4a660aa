/*
 * Wraps reporting-destination reads and writes, supervision-time lookups and encryption-key
 * loading in a common logging pattern. Each method writes an entry log through the shared log
 * manager, then delegates to the database manager singleton, the encryption settings singleton or
 * a supervision-time helper. On failure it writes an exception log and rethrows, so callers still
 * see the error. The integer results of the write methods are whatever SetRecord returns, passed
 * through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Net_CustomUI;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RalsaRa;
using f;

namespace RAMVMain
{  
    public class CReportingDestinationDBOperation
    {        
        /// <summary>
        /// Set once in the constructor and used by every method, including the catch blocks, so an
        /// instance without it cannot log failures.
        /// </summary>
        private CLogFileManager logInfo;
        
        public CReportingDestinationDBOperation()
        {
            try
            {
                logInfo = CLogFileManager.GetInstance();
            }
            catch (Exception exceptionRethrow)
            {
                throw exceptionRethrow;
            }
        }
        
        #region "Get Instruction from DB"
        public CReportingDestinationData GetReportingDestinationInstruction()
        {
            try
            {
               logInfo.WriteLog(dp.aer(), dp.aes(), dp.aet());
                CReportingDestinationData reportingDestinationData;
                // A fresh object is created before the query, so the caller gets an unloaded
                // object rather than null when the table is null or has no rows.
                reportingDestinationData = CReportingDestinationData.Create();
                DataTable destinationDetails = CDatabaseManager.GetInstance().GetDataTable(TableType.ReportingDestinationInstruction);

                if (destinationDetails != null && destinationDetails.Rows.Count > 0)
                {
                    // Only the first row is loaded; any further rows are ignored.
                    reportingDestinationData.LoadReportingDestinationData(destinationDetails.Rows[0]);
                }
                return reportingDestinationData;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, dp.aer(), dp.aes());
                throw ex;
            }
        }
        #endregion

        #region "Update Instruction in DB"
        public int UpdateReportingDestinationInstruction(CReportingDestinationData objreportingDestinationData)
        {
            // Stays 0 only until SetRecord returns, because a failure rethrows instead of reaching
            // the return.
            int iInstructionUpdateResult = 0;
            try
            {
                logInfo.WriteLog(dp.aer(), dp.aeu(), dp.aev());
                iInstructionUpdateResult = CDatabaseManager.GetInstance().SetRecord(DataType.ReportingDestinationInstruction, objreportingDestinationData);
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, dp.aer(), dp.aeu());
                throw ex;
            }
            return iInstructionUpdateResult;
        }
        #endregion

        #region "Delete Instruction in DB"
        public int DeleteReportingDestinationInstruction(CReportingDestinationData objreportingDestinationData)
        {
            //record should not be deleted from Reporting Destination Data Table 
            int iDesinationTableDeleteResult = 0;

            try
            {
                logInfo.WriteLog(dp.aer(), dp.aew(), dp.aex());
                // Issues the same SetRecord call with the same data type as
                // UpdateReportingDestinationInstruction, so what gets written depends entirely on
                // the passed object.
                iDesinationTableDeleteResult = CDatabaseManager.GetInstance().SetRecord(DataType.ReportingDestinationInstruction, objreportingDestinationData);
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, dp.aer(), dp.aew());
                throw ex;
            }
            return iDesinationTableDeleteResult;
        }
        #endregion

        #region "SupervisionTimeDetails"
        public void LoadSupervisionTimeDetails(ref string[] supervisionIDData, ref string[] supervisionNameData)
        {
            var iPanelID = dp.aey();
            try
            {
               logInfo.WriteLog(dp.aer(), dp.aez(), dp.afa());
                var svisionList = new clsSupervisionTime();
                // The helper takes names before IDs, the reverse of this method's parameter order,
                // and fills the caller's arrays through the ref parameters.
                svisionList.GetSuperVisionArr(ref supervisionNameData, ref supervisionIDData, iPanelID);
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, dp.aer(), dp.aez());
                throw ex;
            }
        }
        #endregion

        #region " Load Encryption Keys"
        public List<CEncryptionData> GetEncryptionKeyValues(int aesKeyValue)
        {
            try
            {
                logInfo.WriteLog(dp.aer(), dp.afb(), dp.afc());
                // The key value is passed on unchanged, and the returned list goes straight back
                // to the caller.
                return CEncryptionSettings.GetInstance().GetEncryptionKeys(aesKeyValue);
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, dp.aer(), dp.afb());
                throw ex;
            }
        }
        #endregion

        #region "Update Instruction Activation Status in DB"
        public int UpdateInstructionActivationStatus(CReportingDestinationData objreportingDestinationData)
        {
            int iInstructionUpdateResult = 0;
            try
            {
                logInfo.WriteLog(dp.aer(), dp.afd(), dp.afe());
                // Differs from the update method only in the ReportingDestinationActivationStatus
                // data type, which selects what SetRecord writes for the same object.
                iInstructionUpdateResult = CDatabaseManager.GetInstance().SetRecord(DataType.ReportingDestinationActivationStatus, objreportingDestinationData);
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, dp.aer(), dp.afd());
                throw ex;
            }
            return iInstructionUpdateResult;
        }
        #endregion
    }
}
