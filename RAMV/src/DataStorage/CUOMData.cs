/*
 * Holds a UOM record for a panel: a GUID, an action mask, the panel ID and a zone offset, with a
 * dirty flag that any setter raises when it changes a value. LoadData fills the fields straight
 * from a DataRow, bypassing the setters, and then clears the flag, so after a load Dirty reports
 * only edits made since. Instances come only from Create, because the constructor is private.
 */
using System;
using System.Data;

using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	public class CUOMData : IData
	{
        /// <summary>
        /// Action Mask Value
        /// </summary>
        private int m_iActionMask;

        /// <summary>
        /// UOM GUID.
        /// </summary>
        private string m_sGUID;

        /// <summary>
        /// ID of the panel associated with this UOM.
        /// </summary>
        private int m_iPanelID;

        /// <summary>
        /// Whether this data is dirty or not.
        /// </summary>
        private bool m_bDirty;

        /// <summary>
        /// UOM Zone Offset value.
        /// </summary>
        private int m_iUOMZoneOffset;

        public int ActionMask
        {
            get
            {
                return m_iActionMask;
            }

            set
            {
                // The setter compares before assigning, so setting the same value leaves Dirty
                // unchanged and only a real change marks the record.
                if (m_iActionMask != value)
                {
                    m_bDirty = true;
                    m_iActionMask = value;
                }
            }
        }

        public string GUID
        {
            get
            {
                return m_sGUID;
            }

            set
            {
                if (m_sGUID != value)
                {
                    m_bDirty = true;
                    m_sGUID = value;
                }
            }
        }

        public bool Dirty
        {
            get
            {
                return m_bDirty;
            }
            // Dirty can be set directly, so a caller can clear it or force it on without touching
            // any value.
            set
            {
                m_bDirty = value;
            }
        }

        public int PanelID
        {
            get
            {
                return m_iPanelID;
            }
            set
            {
                if (m_iPanelID != value)
                {
                    m_bDirty = true;
                    m_iPanelID = value;
                }
            }
        }

        /// <summary>
        /// Set the value for UOM Zone Offset property)
        /// </summary>
        public int UOMZoneOffset
        {
            set
            {
                if (m_iUOMZoneOffset != value)
                {
                    m_bDirty = true;
                    m_iUOMZoneOffset = value;
                }
            }

            get
            {
                return m_iUOMZoneOffset;
            }
        }
		
		/// <summary>
		/// m_bDirty is not assigned here, so it starts false, the default for bool.
		/// </summary>
		private CUOMData()
		{
            m_iActionMask = 0;
            m_sGUID = CONST.Default.String;
            m_iPanelID = 0;
            m_iUOMZoneOffset = 0;
		}

        public static CUOMData Create()
        {
            return new CUOMData();
        }


        public void LoadData(DataRow oDataRow)
        {
            // A null row is ignored, leaving every field and the dirty flag as they were.
            if (oDataRow != null)
            {
                // The item count decides how much is read. A one-column row gives only the GUID;
                // any wider row must also hold the action mask, panel ID and zone offset columns.
                object[] test = oDataRow.ItemArray;

                m_sGUID = oDataRow[CDBData.GUID].ToString();

                if (test.Length > 1)
                {
                    // Int16.Parse throws FormatException on non-numeric text and OverflowException
                    // outside -32768 to 32767. For example, a panel ID of 40000 fails even though
                    // the field is an int.
                    m_iActionMask = Int16.Parse(oDataRow[CDBData.ACTION_MASK].ToString());
                    m_iPanelID = Int16.Parse(oDataRow[CDBData.PANEL_ID].ToString());
                    m_iUOMZoneOffset = Int16.Parse(oDataRow[CDBData.UOM_ZONE_OFFSET].ToString());
                }
                else
                {
                    // A GUID-only row sets the action mask and panel ID to zero.
                    m_iActionMask = 0;
                    m_iPanelID = 0;
                }

                // The flag is cleared last, so the direct assignments above never count as edits.
                m_bDirty = false;
            }
        }
    }
}
