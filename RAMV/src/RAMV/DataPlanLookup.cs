namespace RAMV
{
    using System;
    using System.Collections.Generic;

    using RAMV.DataBaseManager;
    using RAMV.DataStorage;

    /// <summary>
    /// This Class will store all CellularDataPlans from the database.
    /// </summary>
    public class DataPlanLookup
    {
        #region Fields

        /// <summary>
        /// Single shared instance of the DataPlanLookup.
        /// </summary>
        private static DataPlanLookup sm_oCellularDataPlan = null;

        /// <summary>
        /// To store all items dataplan in the database
        /// </summary>
        private System.Collections.Generic.List<CCellularDataPlan> m_oCellularDataPLan;
        #endregion

        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="DataPlanLookup"/> class from being created.
        /// </summary>
        private DataPlanLookup()
        {
            // The list is created once here and later only cleared and refilled, so it is never
            // null after construction.
            this.m_oCellularDataPLan = new List<RAMV.DataStorage.CCellularDataPlan>();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns a DataPlanLookup instance that has been initialized with the list of Looked Up Values
        /// </summary>
        /// <returns>DataPlanLookup instance</returns>
        public static DataPlanLookup GetInstance()
        {
            try
            {
                if (sm_oCellularDataPlan == null)
                {
                    sm_oCellularDataPlan = new DataPlanLookup();
                }

                // The list is reloaded from the database on every call, not only when the instance
                // is first created, so each caller sees the current table contents.
                sm_oCellularDataPlan.Initialize();
            }
            catch (Exception ex)
            {
                // Clearing the shared instance means the next call builds a new one and reloads it
                // rather than reusing a partly loaded list.
                sm_oCellularDataPlan = null;
                throw ex;
            }

            return sm_oCellularDataPlan;
        }

        /// <summary>
        /// This function load all the CellularDataPlan from the database.
        /// </summary>        
        internal void Initialize()
        {
            // Clearing first keeps repeated loads from adding the same rows a second time.
            this.m_oCellularDataPLan.Clear();

            foreach (System.Data.DataRow hRow in CDatabaseManager.GetInstance().GetDataTable(TableType.CellularDataPlan).Rows)
            {
                CCellularDataPlan oCellularDataPlan = RAMV.DataStorage.CCellularDataPlan.Create();
                oCellularDataPlan.LoadData(hRow);
                this.m_oCellularDataPLan.Add(oCellularDataPlan);
            }
        }

        /// <summary>
        ///  This function returns the DataPlan item based on passed in parameter
        /// </summary>
        /// <param name="maxData"> To get CellularDataPlan to use based on max data that specified in the maintenance.</param>
        /// <returns>Return null or CCellularDataPlan item</returns>
        public CCellularDataPlan GetDataPlanLookup(int maxData)
        {
            CCellularDataPlan oCellularDataPlanLookup = null;
            try
            {
                // With an empty list, no row matches and the method returns null.
                if (this.m_oCellularDataPLan != null && this.m_oCellularDataPLan.Count > 0)
                {
                    // Get the data plan matching the current condition
                    foreach (CCellularDataPlan oCellulerDataPlanLookup in this.m_oCellularDataPLan)
                    {
                        // compare, to get correct Result
                        switch (oCellulerDataPlanLookup.CompareOperatorType)
                        {
                            // Rows are tried in list order, which is the order the table returned
                            // them, and the first row whose test passes is returned, so rows that
                            // overlap depend on that order. For example, with maxData 500, a row
                            // "LessThan 1000" returns at once when listed before a row
                            // "GreaterThan 100".
                            case (int)CompareOperator.LessThan:
                                if (maxData < oCellulerDataPlanLookup.DataPlan)
                                {
                                    oCellularDataPlanLookup = oCellulerDataPlanLookup;
                                    return oCellularDataPlanLookup;
                                }

                                break;

                            // Both tests are strict, so a maxData equal to a plan's limit matches
                            // neither branch of that row. Rows using any other operator value are
                            // passed over without a match.
                            case (int)CompareOperator.GreaterThan:
                                if (maxData > oCellulerDataPlanLookup.DataPlan)
                                {
                                    oCellularDataPlanLookup = oCellulerDataPlanLookup;
                                    return oCellularDataPlanLookup;
                                }

                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // The result is null when no row's comparison holds or when an exception is caught
            // above.
            return oCellularDataPlanLookup;
        }
        #endregion

        /// <summary>
        /// Used to determine what comparison should be used when comparing the
        /// value with what is in the Lookup table
        /// </summary>
        private enum CompareOperator
        {
            /// <summary>
            /// Compare Value &lt; Reference Value
            /// </summary>
            LessThan = 1,

            /// <summary>
            /// Compare Value &gt; Reference Value
            /// </summary>
            GreaterThan = 2,

            /// <summary>
            /// Compare Value = Reference Value
            /// </summary>
            EqualTo = 3,

            /// <summary>
            /// Compare Value &lt;= Reference Value
            /// </summary>
            LessThanOrEqualTo = 4,

            /// <summary>
            /// Compare Value &gt;= Reference Value
            /// </summary>
            GreaterThanOrEqualTo = 5
        }
    }
}
