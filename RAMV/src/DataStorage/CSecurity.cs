/*
 * Holds one security entry with an ID, a name taken through the resource manager and a minimum
 * level, and tracks edits with a Dirty flag. Create runs the private constructor, which sets both
 * numbers to -1 and the name to ClientConstants.EmptyString. LoadData fills all three fields and
 * clears Dirty, and each setter raises Dirty only when the value changes.
 */
using System.Data ;

using RAMV.RAMVTypeLib ;
namespace RAMV.DataStorage
{
    /// <summary>
    /// Summary description for CSecurity.
    /// </summary>
    public class CSecurity : IData
    {
        //Variables
        private short m_iSecurityID ;
        private string m_sSecurityName ;
        private short m_iMinLevel ;
        private bool m_bDirty ;
        private CResourceManger m_oResourceManager;
        //****
        // Class Methods
        //****
        private CSecurity()
        {
            m_iSecurityID = -1 ;
            m_sSecurityName = ClientConstants.EmptyString;
            m_iMinLevel = -1;
            m_bDirty = false;
            m_oResourceManager = CResourceManger.GetInstance();
        }

        public static CSecurity Create()
        {
            return new CSecurity() ;
        }

        public void LoadData(DataRow oDataRow)
        {
            // Both numeric columns are parsed from text as short. A DBNull column becomes an empty
            // string, and short.Parse then throws FormatException.
            m_iSecurityID   = short.Parse(oDataRow[DBConstants.fnSecurityTable_SecurityID                             ].ToString());
            // The name column's text is passed as both arguments of GetResourceString.
            m_sSecurityName = m_oResourceManager.GetResourceString(oDataRow[DBConstants.fnSecurityTable_SecurityName  ].ToString(),
                                                                   oDataRow[DBConstants.fnSecurityTable_SecurityName  ].ToString()) ;

            m_iMinLevel     = short.Parse(oDataRow[DBConstants.fnSecurityTable_MinimumLevel                           ].ToString());
            m_bDirty        = false;

        }

		public short SecurityID
		{
			get
			{
				return m_iSecurityID;
			}
			set
			{
				if (m_iSecurityID != value )
				{
					m_bDirty = true ;
					m_iSecurityID = value ;
				}
			}
		}
		public string SecurityName
		{
			get
			{
				return m_sSecurityName;
			}
			set
			{
				if (m_sSecurityName != value)
				{
					m_bDirty = true ;
					m_sSecurityName = value;
				}
			}
		}
		public short MinimumLevel
		{
			get
			{
				return m_iMinLevel;
			}
			set
			{
				if (m_iMinLevel != value)
				{
					m_bDirty = true ;
					m_iMinLevel = value;
				}
			}
		}
		public bool Dirty
		{
			get
			{
				return m_bDirty ;
			}
			set
			{
				m_bDirty = value;
			}
		}
    }
}
