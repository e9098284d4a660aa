/*
 * Holds a user's identity as plain strings: a user ID, first and last names, a middle initial and
 * a description. Both the public constructor and Create give an instance with every field empty
 * rather than null, and each property stores exactly what it is given.
 */
using System;

// RAM Files
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
    /// <summary>
    /// User Data Object for Users.
    /// </summary>
    public class CUMMUsersData
    {
        private string m_UserID;
        private string m_FirstName;
        private string m_LastName;
        private string m_MiddleInitial;
        private string m_Description;
        /// <summary>
        /// Class Constructor.
        /// </summary>
        public CUMMUsersData()
        {
            m_UserID = String.Empty;
            m_FirstName = String.Empty;
            m_LastName = String.Empty;
            m_MiddleInitial = String.Empty;
            m_Description = String.Empty;
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        public static CUMMUsersData Create()
        {
            return new CUMMUsersData();
        }

        /// <summary>
        /// UserID.
        /// </summary>
        public string UserID
        {
            // UserID is text here, unlike the integer UserID of CUserData, so comparing the two
            // needs a conversion.
            get { return m_UserID; }
            set { m_UserID = value; }
        }

        /// <summary>
        /// FirstName.
        /// </summary>
        public string FirstName
        {
            get { return m_FirstName; }
            set { m_FirstName = value; }
        }

        /// <summary>
        /// LastName.
        /// </summary>
        public string LastName
        {
            get { return m_LastName; }
            set { m_LastName = value; }
        }

        /// <summary>
        /// MiddleInitial.
        /// </summary>
        public string MiddleInitial
        {
            // MiddleInitial is an ordinary string with no length check, so nothing here limits it
            // to one character.
            get { return m_MiddleInitial; }
            set { m_MiddleInitial = value; }
        }

        /// <summary>
        /// Description.
        /// </summary>
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
    }
}
