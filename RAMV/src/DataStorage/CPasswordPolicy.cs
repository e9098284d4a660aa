/*
 * Holds the password policy settings: switches for minimum length, validity period, a special,
 * upper-case or numeric character and a unique password. It also holds the length and period
 * values and the date the validity period was enabled. The constructor supplies defaults that
 * LoadData overrides column by column where the row has values. A failure while loading is shown
 * in an error dialog instead of being thrown. The properties are plain accessors with no change
 * tracking.
 */
using System;
using System.Data;
using System.Windows.Forms;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
    /// <summary>
    /// Summary description for CPasswordPolicy.
    /// </summary>
    public class CPasswordPolicy : IData
    {
        /// <summary>
        /// The constructor does not set this field, so it stays 0 until a row supplies an id.
        /// </summary>
        int iPasswordPolicy_ID;
        bool bMiniumLengthEnable;
        int iMinimumLength;
        bool bValidityPeriodEnable;
        int iValidityPeriod;
        bool bSpecialCharacterEnable;
        bool bUpperCharacterEnable;
        bool bNumericValueEnable;
        DateTime iVailityPeriodEnableDate;
        /// <summary>
        /// The constructor does not set this field either, so it starts false until LoadData or the
        /// property changes it.
        /// </summary>
        bool bUniquePasswordEnable;
       
        private CPasswordPolicy()
        {
            //Default Values
            bMiniumLengthEnable = false;
            // Default minimum length of 8, kept when the row's MINIMUMLENGTH column is DBNull.
            iMinimumLength = 8;
            bValidityPeriodEnable = false;
            // Default period value of 180, kept unless the row's VALIDITYPERIOD column has a
            // value.
            iValidityPeriod = 180;
            bSpecialCharacterEnable = false;
            bUpperCharacterEnable = false;
            bNumericValueEnable = false;

            // The enable date starts at 1900-01-01 until a row supplies one.
            iVailityPeriodEnableDate = new DateTime(1900, 01, 01, 00, 00, 00);
        }

        public static CPasswordPolicy Create()
        {
            CPasswordPolicy oData = new CPasswordPolicy();
            return oData;
        }

        /// <summary>
        /// Columns are read in order, each only when not DBNull. If a read throws, for example on a
        /// missing column or a non-bool in an enable flag, the remaining reads are skipped. Fields
        /// already read keep their new values, and the rest keep their earlier ones.
        /// </summary>
        public void LoadData(DataRow oDataRow)
        {
            try
            {
                if (oDataRow[CConstants.ID] != System.DBNull.Value)
                    iPasswordPolicy_ID = Convert.ToInt32((oDataRow[CConstants.ID]));
                if (oDataRow[CConstants.MINIMUMLENGTHENABLE] != System.DBNull.Value)
                    bMiniumLengthEnable = (bool)oDataRow[CConstants.MINIMUMLENGTHENABLE];
                if (oDataRow[CConstants.MINIMUMLENGTH] != System.DBNull.Value)
                    iMinimumLength = Convert.ToInt32(oDataRow[CConstants.MINIMUMLENGTH]);
                if (oDataRow[CConstants.VALIDITYPERIODENABLE] != System.DBNull.Value)
                    bValidityPeriodEnable = (bool)oDataRow[CConstants.VALIDITYPERIODENABLE];
                if (oDataRow[CConstants.VALIDITYPERIOD] != System.DBNull.Value)
                    iValidityPeriod = Convert.ToInt32(oDataRow[CConstants.VALIDITYPERIOD]);
                if (oDataRow[CConstants.VALIDITYPERIODENABLEDATE] != System.DBNull.Value)
                    iVailityPeriodEnableDate = (DateTime)oDataRow[CConstants.VALIDITYPERIODENABLEDATE];
                if (oDataRow[CConstants.SINGLESPECIALCHARACTERENABLE] != System.DBNull.Value)
                    bSpecialCharacterEnable = (bool)oDataRow[CConstants.SINGLESPECIALCHARACTERENABLE];
                if (oDataRow[CConstants.SINGLENUMERICCHARACTERENABLE] != System.DBNull.Value)
                    bNumericValueEnable = (bool)oDataRow[CConstants.SINGLENUMERICCHARACTERENABLE];
                if (oDataRow[CConstants.SINGLEUPPERCASECHARACTERENABLE] != System.DBNull.Value)
                    bUpperCharacterEnable = (bool)oDataRow[CConstants.SINGLEUPPERCASECHARACTERENABLE];
                
                if (oDataRow[CConstants.UNIQUEPASSWORDENABLE] != System.DBNull.Value)
                    bUniquePasswordEnable = (bool)oDataRow[CConstants.UNIQUEPASSWORDENABLE];
               }
            catch (Exception ex)
            {
                // Shows the message in a modal box and then returns normally, without rethrowing
                // the exception.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Public Properties

        public int PasswordPolicyID
        {
            get{ return iPasswordPolicy_ID; }
            set { iPasswordPolicy_ID = value; }
        }
       
        public bool ApplyMinimumLength
        {
            get{ return bMiniumLengthEnable; }
            set { bMiniumLengthEnable = value; }
        }

        public int MinimumLength
        {
            get{ return iMinimumLength;}
            set{ iMinimumLength = value;}
        }

        public bool ApplyValidityPeriod
        {
            get{return bValidityPeriodEnable;}
            set{bValidityPeriodEnable = value;}
        }

        public int ValidityPeriod
        {
            get{return iValidityPeriod;}
            set{iValidityPeriod = value;}
        }

        /// <summary>
        /// Exposes the date on which the validity period was enabled, stored in
        /// iVailityPeriodEnableDate.
        /// </summary>
        public DateTime ValidityPeriodDate
        {
            get{return iVailityPeriodEnableDate;}
            set{iVailityPeriodEnableDate = value;}
        }

        public bool ApplySingleSpecialCharacter
        {
            get{return bSpecialCharacterEnable;}
            set{bSpecialCharacterEnable = value;}
        }
         
        public bool ApplySingleUpperCaseCharacter
        {
            get{return bUpperCharacterEnable;}
            set{bUpperCharacterEnable = value;}
        }

        public bool ApplySingleNumericCharacter
        {
            get{return bNumericValueEnable;}
            set{bNumericValueEnable = value;}
        }

        public bool ApplyUniquePassword
        {
            get { return bUniquePasswordEnable; }
            set { bUniquePasswordEnable = value; }
        }
        
        #endregion
    }
}
