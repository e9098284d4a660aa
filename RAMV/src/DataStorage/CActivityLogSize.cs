/*
 * Holds the number of days the audit log keeps, which LoadData reads from a DataRow. The backing
 * field is static, so every instance, whether it comes from Create, the constructor or
 * GetInstance, reads and writes one shared value. GetInstance also caches a single shared instance
 * on its first call.
 */
using System;
using System.Data;

using RAMV.RAMVTypeLib;
using RAMV.ResourceHandler;

namespace RAMV.DataStorage
{
	public class CActivityLogSize : IData
	{
		private static CActivityLogSize sm_oActivitySize;

		/// <summary>
		/// Because the field is static, constructing any instance resets the shared value to 0 for
		/// all instances.
		/// </summary>
		public CActivityLogSize()
		{
			m_iActivityLogSize = 0;
		}

        public static CActivityLogSize Create()
        {
            return new CActivityLogSize();
        }

		public static CActivityLogSize GetInstance()
		{
            try
            {
                if (sm_oActivitySize == null)
                {
                    sm_oActivitySize = new CActivityLogSize();
                }
            }
            catch (Exception eEx)
            {
                sm_oActivitySize = null;
                throw eEx;
            }
            return sm_oActivitySize;
 		}

        public void LoadData(DataRow oDataRow)
        {
            if (oDataRow[Constants.COLUMN_AUDITLOGMAXDAYS] != DBNull.Value)
            {
                // The column must hold a boxed int; unboxing a long or a decimal here throws
                // InvalidCastException.
                m_iActivityLogSize = (int)oDataRow[Constants.COLUMN_AUDITLOGMAXDAYS];
            }
        }

        public static int m_iActivityLogSize;
        public int ActivityLogSize
        {
            get { return m_iActivityLogSize; }
            set { m_iActivityLogSize = value; }
        }
	}
}
