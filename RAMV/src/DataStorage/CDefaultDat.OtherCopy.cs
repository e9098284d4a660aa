/*
 * Holds the default data for one panel type: the type id, a panel data text and a PIF data file
 * text, which LoadData fills from a DataRow. Fields start at 0 or empty and keep those values when
 * their column is DBNull. The properties are plain get/set with no change tracking.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;
using RAMV.ResourceHandler;

namespace RAMV.DataStorage
{
	public class CDefaultDat : IData
	{		
		private int m_sPanelTypeID;
		private string m_sData;
        private string m_sPIFDataFile;

        private CDefaultDat()
        {
            m_sPanelTypeID = 0;
            m_sData = string.Empty;
            m_sPIFDataFile = string.Empty;
        }

        public static CDefaultDat Create()
        {
            return new CDefaultDat();
        }

		public int PanelTypeID
		{
			get { return m_sPanelTypeID; }
			set
			{					
				m_sPanelTypeID = value;
			}
		}

		public string Data
		{
			get { return m_sData; }
			set
			{					
				m_sData = value;
			}
		}

        public string PIFDataFile
        {
            get { return m_sPIFDataFile; }
            set
            {
                m_sPIFDataFile = value;
            }
        }

        /// <summary>
        /// The panel type id is parsed from the column's text, so it must read as a plain integer
        /// such as 12. Every column read here must exist in the row.
        /// </summary>
        public void LoadData(DataRow oDataRow)
		{
			if(oDataRow[Constants.COLUMN_PANELTYPEID] != DBNull.Value)
			{
				m_sPanelTypeID = Int32.Parse(oDataRow[Constants.COLUMN_PANELTYPEID].ToString());
			}
				
			if(oDataRow[Constants.COLUMN_PANELDATA] != DBNull.Value)
			{
				m_sData = oDataRow[Constants.COLUMN_PANELDATA].ToString();
			}

            if (oDataRow[Constants.COLUMN_PIFDATAFILE] != DBNull.Value)
            {
                m_sPIFDataFile = oDataRow[Constants.COLUMN_PIFDATAFILE].ToString();
            }
		}
	}
}
