//-----------------------------------------------------------------------------
// <summary>
//  CReportingDestinationData.cs:
//  Implementation of the Class CReportingDestinationData
//  Holds the find and replace values of a reporting destination instruction.
// </summary>
//-----------------------------------------------------------------------------
#region Using
using System;
using System.Data;
using System.Linq;
using RAMV.RAMVTypeLib;
using RAMV.UTIL;
using System.Windows.Forms;
#endregion


namespace RAMV.DataStorage
{
    /// <summary>
    /// Holds one find-and-replace instruction for a reporting destination and validates user input
    /// for it; each validator shows a modal warning box before returning false. Unlike the other
    /// data objects here it does not implement IData, and rows are loaded through
    /// LoadReportingDestinationData.
    /// </summary>
    public class CReportingDestinationData
    {
        /// <summary>
        /// Instruction identifier, loaded from the instruction ID column.
        /// </summary>
        private int instructionSet;
        //Find
        private string networkAddressToFind;
        /// <summary>
        /// Both port fields default to 7700 until a loaded row or a setter supplies a value.
        /// </summary>
        private int portNumberToFind = 7700;

        /// <summary>
        /// Both supervision ID fields default to 3 until a row or setter replaces them.
        /// </summary>
        private int supervisionIdToFind = 3;
        private bool bsupervisionIdEnabledToFind;

        //Replace
        private string networkAddressToReplace;
        private int portNumberToReplace = 7700;

        private int supervisionIdToReplace = 3;

        /// <summary>
        /// Starts at 0; only a loaded row or a setter gives it another value.
        /// </summary>
        private int aesKeysizeToReplace;
        private bool bAESKeySizeEnabled;
        /// <summary>
        /// Starts as the seed key constant and keeps it when the row's key column is null.
        /// </summary>
        private string aeskeyToReplace = Constants.SEED_AESKEY;
        private bool bSupervisionIDEnabledToReplace;

        private bool bInstructionActiveStatus;
        /// <summary>
        /// Shared by the validators to look up the warning text they display.
        /// </summary>
        private CResourceManger sResourceManager = CResourceManger.GetInstance();

        public int InstructionSet
        {
            get { return instructionSet; }
            set { instructionSet = value; }
        }

        public string SourceNetworkAddress
        {
            get { return networkAddressToFind; }
            set { networkAddressToFind = value; }
        }

        public int SourcePortNumber
        {
            get { return portNumberToFind; }
            set { portNumberToFind = value; }
        }

        public int SourceSupervisionID
        {
            get { return supervisionIdToFind; }
            set { supervisionIdToFind = value; }
        }

        public bool SourceSupervisionIDEnabled
        {
            get { return bsupervisionIdEnabledToFind; }
            set { bsupervisionIdEnabledToFind = value; }
        }

        public string NetworkAddressToReplace
        {
            get { return networkAddressToReplace; }
            set { networkAddressToReplace = value; }
        }

        public int PortNumberToReplace
        {
            get { return portNumberToReplace; }
            set { portNumberToReplace = value; }
        }

        public int SupervisionIDToReplace
        {
            get { return supervisionIdToReplace; }
            set { supervisionIdToReplace = value; }
        }

        /// <summary>
        /// AESKeySize
        /// </summary>
        public int AESKeySizeToReplace
        {
            get { return aesKeysizeToReplace; }
            set { aesKeysizeToReplace = value; }
        }

        /// <summary>
        /// Check aesKeySize whether it is Enable or Disable
        /// </summary>
        public bool AESKeySizeEnabled
        {
            get { return bAESKeySizeEnabled; }
            set { bAESKeySizeEnabled = value; }
        }

        public string AESKeyToReplace
        {
            get { return aeskeyToReplace; }
            set { aeskeyToReplace = value; }
        }


        public bool SupervisionIDToReplaceEnabled
        {
            get { return bSupervisionIDEnabledToReplace; }
            set { bSupervisionIDEnabledToReplace = value; }
        }

        public bool InstructionActiveStatus
        {
            get { return bInstructionActiveStatus; }
            set { bInstructionActiveStatus = value; }
        }


        public static CReportingDestinationData Create()
        {
            // The field initialisers run for each new instance, so every created object starts
            // with the port, supervision and key defaults.
            return new CReportingDestinationData();
        }

