/*
 * Signs a desktop user in through an OpenID Connect provider, checks the returned token, and
 * shares the resulting tokens and identity through static fields. The constructor chooses the
 * client settings from built-in defaults, a staging switch and an ini file, then fetches the
 * discovery document and builds the shared OidcClient. PerformCIAMLogin checks the provider's TLS
 * certificate once per process, then runs the embedded-browser login. It reads the user's claims
 * from a credential service when it answers, or else checks the JWT locally against the provider's
 * published keys. GetCIAMAccessTokenFromRefreshToken and PerformCIAMLogout reuse the same static
 * client and update or clear the shared token fields, including those on
 * RPSCloud.CloudRestfulService.
 */
using IdentityModel.OidcClient;
using Newtonsoft.Json.Linq;
using RAMV.Encryption;
using RalsaRa;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RAMV
{
    /// <summary>
    /// Static members hold the process-wide sign-in state that other classes read. Instance members
    /// hold client settings and key-lookup results for a single login attempt.
    /// </summary>
    public class CIAMLogin
    {
        #region Static  Members  

        #region Common

        /// <summary>
        /// Assigned in the constructor and again in IsValidCIAMCertificate; the static helpers
        /// below write through it, so one of those must run first.
        /// </summary>
        private static RalsaRa.CLogFileManager logInfo = null;

        /// <summary>
        /// Shared by every instance: the constructor replaces it only when discovery succeeds, so a
        /// failed discovery leaves any earlier client in place.
        /// </summary>
        public static OidcClient _oidcClient;
        /// <summary>
        /// The last interactive login result; its RefreshTokenHandler is also kept in
        /// Refreshtokenhandler.
        /// </summary>
        public static LoginResult _objLoginResult;

        /// <summary>
        /// Replaced on each successful login or refresh and emptied on logout, together with the
        /// copy on RPSCloud.CloudRestfulService.
        /// </summary>
        public static string CiamAccessToken = "";

        /// <summary>
        /// Only overwritten when the provider returns a non-blank refresh token, so an older token
        /// survives a response that omits one.
        /// </summary>
        public static string CiamRefreshToken;

        /// <summary>
        /// Global user ID, taken from the credential service's primaryRPS oid or from the oid
        /// claim; New_User looks it up in the mapping table.
        /// </summary>
        public static string CaimGlobalGUID = "";
        /// <summary>
        /// Set only on the credential-service path and not cleared on logout.
        /// </summary>
        public static string Preferred_CaimGlobalGUID = "";

        /// <summary>
        /// Taken from preferred_email on either login path; emptied on logout.
        /// </summary>
        public static string CIAMUserEmailAddress = "";

        /// <summary>
        /// The signed-in identity has no operator of this database yet (no operator is mapped to its global ID).
        /// </summary>
        public static bool New_User
        {
            // Returns false while no global ID is known, so an empty ID never counts as a new
            // user. Otherwise it is true only when the mapping table has zero rows for that ID.
            get
            {
                return !string.IsNullOrEmpty(CaimGlobalGUID)
                    && RAMV.DataBaseManager.CDatabaseManager.GetInstance().GetRowCount(RAMV.DataBaseManager.TableType.CIAMSoftmappingstatus, CaimGlobalGUID) == 0;
            }
        }
        /// <summary>
        /// ID token from the last login, sent as the hint on logout; logout does not clear it.
        /// </summary>
        public static string Ciamidoken = "";

        /// <summary>
        /// Refreshing message handler from the last login, exposed so other HTTP clients can reuse
        /// it.
        /// </summary>
        public static HttpMessageHandler Refreshtokenhandler;

        #endregion Common

        #region from Login

        /// <summary>
        /// Discovery document address. It is static, so the staging switch and ini overrides
        /// applied in one constructor persist for later instances and for the static helpers.
        /// </summary>
        public static string ENDPoint_URL = "https://auth-tenant.example/auth-tenant/B2C_1A_signup_signin/.well-known/openid-configuration?";
        #endregion
        #region from Certificate validation
        /// <summary>
        /// Result of the last TLS callback; IsValidCIAMCertificate reports it, and it starts as
        /// false.
        /// </summary>
        static bool bCertificateError = false;
        /// <summary>
        /// Once true, IsValidCIAMCertificate skips the network check and keeps returning the cached
        /// bCertificateError.
        /// </summary>
        public static bool bCertificateValidated = false;
        #endregion


        #endregion Static  Members   

        #region Members  
        /// <summary>
        /// Wraps the login's refreshing handler so requests through it can renew the access token.
        /// </summary>
        private HttpClient _apiClient;
        private CResourceManger m_oResourceManger = null;
        /// <summary>
        /// Decrypts the ClientId and ClientSecret values stored in the ini file.
        /// </summary>
        private CCrypt m_oEncrypt;
        #endregion Members  

        #region Imports  
        /// <summary>
        /// Win32 call that copies one ini section into the buffer as key=value strings, each ending
        /// in a null character.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern int GetPrivateProfileSection(string lpAppName, byte[] lpszReturnBuffer, Int32 nSize, string lpFileName);
        /// <summary>
        /// Turns an ini section into a dictionary, splitting each entry at its first '=' and
        /// trimming both sides. For example, a buffer holding "a=1\0b = x=y\0\0" gives {a:"1",
        /// b:"x=y"}. Any exception stops the parsing and returns only the pairs added so far. An
        /// empty or missing section leaves one empty string after the split; IndexOf then gives -1
        /// and Substring throws, so the result is an empty dictionary. A duplicate key makes Add
        /// throw, which also ends parsing early.
        /// </summary>
        public static Dictionary<string, string> ReadConfigSection(string iniFilePath, string sectionName)
        {
            Dictionary<string, string> oSectionNamevalues = new Dictionary<string, string>();
            try
            {
                const Int32 BufferSize = 4096;
                Byte[] oSectionByteArray = new Byte[BufferSize];

                GetPrivateProfileSection(sectionName, oSectionByteArray, BufferSize, iniFilePath);

                // Trimming the null padding first keeps the buffer's unused tail from turning into
                // empty entries.
                foreach (var sLine in Encoding.ASCII.GetString(oSectionByteArray).Trim('\0').Split('\0'))
                {
                    int index = sLine.IndexOf('=');
                    oSectionNamevalues.Add(sLine.Substring(0, index).Trim(), sLine.Substring(index + 1).Trim());
                }
            }
            catch (Exception)
            {
                // No Action Required 
            }
            return oSectionNamevalues;
        }
        #endregion

        #region Common Functionalities
        /// <summary>
        /// Key ID from the access token header; GetPublickey uses it to pick the matching signing
        /// key, so it must be set before that call.
        /// </summary>
        public string Ciam_kid = "";

        #region from Login
        /// <summary>
        /// Filled by GetPublickey from the discovery document; issuer is the value
        /// ValidateSignature requires, so the signature check depends on GetPublickey having run.
        /// </summary>
        string autherizationEndPoint = "";
        string jwks_uri = "";
        string keys_x5c_0 = "";
        string issuer = "";

        /// <summary>
        /// Built-in defaults used when the ini file lacks a value. Only ClientId, Scope and
        /// ClientSecret can be overridden from the ini; the redirect addresses cannot.
        /// </summary>
        string ClientId = "YOUR_CLIENT_ID";
        string Scope = "openid profile offline_access https://auth-tenant.example/rpscloud/RPSCloud.Login";
        string RedirectUri = "https://auth-tenant.example/auth-tenant/oauth2/nativeclient";
        string ClientSecret = "";
        string PostLogoutRedirectUri = "https://auth-tenant.example/auth-tenant/oauth2/nativeclient";
        #endregion

        /// <summary>
        /// Settings are applied in layers: defaults, then staging values when the switch is on,
        /// then non-empty ini values, which win. Only after that is discovery called, so the final
        /// ENDPoint_URL decides the provider. Each ini key is read in its own try, so one bad value
        /// does not block the rest. Failures are collected into messages and reported afterwards.
        /// </summary>
        public CIAMLogin()
        {
            // The staging switch picks a different client and sign-in policy, and later the
            // matching ini section name.
            if (CCruxDialog.CIAMSwitchtoUserHub)
            {
                try
                {
                    ClientId = "YOUR_STAGING_CLIENT_ID";
                    ClientSecret = "";
                    ENDPoint_URL = "https://auth-tenant.example/auth-tenant/B2C_1A_productadmins_signin/.well-known/openid-configuration?";
                    Scope = "openid profile offline_access https://auth-tenant.example/rpscloud/RPSCloud.Login";
                    RedirectUri = "https://auth-tenant.example/auth-tenant/oauth2/nativeclient";
                    PostLogoutRedirectUri = "https://auth-tenant.example/auth-tenant/oauth2/nativeclient";
                }
                catch
                {
                    // No Action Required 
                }
            }
            try
            {
                m_oEncrypt = new CCrypt();
                // The config folder path is joined straight to the file name, so it has to carry
                // its own trailing separator.
                string sCloudIniFilename = RAMV.GlobalSettings.CGlobalSettings.GetFolderValue(RAMV.GlobalSettings.FolderType.ConfigFolder) + "Cloud.ini";
                logInfo = RalsaRa.CLogFileManager.GetInstance();
                if (File.Exists(sCloudIniFilename))
                {
                    string sErrorMessage1 = string.Empty;
                    string sErrorMessagePP = string.Empty;
                    string sErrorMessageSSO = string.Empty;
                    Dictionary<string, string> CIAMSection;
                    try
                    {
                        if(CCruxDialog.CIAMSwitchtoUserHub)
                        {
                            CIAMSection = ReadConfigSection(sCloudIniFilename, "CiamLogin_StagingPortal");
                        }
                        else
                        {
                            CIAMSection = ReadConfigSection(sCloudIniFilename, "CiamLogin");
                        }
                        if (CIAMSection.Count != 0)
                        {
                            try
                            {
                                if (CIAMSection.ContainsKey("ENDPoint_URL"))
                                    if (CIAMSection["ENDPoint_URL"] != "")
                                        ENDPoint_URL = CIAMSection["ENDPoint_URL"];
                            }
                            catch (Exception)
                            {
                                // Adds only a line break, so a failure on the endpoint key shows
                                // no text of its own in the warning.
                                sErrorMessage1 += "\r\n";
                            }
                            try
                            {
                                if (CIAMSection.ContainsKey("ClientId"))
                                    if (CIAMSection["ClientId"] != "")
                                        ClientId = m_oEncrypt.DecryptString(CIAMSection["ClientId"]);
                            }
                            catch (Exception)
                            {
                                sErrorMessage1 += "ClientId: " + "Error in reading values from Cloud.ini file.";
                            }
                            try
                            {
                                if (CIAMSection.ContainsKey("Scope"))
                                    if (CIAMSection["Scope"] != "")
                                        Scope = CIAMSection["Scope"];
                            }
                            catch (Exception)
                            {
                                sErrorMessage1 += "Scope: " + "Error in reading values from Cloud.ini file.";
                            }
                            try
                            {
                                if (CIAMSection.ContainsKey("ClientSecret"))
                                    if (CIAMSection["ClientSecret"] != "")
                                        ClientSecret = m_oEncrypt.DecryptString(CIAMSection["ClientSecret"]);
                            }
                            catch (Exception)
                            {
                                sErrorMessage1 += "ClientSecret: " + "Error in reading values from Cloud.ini file.";
                            }
                        }



                        // The service portal address comes from the ini when its url is non-empty,
                        // otherwise from the dialog's address. It is only set when the section
                        // exists at all.
                        Dictionary<string, string> servicePOrtal = ReadConfigSection(sCloudIniFilename, "ServicePortalSettings");
                        if (servicePOrtal.Count != 0)
                        {
                            try
                            {
                                if (servicePOrtal.ContainsKey("url") && servicePOrtal["url"] != "")
                                    ServicePortalUI.url = servicePOrtal["url"];
                                else if (!string.IsNullOrEmpty(CCruxDialog.ServicePortalURL))
                                    ServicePortalUI.url = CCruxDialog.ServicePortalURL;
                            }
                            catch (Exception)
                            {
                                sErrorMessagePP = "ServicePortalUI: " + "Error in reading values from Cloud.ini file.";
                            }
                        }
                        // Same precedence as the service portal: the ini url first, then the
                        // dialog's profile page address.
                        Dictionary<string, string> SSOSection = ReadConfigSection(sCloudIniFilename, "SSO");
                        if (SSOSection.Count != 0)
                        {
                            try
                            {
                                if (SSOSection.ContainsKey("url") && SSOSection["url"] != "")
                                    ServicePortalHandler.SSOurl = SSOSection["url"];
                                else if (!string.IsNullOrEmpty(CCruxDialog.SSOMyProfilePageURL))
                                    ServicePortalHandler.SSOurl = CCruxDialog.SSOMyProfilePageURL;
                            }
                            catch (Exception)
                            {
                                sErrorMessageSSO = "MyProfileConfig: " + "Error in reading values from Cloud.ini file.";
                            }
                        }
                        // At most one message box is shown. ClientId/Scope/Secret problems are
                        // combined with a service portal problem, and the SSO problem is reported
                        // only when neither of the others occurred. The Remove(0, 2) drops the
                        // first two characters of the collected text before it is shown.
                        if (!string.IsNullOrEmpty(sErrorMessage1) && !string.IsNullOrEmpty(sErrorMessagePP))
                        {
                            sErrorMessage1 = sErrorMessage1.Remove(0, 2);
                            string sErrorMessageEntire = "Warning: " + sErrorMessage1 + Environment.NewLine + Environment.NewLine + sErrorMessagePP;
                            logInfo.WriteLog("CIAMLogin", "CIAMLogin", sErrorMessageEntire);
                            System.Windows.Forms.MessageBox.Show(sErrorMessageEntire, "RAM-V");
                        }
                        else if (!string.IsNullOrEmpty(sErrorMessage1))
                        {
                            sErrorMessage1 = sErrorMessage1.Remove(0, 2);
                            string sErrorMessageEntire = "Warning: " + sErrorMessage1;
                            logInfo.WriteLog("CIAMLogin", "CIAMLogin", sErrorMessageEntire);
                            System.Windows.Forms.MessageBox.Show(sErrorMessageEntire, "RAM-V");
                        }
                        else if (!string.IsNullOrEmpty(sErrorMessagePP))
                        {
                            string sErrorMessageEntire = sErrorMessagePP;
                            logInfo.WriteLog("CIAMLogin", "CIAMLoginServicePortal", sErrorMessageEntire);
                            System.Windows.Forms.MessageBox.Show(sErrorMessageEntire, "RAM-V");

                        }
                        else if (!string.IsNullOrEmpty(sErrorMessageSSO))
                        {
                            string sErrorMessageEntire = sErrorMessageSSO;
                            logInfo.WriteLog("CIAMLogin", "CIAMLoginSSO", sErrorMessageEntire);
                            System.Windows.Forms.MessageBox.Show(sErrorMessageEntire, "RAM-V");
                        }
                    }
                    catch (Exception)
                    {
                        string sErrorMessageEntire = "Warning: CIAMLogin.cs: " + "Error in reading values from Cloud.ini file.";
                        logInfo.WriteLog("CIAMLogin", "CIAMLogin", sErrorMessageEntire);
                        System.Windows.Forms.MessageBox.Show(sErrorMessageEntire, "RAM-V");
                    }
                }
                else
                {
                    // Without the ini file, the service portal address falls back to the dialog's
                    // value and the SSO address is left unchanged.
                    if (!string.IsNullOrEmpty(CCruxDialog.ServicePortalURL))
                        ServicePortalUI.url = CCruxDialog.ServicePortalURL;
                }
            }
            catch (Exception)
            {
            }


            m_oResourceManger = CResourceManger.GetInstance();
            // The provider's authorization endpoint is used as the authority, with the
            // authorization code flow in an embedded window of 1024 by 768. The access token hash
            // check is switched off.
            OidcClientOptions options = new OidcClientOptions
            {
                Authority =  GetAuthorizationEndPoint(),
                ClientId= ClientId,
                Scope = Scope,
                RedirectUri = RedirectUri,
                ClientSecret= ClientSecret,
                Flow = OidcClientOptions.AuthenticationFlow.AuthorizationCode,
                Browser = new IdentityModel.OidcClient.WebView.WinForms.WinFormsEmbeddedBrowser("Sign in", 1024, 768),
                Policy = new Policy() { RequireAccessTokenHash = false },
                PostLogoutRedirectUri = PostLogoutRedirectUri,
            };
             
            // When discovery failed, no client is created: the failure is shown at once when
            // Login_status is set, and otherwise queued in lstCIAMErrors for the dialog.
            if (options.Authority == null)
            {
                if (CCruxDialog.Login_status)
                {
                    RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_LOGIN_CIAM_AUTHENTICATION_FAILED", "Authentication failed"), "RAM-V");
                }
                else
                {
                    CCruxDialog.lstCIAMErrors.Add(m_oResourceManger.GetResourceString("IDS_LOGIN_CIAM_AUTHENTICATION_FAILED", "Authentication failed"));
                }
            }
            else
            {
                _oidcClient = new OidcClient(options);
            }
        }

        /// <summary>
        /// Downloads the discovery document from ENDPoint_URL and returns its
        /// authorization_endpoint. Any failure, such as a network error, bad JSON or a missing
        /// property, is logged and returns null, which callers treat as "provider unreachable".
        /// </summary>
        private static string GetAuthorizationEndPoint()
        {
            try
            {
                logInfo.WriteLog("CIAMLogin", "GetAuthorizationEndPoint", "START");
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(ENDPoint_URL);
                webRequest.Method = "GET";
                webRequest.ContentType = "application/x-www-form-urlencoded";
                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();
                // The response body is read with this fixed code page and is not taken from the
                // response headers.
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding(932);
                StreamReader loResponseStream = new StreamReader(response.GetResponseStream(), enc);

                String strJSON = loResponseStream.ReadToEnd();
                response.Close();
                dynamic json = JObject.Parse(strJSON);
                return json.authorization_endpoint;
            }
            catch (Exception exp)
            {
                logInfo.WriteLog("CIAMLogin", "GetAuthorizationEndPoint", "GetAuthorizationEndPoint: Query json issue" + exp.Message.ToString());
                return null;
            }
            finally
            {
                logInfo.WriteLog("CIAMLogin", "GetAuthorizationEndPoint", "END");
            }
        }
        /// <summary>
        /// Returns true only after a certificate check, an interactive login and a claim check all
        /// pass; the shared token fields are written only at that point. Errors go to lstCIAMErrors
        /// or a message box, depending on Login_status. The function returns false without any
        /// message when no client exists or the user cancels.
        /// </summary>
        public async Task<bool> PerformCIAMLogin()
        {
            try
            {
                if (_oidcClient != null)
                {
                    // The certificate check runs before the browser opens, so a bad provider
                    // certificate stops the login before any credentials are entered.
                    if (!IsValidCIAMCertificate())
                    {
                        CCruxDialog.lstCIAMErrors.Add(m_oResourceManger.GetResourceString("IDS_LOGIN_CIAM_INVALIDCERTIFICATE", "Certificate validation failed"));
                        return false;
                    }

                    _objLoginResult = await _oidcClient.LoginAsync(new LoginRequest { BrowserDisplayMode = IdentityModel.OidcClient.Browser.DisplayMode.Visible, BrowserTimeout = 300 });
                    if (_objLoginResult.IsError)
                    {
                        // Cancelling the sign-in window returns false with no message; every other
                        // login error shows or queues the token warning.
                        if (_objLoginResult.Error != "UserCancel")
                        {
                            if (CCruxDialog.Login_status)
                            {
                                RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_ONLINE_TOKEN_ISSUE", "Access token issue, check network connectivity and repeat login."), "RAM-V");
                            }
                            else
                            {
                                CCruxDialog.lstCIAMErrors.Add(m_oResourceManger.GetResourceString("IDS_ONLINE_TOKEN_ISSUE", "Access token issue, check network connectivity and repeat login.").ToString());
                            }
                        }
                        return false;
                    }

                    RalsaRa.CredentialServiceHandler CredentialSVChandle = new RalsaRa.CredentialServiceHandler();
                    // When the credential service answers, it decodes the token and supplies the
                    // claims. Otherwise the token is checked locally in the else branch below.
                    if (CredentialSVChandle.PingCredentialSVC())
                    {
                        logInfo.WriteLog("CIAMLogin", "PerformCIAMLogin", "Credential SVC is up and running, validating claims ...");
                        string result = CredentialSVChandle.GetClaimsfromToken(_objLoginResult.AccessToken);
                        
                        JObject json2 = JObject.Parse(result); //user representation
                        try
                        {
                            // isPrimaryRPS must be the text "true" or "false". Any other value, or
                            // a missing one, makes Boolean.Parse throw, and the outer catch
                            // returns false without adding to lstCIAMErrors.
                            if (Boolean.Parse((string)json2["identities"]["isPrimaryRPS"]))
                            {
                                try
                                {
                                    // A missing identities or primaryRPS object throws here and
                                    // fails the login with the invalid credential message.
                                    CaimGlobalGUID = (string)json2["identities"]["primaryRPS"]["oid"];
                                }
                                catch (Exception ex)
                                {
                                    logInfo.WriteExceptionLog(ex, "PerformCIAMLogin", "JToken to string exception");
                                    CCruxDialog.lstCIAMErrors.Add(m_oResourceManger.GetResourceString("IDS_INVALID_CREDENTIAL_ISSUE", "The credential is not valid.").ToString());
                                    return false;
                                }
                                try
                                {
                                    // The preferred ID and the email are optional: a read failure
                                    // is only logged, and the login continues.
                                    Preferred_CaimGlobalGUID = (string)json2["identities"]["primaryRPS"]["preferred_oid"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "PerformCIAMLogin", "JToken to string exception");
                                }
                                try
                                {
                                    CIAMUserEmailAddress = (string)json2["identities"]["primaryRPS"]["preferred_email"];
                                }
                                catch (Exception e)
                                {
                                    logInfo.WriteExceptionLog(e, "PerformCIAMLogin", "JToken to string exception");
                                }

                            }
                            else
                            {
                                logInfo.WriteLog("CIAMLogin", "PerformCIAMLogin", "The AccessToken claims is not identified as the primary RPS");
                                CCruxDialog.lstCIAMErrors.Add(m_oResourceManger.GetResourceString("IDS_INVALID_CREDENTIAL_ISSUE", "The credential is not valid.").ToString());
                                return false;
                            }

                        }
                        catch (Exception ex)
                        {

                            logInfo.WriteExceptionLog(ex, "ERROR", "The AccessToken claims Value : ");
                            return false;

                        }

                    }
                    else
                    {
                        logInfo.WriteLog("CIAMLogin", "PerformCIAMLogin", "Credential SVC is down, validating claims ...");
                        // Local check: audience, key ID, matching signing key and full signature
                        // validation, in that order. Each failure queues the invalid credential
                        // message.
                        JwtSecurityToken jToken = new JwtSecurityToken(_objLoginResult.AccessToken);
                        foreach (Claim cClaim in jToken.Claims)
                        {
                            // Only the first aud claim decides: a match ends the loop and a
                            // mismatch fails at once. A token with no aud claim passes here and is
                            // left to the audience check in ValidateSignature.
                            if (cClaim.Type == "aud")
                            {
                                if (string.Equals(cClaim.Value, ClientId, StringComparison.Ordinal))
                                {
                                    break;
                                }
                                else
                                {
                                    CCruxDialog.lstCIAMErrors.Add(m_oResourceManger.GetResourceString("IDS_INVALID_CREDENTIAL_ISSUE", "The credential is not valid.").ToString());
                                    return false;
                                }
                            }
                        }
                        // A token whose header lacks kid throws here, and the outer catch reports
                        // it as an invalid credential.
                        Ciam_kid = jToken.Header["kid"].ToString();
                        if (Ciam_kid == "")
                        {
                            CCruxDialog.lstCIAMErrors.Add(m_oResourceManger.GetResourceString("IDS_INVALID_CREDENTIAL_ISSUE", "The credential is not valid.").ToString());
                            return false;
                        }

                        // GetPublickey also stores the issuer that ValidateSignature checks
                        // against, so it has to run first.
                        string public_key = GetPublickey();
                        if (public_key == "")
                        {
                            CCruxDialog.lstCIAMErrors.Add(m_oResourceManger.GetResourceString("IDS_INVALID_CREDENTIAL_ISSUE", "The credential is not valid.").ToString());
                            return false;
                        }

                        if (!ValidateSignature(_objLoginResult.AccessToken, public_key, jToken, true))
                        {
                            CCruxDialog.lstCIAMErrors.Add(m_oResourceManger.GetResourceString("IDS_INVALID_CREDENTIAL_ISSUE", "The credential is not valid.").ToString());
                            return false;
                        }
                        // On this path the ID and email come from the user claims of the login
                        // result, not from the access token. If a claim occurs more than once, the
                        // last value wins.
                        foreach (Claim c in _objLoginResult.User.Claims)
                        {
                            if (c.Type == "oid")
                            {
                                CaimGlobalGUID = c.Value;
                            }
                            else if (c.Type == "preferred_email")
                            {
                                CIAMUserEmailAddress = c.Value;
                            }
                        }



                    }
                    CiamAccessToken = _objLoginResult.AccessToken;
                    Ciamidoken = _objLoginResult.IdentityToken;

                    // The cloud service keeps its own copies of the tokens, so both places are
                    // updated together.
                    RPSCloud.CloudRestfulService.CiamAccessToken = _objLoginResult.AccessToken;
                    if (!string.IsNullOrWhiteSpace(_objLoginResult.RefreshToken))
                    {
                        CiamRefreshToken = _objLoginResult.RefreshToken;
                        RPSCloud.CloudRestfulService.CiamRefreshToken = _objLoginResult.RefreshToken;
                    }
                    // Marks the cloud connection as working for the configuration dialog.
                    CConfigurationDialog.CloudConnectionTest = true;
                    Refreshtokenhandler = _objLoginResult.RefreshTokenHandler;
                    _apiClient = new HttpClient(_objLoginResult.RefreshTokenHandler);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (CCruxDialog.Login_status)
                {
                    RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_INVALID_CREDENTIAL_ISSUE", "The credential is not valid."), "RAM-V");
                }
                else
                {
                    CCruxDialog.lstCIAMErrors.Add(m_oResourceManger.GetResourceString("IDS_INVALID_CREDENTIAL_ISSUE", "The credential is not valid.").ToString());
                }
                logInfo.WriteExceptionLog(ex, "CIAMLogin", "PerformCIAMLogin");

                return false;
            }
        }
        /// <summary>
        /// Runs during the TLS handshake of the probe request in IsValidCIAMCertificate. It fails
        /// on any SSL policy error. Otherwise it rebuilds the chain with online revocation checks
        /// for every certificate in it, and fails when the chain reports any status entry. Each
        /// outcome is stored in bCertificateError as well as being returned.
        /// </summary>
        private static bool ServerCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            try
            {
                logInfo.WriteLog("CIAMLogin", "ServerCertificateValidationCallback", "START");
                if (sslPolicyErrors == SslPolicyErrors.None)
                {
                    X509Certificate2 cert2 = new X509Certificate2(certificate);
                    try
                    {
                        logInfo.WriteLog("CIAMLogin", "ServerCertificateValidationCallback", "Certificate: " + cert2.GetExpirationDateString());
                    }
                    catch (Exception)
                    { }
                    X509Chain certificateChain = new X509Chain();

                    certificateChain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
                    certificateChain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
                    // Revocation lookups may take up to 30 seconds before the chain build gives up
                    // on them.
                    certificateChain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 0, 30); 
                    certificateChain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
                    try
                    {
                        logInfo.WriteLog("CIAMLogin", "ServerCertificateValidationCallback", "Verification Time : " + certificateChain.ChainPolicy.VerificationTime);
                    }
                    catch (Exception)
                    { }
                    bool isChainValid = certificateChain.Build(cert2);
                    // A status entry of any kind fails the check, whatever Build returned, but
                    // only the first entry is logged.
                    if (certificateChain.ChainStatus.Length > 0)
                    {
                        try
                        {
                            logInfo.WriteLog("CIAMLogin", "ServerCertificateValidationCallback", "CIAM cetrificate Verifcation for SSL is in error");
                            logInfo.WriteLog("CIAMLogin", "ServerCertificateValidationCallback", "Certificate Chain Status : " + certificateChain.ChainStatus[0].Status.ToString());
                            logInfo.WriteLog("CIAMLogin", "ServerCertificateValidationCallback", "Certificate Chain Status Information : " + certificateChain.ChainStatus[0].StatusInformation.ToString());
                        }
                        catch (Exception)
                        { }
                        bCertificateError = true;
                        return false;

                    }
                    logInfo.WriteLog("CIAMLogin", "ServerCertificateValidationCallback", "CIAM cetrificate Verifcation for SSL is success");
                    bCertificateError = false;
                    return true;
                }
                else
                {
                    try
                    {
                        logInfo.WriteLog("CIAMLogin", "ServerCertificateValidationCallback", "SSL Policy error : " + sslPolicyErrors.ToString());
                    }
                    catch (Exception)
                    { }
                    bCertificateError = true;
                    return false;
                }

            }
            catch (Exception ex)
            {
                logInfo.WriteLog("CIAMLogin", "ServerCertificateValidationCallback", "ERROR: " + ex.Message.ToString());
                bCertificateError = true;
                return false;
            }
            finally
            {
                logInfo.WriteLog("CIAMLogin", "ServerCertificateValidationCallback", "END");
            }
        }
        /// <summary>
        /// Asks the provider for a new access token using the given refresh token and publishes it
        /// to both token holders. The refresh token is replaced only when a non-blank one comes
        /// back. It returns false when no client exists, when the provider reports an error, or on
        /// any exception, and it leaves the old tokens untouched in those cases.
        /// </summary>
        public async Task<bool> GetCIAMAccessTokenFromRefreshToken(string refreshToken)
        {
            m_oResourceManger = CResourceManger.GetInstance();
            try
            {
                if (_oidcClient != null)
                {
                    var refreshTokenResult = await _oidcClient.RefreshTokenAsync(refreshToken);

                    if (refreshTokenResult.IsError)
                    {
                        return false;
                    }

                    CiamAccessToken = refreshTokenResult.AccessToken;
                    RPSCloud.CloudRestfulService.CiamAccessToken = refreshTokenResult.AccessToken;

                    if (!string.IsNullOrWhiteSpace(refreshTokenResult.RefreshToken))
                    {
                        CiamRefreshToken = refreshTokenResult.RefreshToken;
                        RPSCloud.CloudRestfulService.CiamRefreshToken = refreshTokenResult.RefreshToken;
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Ends the provider session in a hidden browser, using the stored ID token as the hint,
        /// then clears the tokens, global ID and email. When LogoutAsync throws, or no client
        /// exists, it returns false and clears nothing.
        /// </summary>
        public async Task<bool> PerformCIAMLogout()
        {
            try
            {
                LogoutRequest req = new LogoutRequest();
                req.IdTokenHint = CIAMLogin.Ciamidoken;
                req.BrowserDisplayMode = IdentityModel.OidcClient.Browser.DisplayMode.Hidden;
                await _oidcClient.LogoutAsync(req);

                CiamAccessToken = "";
                CiamRefreshToken = "";
                CaimGlobalGUID = "";
                CIAMUserEmailAddress = "";

                RPSCloud.CloudRestfulService.CiamAccessToken = "";
                RPSCloud.CloudRestfulService.CiamRefreshToken = "";
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Probes the authorization endpoint over TLS once per process and returns the cached
        /// verdict of ServerCertificateValidationCallback after that. When the endpoint lookup
        /// returns null, no probe is made and the validated flag stays false, so the next call
        /// tries again. The value returned then is whatever bCertificateError already holds.
        /// </summary>
        public static bool IsValidCIAMCertificate()
        {
            logInfo = RalsaRa.CLogFileManager.GetInstance();
            logInfo.WriteLog("CIAMLogin", "IsValidCIAMCertificate", "START");
            if (!bCertificateValidated)
            {
                string authorization_endpoint = GetAuthorizationEndPoint();
                logInfo.WriteLog("CIAMLogin", "IsValidCIAMCertificate", "AUTH_END: ");
                if (authorization_endpoint != null)
                {
                    HttpWebRequest myReq = (HttpWebRequest)WebRequest.CreateHttp(authorization_endpoint);


                    // Hooking the certificate validation event  
                    myReq.ServerCertificateValidationCallback +=
                                 new RemoteCertificateValidationCallback(ServerCertificateValidationCallback);
                    try
                    {
                        // Only the handshake matters here. Errors from the response itself are
                        // logged and ignored, because by then the callback has stored its verdict
                        // whenever it ran.
                        myReq.GetResponse();
                    }
                    catch (Exception ex)
                    {
                        logInfo.WriteLog("CIAMLogin", "IsValidCIAMCertificate", "Response: " + ex.Message.ToString());
                        logInfo.WriteLog("CIAMLogin", "IsValidCIAMCertificate", "Response: THIS CAN BE IGNORED");
                    }
                    bCertificateValidated = true;
                }
            }
            if (bCertificateError)
            {
                logInfo.WriteLog("CIAMLogin", "IsValidCIAMCertificate", "Certificate validation issue for CIAM login");
                logInfo.WriteLog("CIAMLogin", "IsValidCIAMCertificate", "END");
                return false;
            }
            else
            {
                logInfo.WriteLog("CIAMLogin", "IsValidCIAMCertificate", "Certificate validation is sucess CIAM login");
                logInfo.WriteLog("CIAMLogin", "IsValidCIAMCertificate", "END");
                return true;
            }
        }
        /// <summary>
        /// Re-reads the discovery document to get the issuer and the key set address, then
        /// downloads the key set. It returns the first x5c certificate of the first key whose kid
        /// equals Ciam_kid. When no key matches, it returns whatever keys_x5c_0 already held, which
        /// is empty on a new instance. Any failure returns "", which the caller treats as no key
        /// found.
        /// </summary>
        public string GetPublickey()
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(ENDPoint_URL);
                webRequest.Method = "GET";
                webRequest.ContentType = "application/x-www-form-urlencoded";
                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding(932);
                StreamReader loResponseStream = new StreamReader(response.GetResponseStream(), enc);

                String strJSON = loResponseStream.ReadToEnd();
                response.Close();
                dynamic json = JObject.Parse(strJSON);
                autherizationEndPoint = json.authorization_endpoint;
                issuer = json.issuer;
                jwks_uri = json.jwks_uri;
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(jwks_uri);
                myReq.Method = "GET";
                myReq.ContentType = "application/x-www-form-urlencoded";
                response = (HttpWebResponse)myReq.GetResponse();
                enc = System.Text.Encoding.GetEncoding(932);
                loResponseStream = new StreamReader(response.GetResponseStream(), enc);

                strJSON = loResponseStream.ReadToEnd();
                response.Close();
                json = JObject.Parse(strJSON);
                foreach (var element in json.keys)
                {
                    // Uses dynamic comparison, so kid values match only when they are exactly
                    // equal strings.
                    if (element.kid == Ciam_kid)
                    {
                        keys_x5c_0 = element.x5c[0];
                        break;
                    }
                }
                return keys_x5c_0;
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// Validates the token's issuer, audience and signature with the standard JWT handler. The
        /// signing key is a certificate built from the key string. It returns true only when
        /// ValidateToken completes and yields a token; any validation error is caught and returns
        /// false.
        /// </summary>
        public bool ValidateSignature(string token, string key, JwtSecurityToken JWTToken, bool verify = true)
        {
            try
            {
                Microsoft.IdentityModel.Tokens.SecurityToken validatedToken = null;

                // The certificate is made from the ASCII bytes of the x5c text as it was received.
                var cert_bytes = Encoding.ASCII.GetBytes(key);
                var cert = new X509Certificate2(cert_bytes);
                var validationParameters = new Microsoft.IdentityModel.Tokens.TokenValidationParameters
                {
                    ValidIssuer = issuer,
                    ValidAudience = ClientId,
                    IssuerSigningKey = new Microsoft.IdentityModel.Tokens.SymmetricSecurityKey(Encoding.Default.GetBytes(key)),

                    ValidateAudience = true,
                    ValidateIssuer = true,
                    ValidateIssuerSigningKey = true,
                    IssuerSigningKeyResolver = (string arbitrarily, Microsoft.IdentityModel.Tokens.SecurityToken declaring, string these, Microsoft.IdentityModel.Tokens.TokenValidationParameters parameters) =>
                    {
                        // The handler asks this resolver for the signing keys, so the signature is
                        // checked against the key set certificate and not against the symmetric
                        // key above.
                        return new List<Microsoft.IdentityModel.Tokens.X509SecurityKey> { new Microsoft.IdentityModel.Tokens.X509SecurityKey(cert) };
                    },
                };
                Microsoft.IdentityModel.Logging.IdentityModelEventSource.ShowPII = true;
                var tokenHandler = new JwtSecurityTokenHandler();
                // Lifetime is checked as well, with the handler's default settings, because these
                // parameters do not switch it off.
                tokenHandler.ValidateToken(token, validationParameters, out validatedToken);
                if (validatedToken != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion Common Functions  
    }
}
