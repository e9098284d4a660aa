using System;
using System.Globalization;

namespace RAMV
{
    /// <summary>
    /// Serialization stores these private fields by name, so renaming or retyping a field breaks
    /// loading previously saved filter data.
    /// </summary>
    [Serializable]
    public class CFilterDataPanel
    {
        //default date range: 1/1/2000 - 12/31/9998 (the last day the filter dialog's date pickers take)
        public CFilterDataPanel()
        {
            // InvariantCulture makes "1/1/2000" parse as month/day/year on any machine; under a
            // day-first culture "12/31/9998" would throw FormatException.
            m_dtDateStart = DateTime.Parse("1/1/2000", CultureInfo.InvariantCulture);
            m_dtDateEnd = DateTime.Parse("12/31/9998", CultureInfo.InvariantCulture);
        }
        DateTime m_dtDateStart;
        int m_iDateFilter;
        /// <summary>
        /// The DateTime.Now initializer runs before the constructor body, which always overwrites
        /// it, so DateEnd defaults to 12/31/9998 and never to the current time.
        /// </summary>
        DateTime m_dtDateEnd = DateTime.Now;
        int m_iMatchCondition;
        bool m_bIsFileterON;
        /// <summary>
        /// Strings start empty instead of null, so a fresh instance can be read without null
        /// checks.
        /// </summary>
        string m_sPanelName = "";
        string m_sPanelGUID="";
        string m_sAcctNo = "";
        string m_sPanelType = "";

        public string PanelGUID
        {
            get { return m_sPanelGUID; }
            set { m_sPanelGUID = value; }
        }

        public int FilterOption
        {
            get { return m_iDateFilter; }
            set { m_iDateFilter = value; }
        }
        //do not change get or set

        public DateTime DateStart
        {
            get
            {
                return m_dtDateStart;
            }
            set
            {
                m_dtDateStart = value;
            }

        }

        //do not change get or set
        public DateTime DateEnd
        {
            get
            {
                return m_dtDateEnd;
            }
            set
            {
                m_dtDateEnd = value;
            }
        }
        //do not change get or set
        public string PanelName
        {
            get
            {
                return m_sPanelName;
            }
            set
            {
                m_sPanelName = value;
            }
        }
        public string AcctNo
        {
            get
            {
                return m_sAcctNo;
            }
            set
            {
                m_sAcctNo = value;
            }
        }
        public string PanelType
        {
            get
            {
                return m_sPanelType;
            }
            set
            {
                m_sPanelType = value;
            }
        }

        public int FilterMatchConditionNumber
        {
            get { return m_iMatchCondition; }
            set { m_iMatchCondition = value; }
        }
        //do not change get or set
        public bool IsFileterON
        {
            get { return m_bIsFileterON; }
            set { m_bIsFileterON = value; }
        }
    }//class CFilterDataPanel end  
}//namespace RAMV end
