// Stand-in for the RPSCellular library (vendor): the client of the cellular provider's web service and the
// VPN dialler. Neither the provider's service nor a VPN can be had here: the client keeps the settings it is
// given and reports the service unreachable (no plans, no panel details, no plan changes), and the dialler
// finds no VPN entry of the name asked for. The settings it keeps in files are real: the web-service state
// reads and writes its INI file, and the VPN configuration file (XML) keeps the VPN entries it is given.
// The shoulder-tap texts (the SMS that asks a cellular panel to call the program back) are this stand-in's own
// plain form, not the library's: the fields the caller gives, comma-separated; the command 43 text Base64-encoded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace RPSCellular
{
    public class Cellular
    {
        /// <summary>The shoulder tap with the call-back address, the panel's account number and its type.</summary>
        public string BuildEncodedCMD43(string sIPAddress, string sPort, string sAccountNumber, int iPanelType)
        {
            return Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(
                string.Join(",", "43", sIPAddress, sPort, sAccountNumber, iPanelType.ToString())));
        }

        /// <summary>The shoulder tap with the call-back address only.</summary>
        public string FormatShoulderTapPacket(string sIPAddress, string sPort)
        {
            return sIPAddress + "," + sPort;
        }

        public enum RadioTech { Unknown = 0 }

        public enum WSConnectionStatus
        {
            ConnectionNotTested = 0, ERR_WS_UNREACHABLE, BAD_USER_PW, CONNECTION_SUCCESS, Conditional, Configuration, Connected,
            ConnectionOk, Err_None, Failed, HTTP, INQUIRY_FAILED, INVALID_SCHEMA, INVALID_WYLESS_PROPERTIES, InProgress,
            InvalidCredentials, InvalidPartner, InvalidUrl, MALFORMED_XML, NO_CELL_CONNECTION, PROXY_SERVER_UNKNOWN_HOST,
            REQUIRE_LOGIN, SUCCEEDED, SUCCESS, Suc_Success, Success, TestConnectionFailed, TimeOut, Timeout, UNABLE_REQUEST_FAIL,
            UrlInProper, WSConnectError, WSConnectOK, kFail, kOK, stBADCREDENTIALS, stFAIL, stINVALIDENDPOINT,
            stINVALID_DISTRIBUTOR, stOK, stTIMEOUT, HTTP401_REQUEST_NOT_AUTHORIZED,
        }

        public enum VPNConnectStatus
        {
            VPN_OK = 0, VPN_ERR_FAILED, VPN_ERR_INVALID_PARAM, VPN_ERR_IN_USE, VPN_ERR_NOT_FOUND, VPN_ERR_OUT_OF_CONNECTION,
            VPN_ERR_OUT_OF_MEMORY, VPN_TIMED_OUT,
        }
    }

    /// <summary>The web-service and proxy settings, and the callback address kept in the INI file INIFilePath.</summary>
    public class WSStateInfo
    {
        private const string GLOBAL_SECTION = "Global Exposed Address";

        public string WebServiceURL { get; set; }
        public string WSPartnerID { get; set; }
        public string WSUser { get; set; }
        public string WSPassword { get; set; }
        public bool UseProxy { get; set; }
        public string ProxyURL { get; set; }
        public string ProxyPort { get; set; }
        public bool UseDefaultCredentials { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }
        public string ProxyDomain { get; set; }
        public string GlobalIP { get; set; }
        public string GlobalPort { get; set; }
        public string INIFilePath { get; set; }

        public void ReadSettingsFromINI()
        {
            Dictionary<string, Dictionary<string, string>> ini = ReadIni(INIFilePath);
            Dictionary<string, string> global;
            if (ini.TryGetValue(GLOBAL_SECTION, out global))
            {
                string value;
                // The program keeps them encrypted (CCrypt) in the file.
                RAMV.Encryption.CCrypt crypt = new RAMV.Encryption.CCrypt();
                GlobalIP = global.TryGetValue("Global_IP", out value) ? crypt.DecryptString(value) : GlobalIP;
                GlobalPort = global.TryGetValue("Global_Port", out value) ? crypt.DecryptString(value) : GlobalPort;
            }
        }

        public void WriteSettingsIntoINI(string sSection, string sKey, string sValue)
        {
            Dictionary<string, Dictionary<string, string>> ini = ReadIni(INIFilePath);
            if (!ini.ContainsKey(sSection))
                ini[sSection] = new Dictionary<string, string>();
            ini[sSection][sKey] = sValue;
            File.WriteAllLines(INIFilePath, ini.SelectMany(section => new[] { "[" + section.Key + "]" }
                .Concat(section.Value.Select(pair => pair.Key + "=" + pair.Value))));
        }

        private static Dictionary<string, Dictionary<string, string>> ReadIni(string sPath)
        {
            Dictionary<string, Dictionary<string, string>> ini = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> section = null;
            foreach (string line in File.Exists(sPath) ? File.ReadAllLines(sPath) : new string[0])
            {
                string text = line.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                    ini[text.Substring(1, text.Length - 2)] = section = new Dictionary<string, string>();
                else if (section != null && text.Contains("="))
                    section[text.Substring(0, text.IndexOf('=')).Trim()] = text.Substring(text.IndexOf('=') + 1).Trim();
            }
            return ini;
        }
    }

    public class CellularDataPlan
    {
        public string PlanID { get; set; }
        public string Name { get; set; }
        public string SimpleName { get; set; }
        public Cellular.RadioTech PlanType { get; set; }
        public int DataPlanMax { get; set; }
        public int SMSMax { get; set; }
    }

    public class CellularService
    {
        public CellularService() : this(null) { }
        public CellularService(string sINIPath) { INIPath = sINIPath; }

        /// <summary>A client for the web-service settings given (the program's cellular settings).</summary>
        public static CellularService Create(object oCellularDetails) { return new CellularService(); }

        public string INIPath { get; set; }
        public WSStateInfo WSServiceInfo { get; private set; } = new WSStateInfo();
        public void GetWylessDetails(string sOperatorGUID) { }

        public Cellular.WSConnectionStatus TestService(ref string sMessage, bool bSandBox = false)
        {
            sMessage = "The cellular web service cannot be reached.";
            return Cellular.WSConnectionStatus.ERR_WS_UNREACHABLE;
        }

        public CellularDataPlan[] EnumeratePlans(int iPlanID) { return new CellularDataPlan[0]; }
        public Cellular.RadioTech GetRadioType(ref string sMEID) { return Cellular.RadioTech.Unknown; }
        public bool GetPanelCellularDetailsFromMEID(ref string sMEID, ref string sFirst, ref string sSecond) { return false; }
        public bool SuspendPlan(string sMEID) { return false; }
        public bool ConfigurePlan(string sMEID, int iPlanID) { return false; }
        public bool UnsuspendPlan(string sMEID) { return false; }
    }

    /// <summary>The VPN dialler, and the VPN entries kept in the configuration file ConfigPath (one VPN element each).</summary>
    public class VPNService
    {
        public string ConfigPath { get; set; }

        /// <summary>Keeps the entry's public fields and properties as attributes.</summary>
        public void CreateVPNData(object oVPNData)
        {
            XElement root = Load();
            XElement entry = new XElement("VPN");
            foreach (MemberInfo member in oVPNData.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = member is FieldInfo ? ((FieldInfo)member).GetValue(oVPNData)
                    : member is PropertyInfo && ((PropertyInfo)member).GetIndexParameters().Length == 0 ? ((PropertyInfo)member).GetValue(oVPNData, null) : null;
                if (value != null)
                    entry.SetAttributeValue(member.Name, value);
            }
            root.Add(entry);
            root.Save(ConfigPath);
        }

        public void DeleteVPNData(string sVPNID)
        {
            XElement root = Load();
            root.Elements("VPN").Where(e => (string)e.Attribute("VPNID") == sVPNID).Remove();
            root.Save(ConfigPath);
        }

        private XElement Load()
        {
            return File.Exists(ConfigPath) ? XElement.Load(ConfigPath) : new XElement("VPNSettings");
        }

        public Cellular.VPNConnectStatus ConnectToVPN(string sName, string sUser, string sPassword) { return Cellular.VPNConnectStatus.VPN_ERR_NOT_FOUND; }
        public void DisconnectFromVPN(string sName) { }
    }
}
