/*
 * Keeps an in-memory list of cellular data plan rows and finds the first plan whose rule matches a
 * data amount. GetInstance creates one shared instance on first use and reloads it from the
 * CellularDataPlans table on every call. If a load fails, the shared instance is cleared and the
 * exception is raised again. GetDataPlanLookup scans the list in table order and acts only on the
 * less-than and greater-than rules.
 */
using System;
using System.Collections.Generic;
using RAMV.DataBaseManager;
using NamespaceDataStorage = RAMV.DataStorage;


namespace RAMV
{
    public class DataPlanLookup
    {
        /// <summary>
        /// Values run from 1 to 5 and are compared with the stored CompareOperatorType integer, so
        /// their order must match the stored codes.
        /// </summary>
        enum CompareOperator
        {
            [System.ComponentModel.Description("<")]
            LessThan = 1,

            [System.ComponentModel.Description(">")]
            GreaterThan,

            [System.ComponentModel.Description("=")]
            EqualTo,

            [System.ComponentModel.Description("<=")]
            LessThanOrEqualTo,

            [System.ComponentModel.Description("=>")]
            GreaterThanOrEqualTo,
        }


        /// <summary>
        /// The shared instance that GetInstance returns to all callers.
        /// </summary>
        private static DataPlanLookup sm_oCellularDataPlan = null;
        private List<RAMV.DataStorage.CCellularDataPlan> m_oCellularDataPLan = null;

        /// <summary>
        /// Constructor
        /// </summary>
        private DataPlanLookup()
        {
            m_oCellularDataPLan = new List<RAMV.DataStorage.CCellularDataPlan>();
        }

        /// <summary>
        /// Used to return the cellular data plan lookup
        /// </summary>
        /// <returns>Lookup containing the cellular data plans</returns>
        public static DataPlanLookup GetInstance()
        {
            try
            {
                if (sm_oCellularDataPlan == null)
                {
                    sm_oCellularDataPlan = new DataPlanLookup();
                }
                // Runs on every call, so each GetInstance call reads the table again and replaces
                // the list.
                sm_oCellularDataPlan.Initialize();
            }
            catch (Exception e)
            {
                // Clearing the instance makes the next call build a fresh one instead of reusing a
                // half-filled list.
                sm_oCellularDataPlan = null;
                throw e;
            }
            return sm_oCellularDataPlan;
        }

        /// <summary>
        /// Method to initialize the class and get the data from database
        /// </summary>
        internal void Initialize()
        {
            // The existing list is cleared first, then the rows are appended.
            m_oCellularDataPLan.Clear();
            // Each row becomes one plan through Create and LoadData, and the table's row order is
            // kept, which decides which rule wins.
            foreach (System.Data.DataRow objRow in CDatabaseManager.GetInstance().GetDataTable(TableType.CellularDataPlans).Rows)
            {
                RAMV.DataStorage.CCellularDataPlan objData = RAMV.DataStorage.CCellularDataPlan.Create();
                objData.LoadData(objRow);
                m_oCellularDataPLan.Add(objData);
            }
        }
        /// <summary>
        /// Gets the data plan lookup
        /// </summary>
        /// <param name="maxData">The max data.</param>
        /// <returns>data</returns>
        /// User Story  : 272599 & 410623

        public RAMV.DataStorage.CCellularDataPlan GetDataPlanLookup(Int32 maxData)
        {
            RAMV.DataStorage.CCellularDataPlan objDataPlan = null;
            try
            {
                // A null or empty list returns null, the same as no match.
                if (m_oCellularDataPLan != null && m_oCellularDataPLan.Count > 0)
                {
                    foreach (RAMV.DataStorage.CCellularDataPlan objData in m_oCellularDataPLan)
                    {
                        // Example: maxData 500 with plans [LessThan 100, GreaterThan 250]. 500 <
                        // 100 fails, 500 > 250 matches, so the second plan is returned. Rules with
                        // other operators never match.
                        switch (objData.CompareOperatorType)
                        {
                            case (int)CompareOperator.LessThan:
                                if (maxData < objData.DataPlan)
                                {
                                    objDataPlan = objData;
                                    // This break leaves only the switch; the check after the
                                    // switch ends the loop.
                                    break;
                                }
                                break;
                            case (int)CompareOperator.GreaterThan:
                                if (maxData > objData.DataPlan)
                                {
                                    objDataPlan = objData;
                                    break;
                                }
                                break;
                            default:
                                break;
                        }
                        if (objDataPlan != null)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any error during the scan returns null, just like finding no match.
                return null;
            }
            return objDataPlan;
        }
    }
}
