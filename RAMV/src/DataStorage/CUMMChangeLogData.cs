/*
 * Holds one record of a change: when and by whom, which panel, which item and property (each with
 * a name and an integer index), and the value before and after. Instances come only from Create,
 * since the constructor is private. The fields are then filled through the setters, which store
 * values as given with no checks and no change tracking.
 */
using System;

// RAM Files
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
    /// <summary>
    /// CUMMChangeLogData.
    /// </summary>
    public class CUMMChangeLogData
    {
        private int m_ID;
        private DateTime m_TimeOfChange;
        private string m_ChangedBy;
        private string m_PanelName;
        private string m_ItemChanged;
        private int m_ItemIndex;
        private string m_PropertyChanged;
        private int m_PropertyIndex;
        private string m_FromValue;
        private string m_ToValue;

        /// <summary>
        /// Every string starts empty rather than null, and the ID and both indexes start at zero,
        /// so a record whose setters are never called still reads back without null checks.
        /// </summary>
        private CUMMChangeLogData()
        {
            m_ID = 0;
            // The local clock is read when the object is created, not when the change is recorded.
            // A record created ahead of the change keeps that earlier time unless TimeOfChange is
            // set.
            m_TimeOfChange = System.DateTime.Now;
            
            m_ChangedBy = string.Empty;
            m_PanelName = string.Empty;
            m_ItemChanged = string.Empty;
            m_ItemIndex = 0;
            m_PropertyChanged = string.Empty;
            m_PropertyIndex = 0;
            m_FromValue = string.Empty;
            m_ToValue = string.Empty;
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        public static CUMMChangeLogData Create()
        {
            // This is the only way to get an instance from outside the class, because the
            // constructor is private.
            return new CUMMChangeLogData();
        }

        public int ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        public DateTime TimeOfChange
        {
            get
            {
                return m_TimeOfChange;
            }
            set
            {
                m_TimeOfChange = value;
            }
        }
        
        public string ChangedBy
        {
            get
            {
                return m_ChangedBy;
            }
            set
            {
                m_ChangedBy = value;
            }
        }

        public string PanelName
        {
            get
            {
                return m_PanelName;
            }
            set
            {
                m_PanelName = value;
            }
        }

        public string ItemChanged
        {
            get
            {
                return m_ItemChanged;
            }
            set
            {
                m_ItemChanged = value;
            }
        }

        /// <summary>
        /// Zero is the starting value, so a record cannot tell an index that was never set from a
        /// real index of zero.
        /// </summary>
        public int ItemIndex
        {
            get
            {
                return m_ItemIndex;
            }
            set
            {
                m_ItemIndex = value;
            }
        }

        public string PropertyChanged
        {
            get
            {
                return m_PropertyChanged;
            }
            set
            {
                m_PropertyChanged = value;
            }
        }

        public int PropertyIndex
        {
            get
            {
                return m_PropertyIndex;
            }
            set
            {
                m_PropertyIndex = value;
            }
        }

        /// <summary>
        /// FromValue and ToValue are kept as text whatever the property's type, so numbers or dates
        /// are stored in whatever string form the setter receives.
        /// </summary>
        public string FromValue
        {
            get
            {
                return m_FromValue;
            }
            set
            {
                m_FromValue = value;
            }
        }

        public string ToValue
        {
            get
            {
                return m_ToValue;
            }
            set
            {
                m_ToValue = value;
            }
        }
    }
}