        #region Public Methods
        /// <summary>
        /// This method is used to assign values to this DataObject.
        /// This will get called when the DataManager gets all the rows from the Database.
        /// </summary>
        public void LoadReportingDestinationData(DataRow oDataRow)
        {
            try
            {
                // Each column is copied only when it is not DBNull, so a null column keeps the
                // field default; for example, a null find port leaves 7700.
                if (oDataRow[FieldNames.FIELD_NAME_INSTRUCTION_ID] != System.DBNull.Value)
                {
                    // Direct int casts unbox, so the column must hold an Int32; a short or long
                    // value throws InvalidCastException.
                    this.InstructionSet = (int)oDataRow[FieldNames.FIELD_NAME_INSTRUCTION_ID];
                }
                if (oDataRow[FieldNames.FIELD_NAME_NEW_IP_FIND] != System.DBNull.Value)
                {
                    this.SourceNetworkAddress = oDataRow[FieldNames.FIELD_NAME_NEW_IP_FIND].ToString();
                }
                if (oDataRow[FieldNames.FIELD_NAME_NEW_IP_PORT_FIND] != System.DBNull.Value)
                {
                    this.SourcePortNumber = (int)oDataRow[FieldNames.FIELD_NAME_NEW_IP_PORT_FIND];
                }
                if (oDataRow[FieldNames.FIELD_NAME_NEW_SUPERVISION_ID_FIND] != System.DBNull.Value)
                {
                    // Uses Convert.ToInt32, so the find supervision ID may be stored as any
                    // numeric type, unlike the replace supervision ID below, which needs an Int32.
                    this.SourceSupervisionID = Convert.ToInt32(oDataRow[FieldNames.FIELD_NAME_NEW_SUPERVISION_ID_FIND]);
                }
                if (oDataRow[FieldNames.FIELD_NAME_NEW_IP_REPLACE] != System.DBNull.Value)
                {
                    this.NetworkAddressToReplace = oDataRow[FieldNames.FIELD_NAME_NEW_IP_REPLACE].ToString();
                }
                if (oDataRow[FieldNames.FIELD_NAME_NEW_IP_PORT_REPLACE] != System.DBNull.Value)
                {
                    this.PortNumberToReplace = (int)oDataRow[FieldNames.FIELD_NAME_NEW_IP_PORT_REPLACE];
                }
                if (oDataRow[FieldNames.FIELD_NAME_NEW_SUPERVISION_ID_REPLACE] != System.DBNull.Value)
                {
                    this.SupervisionIDToReplace = (int)oDataRow[FieldNames.FIELD_NAME_NEW_SUPERVISION_ID_REPLACE];
                }
                if (oDataRow[FieldNames.FIELD_NAME_AESKEYSIZE_REPLACE] != System.DBNull.Value)
                {
                    this.AESKeySizeToReplace = (int)oDataRow[FieldNames.FIELD_NAME_AESKEYSIZE_REPLACE];
                }
                if (oDataRow[FieldNames.FIELD_NAME_NEW_AES_KEY_REPLACE] != System.DBNull.Value)
                {
                    this.AESKeyToReplace = oDataRow[FieldNames.FIELD_NAME_NEW_AES_KEY_REPLACE].ToString();
                }
                if (oDataRow[FieldNames.FIELD_NAME_NEW_SUPERVISION_ID_FIND_ENABLED] != System.DBNull.Value)
                {
                    // The flag columns are unboxed as bool and must hold Boolean values.
                    this.SourceSupervisionIDEnabled = (bool)oDataRow[FieldNames.FIELD_NAME_NEW_SUPERVISION_ID_FIND_ENABLED];
                }
                if (oDataRow[FieldNames.FIELD_NAME_AESKEYSIZE_REPLACE_ENABLED] != System.DBNull.Value)
                {
                    this.AESKeySizeEnabled = (bool)oDataRow[FieldNames.FIELD_NAME_AESKEYSIZE_REPLACE_ENABLED];
                }
                if (oDataRow[FieldNames.FIELD_NAME_NEW_SUPERVISION_ID_REPLACE_ENABLED] != System.DBNull.Value)
                {
                    this.SupervisionIDToReplaceEnabled = (bool)oDataRow[FieldNames.FIELD_NAME_NEW_SUPERVISION_ID_REPLACE_ENABLED];
                }
                if (oDataRow[FieldNames.FIELD_NAME_INSTRUCTION_ACTIVE_STATUS] != System.DBNull.Value)
                {
                    this.InstructionActiveStatus = (bool)oDataRow[FieldNames.FIELD_NAME_INSTRUCTION_ACTIVE_STATUS];
                }
            }
            catch (Exception exc)
            {
                // Any failure while reading the row reaches the caller, and the object keeps
                // whatever fields were already assigned before the failing column.
                throw exc;
            }
        }

