/*
 * Holds one system note for a panel: a panel GUID, a note type, a header and a memo. Create runs
 * the private constructor, which sets the type to 3, the header to
 * ClientStrings.str_SystemNoteField and the other text to ClientConstants.EmptyString. LoadData
 * replaces only the columns that are not DBNull, so a row with a null header keeps that default
 * text. No change tracking is kept.
 */
using System ;
using System.Data ;

using RAMV.RAMVTypeLib ;
namespace RAMV.DataStorage
{
    /// <summary>
    /// Summary description for CSystemNotesData.
    /// </summary>
    public class CSystemNotesData : IData
    {
        //Variables
        private string m_sPanelGUID ;
        private int m_iNoteTypeID ;
        private string m_sNoteHeader ;
        private string m_sMemo ;

        //****
        // Class Methods
        //****
        private CSystemNotesData()
        {
            m_sPanelGUID         = ClientConstants.EmptyString;
			// 3 remains the note type unless LoadData finds a non-null type column or the setter
			// changes it.
			m_iNoteTypeID        = 3;
            m_sNoteHeader        = RAMVTypeLib.Resources.ClientStrings.str_SystemNoteField;
			m_sMemo              = ClientConstants.EmptyString;
        }

        public static CSystemNotesData Create()
        {
            return new CSystemNotesData() ;
        }

        public void LoadData(DataRow oDataRow)
        {
            if (oDataRow[DBConstants.fnPanelGUID] != System.DBNull.Value)
			{
				m_sPanelGUID = oDataRow[DBConstants.fnPanelGUID].ToString();
			}
			if (oDataRow[DBConstants.fnNoteTypeID] != System.DBNull.Value)
			{
				// The type column is parsed from its text. A non-numeric value throws
				// FormatException and leaves the header and memo unchanged.
				m_iNoteTypeID = int.Parse(oDataRow[DBConstants.fnNoteTypeID].ToString());
			}
			if (oDataRow[DBConstants.fnNoteHeader] != System.DBNull.Value)
			{
				m_sNoteHeader = oDataRow[DBConstants.fnNoteHeader].ToString();
			}
			if (oDataRow[DBConstants.fnMemo] != System.DBNull.Value)
			{
				m_sMemo = oDataRow[DBConstants.fnMemo].ToString();
			}
        }

		public string PanelGUID
		{
			get
			{
				return m_sPanelGUID;
			}
			set
			{
				m_sPanelGUID = value;
			}
		}
		public int NoteTypeID
		{
			get
			{
				return m_iNoteTypeID;
			}
			set
			{
				m_iNoteTypeID = value;
			}
		}
		public string NoteHeader
		{
			get
			{
				return m_sNoteHeader;
			}
			set
			{
				m_sNoteHeader = value;
			}
		}
		public string Memo
		{
			get
			{
				return m_sMemo;
			}
			set
			{
				m_sMemo = value;
			}
		}
    }
}
