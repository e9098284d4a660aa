/*
 * Holds one cellular data plan: id, name, included data and text, poll rate, acknowledgement wait,
 * retry count, compare operator and plan value. Instances come from Create. LoadData fills them
 * from a DataRow, skips DBNull columns and does not touch Dirty. Each property setter marks the
 * plan dirty only when its value changes, except CompareOperatorType, which assigns without
 * tracking.
 */
using System;
using System.Data;
using RAMV.ResourceHandler;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	public class CCellularDataPlan : IData
	{		
		
		private int			m_sDataPlanID;	
		private string		m_sDataPlanName;		
		private string		m_sIncludedData;
		private string		m_sIncludedText;
		private string		m_sPollRate;
		private int			m_AckWaitTime;
		private int			m_RetryCount;
		private int			m_CompareOperator;
		private int			m_DataPlan;
        private bool        m_bDirty;

        /// <summary>
        /// Every field starts at zero or empty, so an unloaded plan reports id 0 and an empty name.
        /// </summary>
        private CCellularDataPlan()
        {
            m_sDataPlanID = 0;
            m_sDataPlanName = string.Empty;
            m_sIncludedData = string.Empty;
            m_sIncludedText = string.Empty;
            m_sPollRate = string.Empty;
            m_AckWaitTime = 0;
            m_RetryCount = 0;
            m_CompareOperator = 0;
            m_DataPlan = 0;
            m_bDirty = false;
        }

        public static CCellularDataPlan Create()
        {
            return new CCellularDataPlan();
        }

		/// <summary>
		/// Numeric columns are parsed from their text with Int32.Parse, so each cell must read as a
		/// plain integer. 30 parses, but 30.5 or an empty string throws FormatException. Text
		/// columns such as poll rate are kept as they are, without parsing. Every listed column
		/// must exist in the row.
		/// </summary>
		public void LoadData(DataRow oDataRow)
		{
			if(oDataRow[Constants.COLUMN_DATAPLANID] != DBNull.Value)
			{
				m_sDataPlanID    = Int32.Parse(oDataRow[Constants.COLUMN_DATAPLANID].ToString());
			}	
				
			if(oDataRow[Constants.COLUMN_DATAPLANNAME] != DBNull.Value)
			{
				m_sDataPlanName = oDataRow[Constants.COLUMN_DATAPLANNAME].ToString();
			}
			
			if(oDataRow[Constants.COLUMN_INCLUDEDDATA] != DBNull.Value)
			{
				m_sIncludedData = oDataRow[Constants.COLUMN_INCLUDEDDATA].ToString();
			}
			
			if(oDataRow[Constants.COLUMN_INCLUDEDTEXT] != DBNull.Value)
			{
				m_sIncludedText = oDataRow[Constants.COLUMN_INCLUDEDTEXT].ToString();
			}
			
			if(oDataRow[Constants.COLUMN_POLLRATE] != DBNull.Value)
			{
				m_sPollRate = oDataRow[Constants.COLUMN_POLLRATE].ToString();
			}
			
			if(oDataRow[Constants.COLUMN_ACKWAITTIME] != DBNull.Value)
			{
				m_AckWaitTime = Int32.Parse(oDataRow[Constants.COLUMN_ACKWAITTIME].ToString());
			}					
			
			if(oDataRow[Constants.COLUMN_RETRYCOUNT] != DBNull.Value)
			{
				m_RetryCount = Int32.Parse(oDataRow[Constants.COLUMN_RETRYCOUNT].ToString());
			}

			if(oDataRow[Constants.COLUMN_COMPAREOPERATORTYPE] != DBNull.Value)
			{
				m_CompareOperator = Int32.Parse(oDataRow[Constants.COLUMN_COMPAREOPERATORTYPE].ToString());
			}			

			if(oDataRow[Constants.COLUMN_DATAPLAN] != DBNull.Value)
			{
				m_DataPlan = Int32.Parse(oDataRow[Constants.COLUMN_DATAPLAN].ToString());
			}			
			
		}
			
		public int DataPlanID
		{
			get { return m_sDataPlanID; }		
			set
			{
				if(m_sDataPlanID	!= value)
				{
                    m_bDirty = true;
					m_sDataPlanID = value;
				}
			}
		}		
		
		public string DataPlanName
		{
			get { return m_sDataPlanName; }		
			set
			{
				if(m_sDataPlanName	!=  value)
				{
                    m_bDirty = true;
					m_sDataPlanName = value;
				}
			}
		}

		public string IncludedData
		{
			get { return m_sIncludedData; }		
			set
			{
				if(m_sIncludedData	!= value)
				{
                    m_bDirty = true;
					m_sIncludedData = value;
				}
			}
		}			

		public string IncludedText
		{
			get { return m_sIncludedText; }		
			set
			{
				if(m_sIncludedText	!= value)
				{
                    m_bDirty = true;
					m_sIncludedText	= value;
				}
			}
		}						

		public string PollRate
		{
			get { return m_sPollRate; }		
			set
			{
				if(m_sPollRate	!= value)
				{
                    m_bDirty = true;
					m_sPollRate	 = value;
				}
			}
		}			

		public int AckWaitTime		
		{
			get { return m_AckWaitTime; }		
			set
			{
				if(m_AckWaitTime	!= value)
				{
                    m_bDirty = true;
					m_AckWaitTime	 = value;
				}
			}
		}
		
		public int RetryCount
		{
			get { return m_RetryCount; }		
			set
			{
				if(m_RetryCount	!=	value)
				{
                    m_bDirty = true;
					m_RetryCount = value;
				}
			}
		}

		public int DataPlan
		{
			get { return m_DataPlan; }		
			set
			{
				if(m_DataPlan	!=	value)
				{
                    m_bDirty = true;
					m_DataPlan = value;
				}
			}
		}
		
        /// <summary>
        /// Callers clear this after saving, since LoadData never resets it; a fresh plan from
        /// Create starts at false.
        /// </summary>
        public bool Dirty
        {
            get { return m_bDirty; }
            set { m_bDirty = value; }
        }

        /// <summary>
        /// Unlike the other properties, this setter neither checks for a change nor sets Dirty, so
        /// editing only the operator leaves the plan looking unchanged.
        /// </summary>
        public int CompareOperatorType
        {
            get { return m_CompareOperator; }
            set { m_CompareOperator = value; }
        }
	}
}
