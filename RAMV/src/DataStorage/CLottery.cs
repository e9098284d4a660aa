/*
 * Holds eighteen integer IDs, such as OperatorID, PanelID, EntID and UserGrpPnlAcctsID, read from
 * a DataRow, plus a Dirty flag. Every ID setter sets Dirty only when the new value differs from
 * the stored one, while LoadData writes the fields directly and leaves Dirty alone. So a caller
 * can load a row, change IDs through the properties, and read Dirty to see whether any ID changed
 * since the flag was last cleared.
 */
using System;

namespace RAMV.DataStorage
{
	public class CLottery : RAMV.RAMVTypeLib.IData
	{
		#region private members

		private System.Int32 m_iOperatorID;
		private System.Int32 m_iPanelID;
		private System.Int32 m_iTemplateID;
		private System.Int32 m_iGroupID;
		private System.Int32 m_iHistoryID;
		private System.Int32 m_iAccountID;
		private System.Int32 m_iActivityID;
		private System.Int32 m_iLinkID;
		private System.Int32 m_iFileID;
		private System.Int32 m_iTimeWindowID;
		private System.Int32 m_iWorkListID;
		private System.Int32 m_iWorkActionID;
		private System.Int32 m_iEntID;
		private System.Int32 m_iUserID;
		private System.Int32 m_iHolidayID;
		private System.Int32 m_iScheduleID;
		private System.Int32 m_iUserGroupID;
		private System.Int32 m_iUserGrpPnlAcctsID;

		/// <summary>
		/// Turned true by any ID setter that changes a value; only the Dirty setter and the
		/// constructor ever set it false.
		/// </summary>
		private bool m_bDirty;

		#endregion
		#region constructor
		/// <summary>
		/// All IDs start at 0 and Dirty at false; the constructor is private, so Create is the only
		/// way in.
		/// </summary>
		private CLottery()
		{
            m_iOperatorID = 0;
            m_iPanelID = 0;
            m_iTemplateID = 0;
            m_iGroupID = 0;
            m_iHistoryID = 0;
            m_iAccountID = 0;
            m_iActivityID = 0;
            m_iLinkID = 0;
            m_iFileID = 0;
            m_iTimeWindowID = 0;
            m_iWorkListID = 0;
            m_iWorkActionID = 0;
            m_iEntID = 0;
            m_iUserID = 0;
            m_iHolidayID = 0;
            m_iScheduleID = 0;
            m_iUserGroupID = 0;
            m_iUserGrpPnlAcctsID = 0;

            m_bDirty = false;
		}

		public static CLottery Create()
		{
			return new CLottery();
		}
		#endregion

