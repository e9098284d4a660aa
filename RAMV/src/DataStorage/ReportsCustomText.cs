/*
 * Collects up to three custom text values from a row into a list of strings.
 */
using RAMV.RAMVTypeLib;
using System;
using System.Collections.Generic;
using System.Data;

namespace RAMV.DataStorage
{
    public class ReportsCustomText : IData
    {
        private List<String> m_lstCustomText = new List<String>();

        private ReportsCustomText()
        {
        }

        public static ReportsCustomText Create()
        {
            return new ReportsCustomText();
        }
        /// <summary>
        /// Each call appends to the same list rather than replacing it.
        /// </summary>
        public void LoadData(System.Data.DataRow oDataRow)
        {
            /*Different Tables such as Dealer,Contract and others has three text fields, represented as CustomText1, CustomText2, and CustomText3.*/

            for (int i= 1; i <= 3; i++)
            {
                // The column key combines DBConstants.fn_CustomText1 with the counter 1 to 3. Null
                // columns are skipped, so the list holds 0 to 3 entries and an entry's position
                // does not show which column it came from.
                if (oDataRow[DBConstants.fn_CustomText1 + i] != System.DBNull.Value)
                {
                    m_lstCustomText.Add( Convert.ToString(oDataRow[DBConstants.fn_CustomText1 + i]));
                }
            }
        }

        public List<string> LstCustomText
        {
            get { return m_lstCustomText; }
            set { m_lstCustomText = value; }
        }
    }
}
