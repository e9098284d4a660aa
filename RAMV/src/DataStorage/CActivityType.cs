using System;
using System.Data;
using RAMV.RAMVTypeLib;
using RAMV.ResourceHandler;

namespace RAMV.DataStorage
{
    /// <summary>
    /// Describes one activity type: its id, identifier and display text, status and parent type.
    /// LoadData fills it from a DataRow and passes the code-name and display-code columns through
    /// the shared resource manager, then clears Dirty. The only writable state is LogEnabled, which
    /// maps onto Status as 0 or 1 and sets Dirty when it changes.
    /// </summary>
    public class CActivityType : IData
	{
       
		private short					m_iActivityTypeID;
		private string					m_sIdentifier;
		private short					m_iStatus;
		private string					m_sDisplayCode;
		private short                   m_iParent;
		private bool					m_bDirty;
        private CResourceManger         m_oResourceManger;

        /// <summary>
        /// Numeric fields start at -1. An unloaded type therefore reports LogEnabled as true and
        /// Root as false, since neither check matches -1.
        /// </summary>
        private CActivityType()
        {
            m_oResourceManger = CResourceManger.GetInstance();
            m_iActivityTypeID = -1;
            m_sIdentifier = string.Empty;
            m_iStatus = -1;
            m_sDisplayCode = string.Empty;
            m_iParent = -1;
            m_bDirty = false;
        }

        public static CActivityType Create()
        {
            return new CActivityType();
        }

        /// <summary>
        /// The type id, code name, display code and parent id columns are read without a DBNull
        /// check, so a null type id or parent id throws in Int16.Parse. Only status is optional,
        /// and it keeps -1 when null. Each GetResourceString call receives the column text as both
        /// of its arguments.
        /// </summary>
        public void LoadData(DataRow oDataRow)
        {
            m_iActivityTypeID    = Int16.Parse(oDataRow[Constants.COLUMN_TYPEID].ToString());
            m_sIdentifier        = m_oResourceManger.GetResourceString(oDataRow[Constants.COLUMN_CODENAME].ToString(), oDataRow[Constants.COLUMN_CODENAME].ToString());
            if(oDataRow[Constants.COLUMN_STATUSCODE] != DBNull.Value)
                m_iStatus            = Int16.Parse(oDataRow[Constants.COLUMN_STATUSCODE].ToString());
            m_sDisplayCode       = m_oResourceManger.GetResourceString(oDataRow[Constants.COLUMN_DISPLAYCODE].ToString(), oDataRow[Constants.COLUMN_DISPLAYCODE].ToString());
            m_iParent            = Int16.Parse(oDataRow[Constants.COLUMN_PARENTTYPEID].ToString());
            m_bDirty             = false;
        }

		
        // property
        public short ActivityTypeID
        {
            get { return m_iActivityTypeID; }
        }
        public string Identifier
        {
            get { return m_sIdentifier; }
        }
        public string DisplayCode
        {
            get { return m_sDisplayCode; }
        }
        public short Status
        {
            get { return m_iStatus; }
        }
        /// <summary>
        /// Any status other than 0 counts as enabled, including an unloaded -1. Setting the same
        /// state does nothing. A real change stores 1 or 0 and marks the type dirty. For example, a
        /// status of 2 set to true stays 2, because it already reads as enabled.
        /// </summary>
        public bool LogEnabled
        {
            get
            {
                if (m_iStatus == 0) return false;
                return true;
            }
            set
            {
                if (LogEnabled != value)
                {
                    if (value == true)
                    {
                        m_bDirty = true;
                        m_iStatus = 1;
                    }
                    else
                    {
                        m_bDirty = true;
                        m_iStatus = 0;
                    }
                }
            }
       }
        public bool Dirty
        {
            get { return this.m_bDirty; }
        }
        /// <summary>
        /// A parent id of 0 marks a top-level type; RootNode returns the raw parent id.
        /// </summary>
        public bool Root
        {
            get { return this.m_iParent == 0; }
        }
        public short RootNode
        {
            get { return this.m_iParent; }
        }
    }
}
