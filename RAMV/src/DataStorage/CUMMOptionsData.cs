/*
 * Holds one option as four strings: its name, a type tag, the current value and the default value.
 * The class itself neither parses OptionValue by OptionType nor falls back to DefaultValue.
 */
using System;

// RAM Files
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
    /// <summary>
    /// User Data Object for Options.
    /// </summary>
    public class CUMMOptionsData
    {
        private string m_OptionName;
        private string m_OptionType;
        private string m_OptionValue;
        private string m_DefaultValue;
        /// <summary>
        /// Class Constructor.
        /// </summary>
        public CUMMOptionsData()
        {
            m_OptionName = String.Empty;
            m_OptionType = String.Empty;
            m_OptionValue = String.Empty;
            m_DefaultValue = String.Empty;
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        public static CUMMOptionsData Create()
        {
            return new CUMMOptionsData();
        }

        /// <summary>
        /// OptionName.
        /// </summary>
        public string OptionName
        {
            get { return m_OptionName; }
            set { m_OptionName = value; }
        }

        /// <summary>
        /// OptionType.
        /// </summary>
        public string OptionType
        {
            get { return m_OptionType; }
            set { m_OptionType = value; }
        }

        /// <summary>
        /// OptionValue.
        /// </summary>
        public string OptionValue
        {
            // The value is stored as text regardless of OptionType. Because no setter checks its
            // input, assigning null stores null.
            get { return m_OptionValue; }
            set { m_OptionValue = value; }
        }

        /// <summary>
        /// DefaultValue.
        /// </summary>
        public string DefaultValue
        {
            get { return m_DefaultValue; }
            set { m_DefaultValue = value; }
        }
    }
}
