/*
 * Holds one user's access attributes, keyed by a string user ID: a passcode, an integer site code,
 * and card data and key data, each paired with a type string. It is a plain container: every
 * property stores and returns its value as given, with no validation and no change tracking.
 */
using System;

// RAM Files
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
    /// <summary>
    /// User Data Object for User Attributes.
    /// </summary>
    public class CUMMUserAttributesData
    {
        private string m_UserID;
        private string m_Passcode;
        private int m_Sitecode;
        private string m_Carddata;
        private string m_CardType;
        private string m_Keydata;
        private string m_KeyType;
        /// <summary>
        /// Class Constructor.
        /// </summary>
        public CUMMUserAttributesData()
        {
            // Strings start empty and the site code starts at zero, so an instance from either
            // this constructor or Create reads back without nulls.
            m_UserID = String.Empty;
            m_Passcode = String.Empty;
            m_Sitecode = 0;
            m_Carddata = String.Empty;
            m_CardType = String.Empty;
            m_Keydata = String.Empty;
            m_KeyType = String.Empty;
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        public static CUMMUserAttributesData Create()
        {
            return new CUMMUserAttributesData();
        }

        /// <summary>
        /// UserID.
        /// </summary>
        public string UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }

        /// <summary>
        /// Passcode.
        /// </summary>
        public string Passcode
        {
            get { return m_Passcode; }
            set { m_Passcode = value; }
        }

        /// <summary>
        /// Sitecode.
        /// </summary>
        public int Sitecode
        {
            // Sitecode is the only numeric field. Zero is both its default and a valid int, so the
            // value alone cannot show whether a site code was supplied.
            get { return m_Sitecode; }
            set { m_Sitecode = value; }
        }

        /// <summary>
        /// Carddata.
        /// </summary>
        public string Carddata
        {
            // Carddata and CardType are set separately, and nothing here checks that the two
            // agree.
            get { return m_Carddata; }
            set { m_Carddata = value; }
        }

        /// <summary>
        /// CardType.
        /// </summary>
        public string CardType
        {
            get { return m_CardType; }
            set { m_CardType = value; }
        }


        /// <summary>
        /// Keydata.
        /// </summary>
        public string Keydata
        {
            // Keydata and KeyType are likewise independent strings, with no check that they match.
            get { return m_Keydata; }
            set { m_Keydata = value; }
        }

        /// <summary>
        /// KeyType.
        /// </summary>
        public string KeyType
        {
            get { return m_KeyType; }
            set { m_KeyType = value; }
        }
    }
}