		#region public methods
		/// <summary>
		/// Each column is checked for DBNull and, if present, parsed with int.Parse from its text;
		/// a null column leaves the field at 0 or its earlier value. Fields are assigned directly
		/// rather than through the setters, so loading a row never sets Dirty. Non-numeric text or
		/// a value outside int range throws, and the fields parsed before it keep their new values.
		/// </summary>
		public void LoadData(System.Data.DataRow oDataRow)
		{
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqsl] != System.DBNull.Value)
			{
				m_iOperatorID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqsl].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqrf] != System.DBNull.Value)
			{
				m_iPanelID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqrf].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqsm] != System.DBNull.Value)
			{
				m_iTemplateID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqsm].ToString());
			}
			// This is the same VarList column name that CFirmwareData reads for ModuleID.
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqua] != System.DBNull.Value)
			{
				m_iGroupID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqua].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqsn] != System.DBNull.Value)
			{
				m_iHistoryID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqsn].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqoj] != System.DBNull.Value)
			{
				m_iAccountID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqoj].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqso] != System.DBNull.Value)
			{
				m_iActivityID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqso].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqsp] != System.DBNull.Value)
			{
				m_iLinkID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqsp].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqsq] != System.DBNull.Value)
			{
				m_iFileID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqsq].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqsr] != System.DBNull.Value)
			{
				m_iTimeWindowID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqsr].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqss] != System.DBNull.Value)
			{
				m_iWorkListID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqss].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqsx] != System.DBNull.Value)
			{
				m_iWorkActionID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqsx].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqsf] != System.DBNull.Value)
			{
				m_iEntID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqsf].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqrs] != System.DBNull.Value)
			{
				m_iUserID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqrs].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqnn] != System.DBNull.Value)
			{
				m_iHolidayID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqnn].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqnv] != System.DBNull.Value)
			{
				m_iScheduleID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqnv].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqro] != System.DBNull.Value)
			{
				m_iUserGroupID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqro].ToString());
			}
			if(oDataRow[RAMVTypeLib.VarList.STRING__rcqsy] != System.DBNull.Value)
			{
				m_iUserGrpPnlAcctsID = int.Parse(oDataRow[RAMVTypeLib.VarList.STRING__rcqsy].ToString());
			}

		}
		#endregion

		#region public properties
		/// <summary>
		/// Settable in both directions: assigning false resets tracking, and the next ID setter
		/// that changes a value turns it true again.
		/// </summary>
		public bool Dirty
		{
			get { return m_bDirty; }
			set { m_bDirty = value; }
		}

		/// <summary>
		/// Example: with OperatorID 5, assigning 5 leaves Dirty unchanged, while assigning 7 stores
		/// 7 and sets Dirty true.
		/// </summary>
		public System.Int32 OperatorID
		{
			get{return m_iOperatorID;}
			set{
				if(m_iOperatorID != value)
				{
					m_bDirty = true;
					m_iOperatorID = value;
				}}
		}
		
		/// <summary>
		/// Same compare-then-store rule as OperatorID: an equal value is ignored and does not touch
		/// Dirty.
		/// </summary>
		public System.Int32 PanelID
		{
			get{return m_iPanelID;}
			set
			{
				if(m_iPanelID != value)
				{
					m_bDirty = true;
					m_iPanelID = value;
				}
			}
		}
		
		public System.Int32 TemplateID
		{
			get
			{
				return m_iTemplateID;
			}
			set
			{
				if(m_iTemplateID != value)
				{
					m_bDirty = true;
					m_iTemplateID = value;
				}
			}
		}
		
		public System.Int32 GroupID
		{
			get
			{
				return m_iGroupID;
			}
			set
			{
				if(m_iGroupID != value)
				{
					m_bDirty = true;
					m_iGroupID = value;
				}
			}
		}
		
		/// <summary>
		/// An int here, unlike the string HistoryID of CHistoryData.
		/// </summary>
		public System.Int32 HistoryID
		{
			get
			{
				return m_iHistoryID;
			}
			set
			{
				if(m_iHistoryID != value)
				{
					m_bDirty = true;
					m_iHistoryID = value;
				}
			}
		}

		public System.Int32 AccountID
		{
			get
			{
				return m_iAccountID;
			}
			set
			{
				if(m_iAccountID != value)
				{
					m_bDirty = true;
					m_iAccountID = value;
				}
			}
		}

		public System.Int32 ActivityID
		{
			get
			{
				return m_iActivityID;
			}
			set
			{
				if(m_iActivityID != value)
				{
					m_bDirty = true;
					m_iActivityID = value;
				}
			}
		}
		
		public System.Int32 LinkID
		{
			get
			{
				return m_iLinkID;
			}
			set
			{
				if(m_iLinkID != value)
				{
					m_bDirty = true;
					m_iLinkID = value;
				}
			}
		}
		
		public System.Int32 FileID
		{
			get
			{
				return m_iFileID;
			}
			set
			{
				if(m_iFileID != value)
				{
					m_bDirty = true;
					m_iFileID = value;
				}
			}
		}
		
		public System.Int32 TimeWindowID
		{
			get
			{
				return m_iTimeWindowID;
			}
			set
			{
				if(m_iTimeWindowID != value)
				{
					m_bDirty = true;
					m_iTimeWindowID = value;
				}
			}
		}
		
		public System.Int32 WorkListID
		{
			get
			{
				return m_iWorkListID;
			}
			set
			{
				if(m_iWorkListID != value)
				{
					m_bDirty = true;
					m_iWorkListID = value;
				}
			}
		}

		public System.Int32 WorkActionID
		{
			get
			{
				return m_iWorkActionID;
			}
			set
			{
				if(m_iWorkActionID != value)
				{
					m_bDirty = true;
					m_iWorkActionID = value;
				}
			}
		}
		
		/// <summary>
		/// Setting EntID to 0 after loading 12 marks the record dirty; setting it back to 12 later
		/// does not clear Dirty, since setters only ever set it true.
		/// </summary>
		public System.Int32 EntID
		{
			get
			{
				return m_iEntID;
			}
			set
			{
				if(m_iEntID != value)
				{
					m_bDirty = true;
					m_iEntID = value;
				}
			}
		}
		
		public System.Int32 UserID
		{
			get
			{
				return m_iUserID;
			}
			set
			{
				if(m_iUserID != value)
				{
					m_bDirty = true;
					m_iUserID = value;
				}
			}
		}
		
		public System.Int32 HolidayID
		{
			get
			{
				return m_iHolidayID;
			}
			set
			{
				if(m_iHolidayID != value)
				{
					m_bDirty = true;
					m_iHolidayID = value;
				}
			}
		}
		
		public System.Int32 ScheduleID
		{
			get
			{
				return m_iScheduleID;
			}
			set
			{
				if(m_iScheduleID != value)
				{
					m_bDirty = true;
					m_iScheduleID = value;
				}
			}
		}
		
		/// <summary>
		/// Changing this one ID is enough to mark the whole record dirty; Dirty does not record
		/// which ID changed.
		/// </summary>
		public System.Int32 UserGroupID
		{
			get
			{
				return m_iUserGroupID;
			}
			set
			{
				if(m_iUserGroupID != value)
				{
					m_bDirty = true;
					m_iUserGroupID = value;
				}
			}
		}
		
		/// <summary>
		/// Last of the tracked IDs; like the others, its setter only raises Dirty and never lowers
		/// it.
		/// </summary>
		public System.Int32  UserGrpPnlAcctsID
		{
			get
			{
				return m_iUserGrpPnlAcctsID;
			}
			set
			{
				if(m_iUserGrpPnlAcctsID != value)
				{
					m_bDirty = true;
					m_iUserGrpPnlAcctsID = value;
				}
			}
		}

		#endregion
	}
}