        /// <summary>
        /// This method is used to check port number to be between 1-65535.
        /// </summary>
        /// <param name="inputData"></param>
        /// <returns>true/false</returns>
        public bool ValidatePortNumberRange(string inputData)
        {
            try
            {
                int portNumber;
                // Text that is not a number fails TryParse and gets the same warning as an
                // out-of-range number.
                if (Int32.TryParse(inputData, out portNumber))
                {
                    // Both ends are inclusive: 1 and 65535 pass, 8080 returns true, and 0 or 70000
                    // show the range warning and return false.
                    if (portNumber >= 1 && portNumber <= 65535)
                    {
                        return true;
                    }
                    else
                    {
                        CMessageBox.Show(sResourceManager.GetResourceString(CSettingKeys.NumberRange_Cultrure, CSettingKeys.NumberRange), CResourceKeys.Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else
                {
                    CMessageBox.Show(sResourceManager.GetResourceString(CSettingKeys.NumberRange_Cultrure, CSettingKeys.NumberRange), CResourceKeys.Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// This method is used to check whether the given IP address is valid IPV6 address or valid IPV4 address or use valid hostname
        /// </summary>
        /// <param name="inputData"></param>
        /// <returns>true/false</returns>
        public bool ValidIPV6orIPV4AddressorHostname(string inputData)
        {
            try
            {
                //Added Valid IPV6 as IPADDRESS or HOSTNAME to the validation as part of FR-1200
                System.Net.IPAddress ipAddress = null;
                // Stays false until a branch below sets it; it becomes the return value for
                // non-empty input that passes the early checks.
                bool isValid = false;
                bool isIPv4 = false;
                bool isIPv6 = false;
                bool isRangeValid = false;
                bool isLabelLengthValid = false;

                //Validation check only for IP address and Host Address
                //For non networked accounts,Dont check this validation
                if (!string.IsNullOrEmpty(inputData))
                {
                    //if only 1 character, hostname is consider invalid. Prohibit hostname of maximum length > 256 characters.
                    if ((inputData.Length == 1) || (inputData.Length > 256) || (inputData.StartsWith(".")) || (inputData.StartsWith("-")) || (inputData.EndsWith(".")) || (inputData.EndsWith("-")))
                    {
                        CMessageBox.Show(sResourceManager.GetResourceString(CSettingKeys.HostName_Culture, CSettingKeys.HostName), CResourceKeys.Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    // TryParse accepts both IPv4 and IPv6 text; its result is used only in the
                    // colon branch, to require the IPv6 family.
                    isIPv4 = System.Net.IPAddress.TryParse(inputData, out ipAddress);

                    //If IPV6 address, then check whether it is valid or not
                    if (inputData.IndexOf(":") > 0)
                    {
                        if (isIPv4 && ipAddress != null && (ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6))
                        {
                            isValid = true;
                        }
                        else
                        {
                            //If not valid IPV6, alert "You have entered an invalid ipaddress"
                            CMessageBox.Show(sResourceManager.GetResourceString(CSettingKeys.IP_Address_Culture, CSettingKeys.IP_Address), CResourceKeys.Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Text with a colon that does not parse as an IPv6 address shows the
                            // IP address warning and returns false.
                            return false;
                        }
                    }
                    //If the not IPV6, then check whether it is valid IPV4 or HOSTNAME
                    else
                    {
                        // Splits the input into dot-separated labels, and each label is classed as
                        // non-integer, out-of-range integer or over-long integer.
                        string[] splitArr = inputData.Split('.');
                        int labelCount = 0;
                        foreach (string addressPart in splitArr)
                        {
                            //If it is valid IPV4, it should return 4 token numbers. If so, then check it is containing in RANGE from 0-255
                            labelCount++;

                            //if hostname parsing is successful, go and check for label the label length.
                            //https://en.wikipedia.org/wiki/Hostname
                            if (!int.TryParse(addressPart, out int result))
                            {
                                // isIPv6 is set for any label that is not an integer, such as a
                                // host name label, and that keeps the IPv4 range warning from
                                // firing.
                                isIPv6 = true;
                            }
                            else
                            {
                                if (result < 0 || result > 255)
                                {
                                    // isRangeValid is set when a numeric label lies outside 0 to
                                    // 255, and a true value leads to the IP address warning below.
                                    isRangeValid = true;
                                }
                                else
                                {
                                    if (addressPart.Length > 63)
                                    {
                                        // A numeric label longer than 63 characters sets
                                        // isLabelLengthValid and stops the scan, which leads to
                                        // the host name warning.
                                        isLabelLengthValid = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if ((labelCount == 4) && (!isIPv6) && (isRangeValid))
                        {
                            CMessageBox.Show(sResourceManager.GetResourceString(CSettingKeys.IP_Address_Culture, CSettingKeys.IP_Address), CResourceKeys.Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            isValid = false;
                        }
                        else if (isLabelLengthValid)
                        {
                            CMessageBox.Show(sResourceManager.GetResourceString(CSettingKeys.HostName_Culture, CSettingKeys.HostName), CResourceKeys.Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            isValid = false;
                        }
                        else
                        {
                            isValid = true;
                        }

                    }
                }
                else
                {
                    // Null or empty input returns true with no warning shown.
                    isValid = true;
                }
                return isValid;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// This method is used to check character is beyond ASCII characters or NOT
        /// </summary>
        /// <param name="ipaddress"></param>
        /// <returns>Ture/False</returns>
        public bool CheckCharacterISBeyondASCII(string ipaddress)
        {
            // Fails if any character has a code above 127, such as é (233); an empty string
            // passes, and a null string makes Any throw ArgumentNullException.
            if (ipaddress.Any(c => c > 127))
            {
                CMessageBox.Show(sResourceManager.GetResourceString(CSettingKeys.ASCIICharacter_Culture, CSettingKeys.ASCIICharacter), CResourceKeys.Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        #endregion Public Methods
    }
}
