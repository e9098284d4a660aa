/*
 * Loads every row of the proxy table into a list of proxy records and gives callers an object to
 * read, append to or write back those records. GetInstance builds a new object and runs Initialize
 * on every call, replacing the shared static field. Callers read the first record through GetData
 * after checking Count, and save edits through UpdateData.
 */
using System;
using System.Collections;
using System.Data;
using RAMV.DataBaseManager;

namespace RalsaRa
{
    public class CProxySettingOnline
    {
        public ArrayList m_oProxySetting;
        private static CProxySettingOnline sm_oProxySettings;
        private RAMV.CResourceManger m_oResourceManger;
        private string m_sLoggedUserName;

        private CProxySettingOnline()
        {
            m_oProxySetting = new ArrayList();
        }

        /// <summary>
        /// Never hands back a cached object: every call re-reads the proxy table. If loading
        /// throws, the static field is cleared and the exception is rethrown, so no half-filled
        /// instance is kept.
        /// </summary>
        public static CProxySettingOnline GetInstance()
        {
            try
            {
                sm_oProxySettings = new CProxySettingOnline();
                sm_oProxySettings.Initialize();
            }
            catch (Exception ex)
            {
                sm_oProxySettings = null;
                throw ex;
            }

            return sm_oProxySettings;
        }

        internal void Initialize()
        {
            m_oResourceManger = RAMV.CResourceManger.GetInstance();
            // A null table leaves the list empty, so Count is 0 and GetData would fail on index 0.
            DataTable objTableUser = CDatabaseManager.GetInstance().GetDataTable(TableType.Proxy);
            if (objTableUser != null)
            {
                foreach (DataRow userRow in objTableUser.Rows)
                {
                    RAMV.DataStorage.CProxyData oProxyData = RAMV.DataStorage.CProxyData.Create();
                    oProxyData.LoadData(userRow);
                    m_oProxySetting.Add(oProxyData);
                }
            }
        }

        public RAMV.DataStorage.CProxyData Items(short i)
        {
            return ((RAMV.DataStorage.CProxyData)(m_oProxySetting[(int)i]));
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when no rows were loaded.
        /// </summary>
        public RAMV.DataStorage.CProxyData GetData()
        {
            return ((RAMV.DataStorage.CProxyData)(m_oProxySetting[0]));
        }

        /// <summary>
        /// Writes straight to the database and leaves the in-memory list as it is, so this object
        /// does not show the saved change until GetInstance runs again.
        /// </summary>
        public void UpdateData(RAMV.DataStorage.CProxyData Data)
        {
            CDatabaseManager.GetInstance().SetRecord(DataType.Proxy, Data);
        }

        public short Count
        {
            get { return (short)m_oProxySetting.Count; }
        }

        public string LoggedUser
        {
            get { return m_sLoggedUserName; }
            set { m_sLoggedUserName = value; }
        }

        public void AddData(RAMV.DataStorage.CProxyData objProxycredential)
        {
            if (m_oProxySetting != null)
            {
                m_oProxySetting.Add(objProxycredential);
            }
        }

        public static void ReloadData()
        {
            sm_oProxySettings = null;
        }

    }
}
