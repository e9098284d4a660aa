/*
 * Holds a user record read from the database: integer user ID and EntID, name, description,
 * passcode, access card data and a checksum. LoadData copies each column of a DataRow into its
 * field and skips DBNull columns, which keep their earlier values. The properties store values as
 * given, with no dirty tracking.
 */
using System;
using System.Data;

using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
    public class CUserData : IData
    {
        private int m_iUserID;
        private int m_iEntID;
        private string m_sName;
        private string m_sDescription;
        private string m_sPassCode;
        private string m_sAccessCardData;
        private string m_sCheckSum;

        public CUserData()
        {
            // Only the four text fields get the CONST default. m_sName stays null and both IDs
            // stay zero until they are set or loaded.
            m_sDescription = CONST.Default.String;
            m_sPassCode = CONST.Default.String;
            m_sAccessCardData = CONST.Default.String;
            m_sCheckSum = CONST.Default.String;
        }

        public static CUserData Create()
        {
            return new CUserData();
        }

		public string Name
		{
			get
			{
				return m_sName;
			}
			set
			{
				m_sName = value;
			}
		}

        public string Description
        {
            get
            {
                return m_sDescription;
            }
            set
            {
                m_sDescription = value;
            }
        }

		public int EntID
		{
			get
			{
				return m_iEntID;
			}
			set
			{
				m_iEntID = value;
			}
		}


        public int UserID
        {
            get
            {
                return m_iUserID;
            }
            set
            {
                m_iUserID = value;
            }
        }

        public string PassCode
        {
            get
            {
                return m_sPassCode;
            }
            set
            {
                m_sPassCode = value;
            }
        }

        public string AccessCardData
        {
            get
            {
                return m_sAccessCardData;
            }
            set
            {
                m_sAccessCardData = value;
            }
        }

        public string CheckSum
        {
            get
            {
                return m_sCheckSum;
            }
            set
            {
                m_sCheckSum = value;
            }
        }

		public void LoadData(DataRow oDataRow)
		{

            // Every column is read through the row indexer, so a row whose table lacks one of
            // these columns throws. The fields copied before that point are kept, leaving the
            // object partly loaded.
            if (oDataRow[CDBData.USER_ID_COLUMN] != DBNull.Value)
            {
                // Int32.Parse on the column's text throws FormatException if the text is not an
                // integer. A DBNull value never reaches it because of the check above.
                m_iUserID = Int32.Parse(oDataRow[CDBData.USER_ID_COLUMN].ToString());
            }

            if (oDataRow[CDBData.NAME_COLUMN] != DBNull.Value)
            {
                m_sName = oDataRow[CDBData.NAME_COLUMN].ToString();
            }

            if (oDataRow[CDBData.DESC_COLUMN] != DBNull.Value)
            {
                m_sDescription = oDataRow[CDBData.DESC_COLUMN].ToString();
            }

            if (oDataRow[CDBData.ENTID] != DBNull.Value)
            {
                // EntID is parsed the same way, so a non-numeric value stops the load here after
                // the name and description are already copied.
                m_iEntID = int.Parse(oDataRow[CDBData.ENTID].ToString());
            }

            if (oDataRow[CDBData.PASSCODE_COLUMN] != DBNull.Value)
            {
                // The passcode, card data and checksum are copied as text, with no decoding or
                // verification here.
                m_sPassCode = oDataRow[CDBData.PASSCODE_COLUMN].ToString();
            }

            if (oDataRow[CDBData.ACCESS_CARD_DATA] != DBNull.Value)
            {
                m_sAccessCardData = oDataRow[CDBData.ACCESS_CARD_DATA].ToString();
            }

            if (oDataRow[CDBData.CHECKSUM_COLUMN] != DBNull.Value)
            {
                m_sCheckSum = oDataRow[CDBData.CHECKSUM_COLUMN].ToString();
            }
		}
	}
}
