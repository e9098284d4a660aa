using System;
using System.Collections.Generic;
using System.Data;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The activity log's settings: which activity types are logged (the ActivityTypes rows, by their
	/// ID, which is the eActivityTypesID value) and the log size (tblActivityLogSize); and the writing
	/// of an activity to the log.
	/// </summary>
	public class CActivityTypeSettings
	{
		private static CActivityTypeSettings sm_oInstance;

		private readonly SortedDictionary<short, CActivityType> m_oTypes = new SortedDictionary<short, CActivityType>();
		private int m_iActivityLogSize;
		private bool m_bActivityLogSizeChanged;

		/// <summary>The operator who changes the settings.</summary>
		public string LoggedUser;

		private CActivityTypeSettings()
		{
			LoadData();
		}

		public static CActivityTypeSettings GetInstance()
		{
			if (sm_oInstance == null)
				sm_oInstance = new CActivityTypeSettings();
			return sm_oInstance;
		}

		/// <summary>
		/// Reads the settings again from the database, for instance after the database changed.
		/// </summary>
		public static void ReloadData()
		{
			sm_oInstance = new CActivityTypeSettings();
		}

		private void LoadData()
		{
			DataTable oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.ActivityTypeSettings);
			foreach (DataRow oRow in oTable.Rows)
			{
				CActivityType oType = CActivityType.Create();
				oType.LoadData(oRow);
				m_oTypes[oType.ActivityTypeID] = oType;
			}
			CActivityLogSize oLogSize = (CActivityLogSize)CDatabaseManager.GetInstance().GetRecord(DataType.tblActivityLogSize, null);
			m_iActivityLogSize = oLogSize.ActivityLogSize;
		}

		public int Count
		{
			get { return m_oTypes.Count; }
		}

		/// <summary>The activity type with this ID (the ActivityTypes row, an eActivityTypesID value).</summary>
		public CActivityType Items(short iActivityTypeID)
		{
			return m_oTypes[iActivityTypeID];
		}

		/// <summary>The activity log's size (tblActivityLogSize).</summary>
		public int ActivityLogSize
		{
			get { return m_iActivityLogSize; }
			set
			{
				if (m_iActivityLogSize != value)
				{
					m_iActivityLogSize = value;
					m_bActivityLogSizeChanged = true;
				}
			}
		}

		/// <summary>
		/// Saves the activity types whose logging was switched and the log size, if changed.
		/// </summary>
		public void Update()
		{
			foreach (CActivityType oType in m_oTypes.Values)
			{
				if (oType.Dirty)
					CDatabaseManager.GetInstance().SetRecord(DataType.ActivityType, oType);
			}
			if (m_bActivityLogSizeChanged)
			{
				CDatabaseManager.GetInstance().SetRecord(DataType.tblActivityLogSize, m_iActivityLogSize);
				m_bActivityLogSizeChanged = false;
			}
		}

		public void WriteToActivity(eActivityTypesID eActivityType, string sGroup, string sDetails)
		{
			WriteToActivity(eActivityType, sGroup, sDetails, null);
		}

		/// <summary>
		/// Writes one activity to the log, unless its type's or its group's (the type's CategoryID, the
		/// level the configuration dialog shows) logging is switched off: the type's
		/// name as the category, the group (the operator, or the part of the program that acts) and
		/// the details; with a panel's GUID, that panel's name, account number and type as well.
		/// </summary>
		public void WriteToActivity(eActivityTypesID eActivityType, string sGroup, string sDetails, string sPanelGUID)
		{
			CActivityType oType, oGroup = null;
			m_oTypes.TryGetValue((short)eActivityType, out oType);
			if (oType != null)
				m_oTypes.TryGetValue(oType.RootNode, out oGroup);
			if ((oType != null && !oType.LogEnabled) || (oGroup != null && !oGroup.LogEnabled))
				return;

			CActivityData oActivity = CActivityData.Create();
			oActivity.GUID = CUtility.GetGUID();
			oActivity.CreateDate = DateTime.Now;
			oActivity.ActivityTypeID = (short)eActivityType;
			oActivity.Category = oType != null ? oType.Identifier : eActivityType.ToString();
			oActivity.Group = sGroup ?? string.Empty;
			oActivity.Details = sDetails ?? string.Empty;
			if (!string.IsNullOrEmpty(sPanelGUID))
			{
				CAccountData oPanel = (CAccountData)CDatabaseManager.GetInstance().GetRecord(DataType.Account, sPanelGUID);
				oActivity.PanelName = oPanel.Name;
				oActivity.AccountNum = oPanel.AccountID;
				oActivity.PanelType = oPanel.Type;
			}
			CDatabaseManager.GetInstance().InsertRecord(DataType.Activity, oActivity);
		}
	}
}
