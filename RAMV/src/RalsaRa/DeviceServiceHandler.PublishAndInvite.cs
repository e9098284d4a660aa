/*
 * Registers or refreshes this device with an online service over HTTP, and sends SMS invitations
 * through that service. GetDeviceID and InviteMobileUser follow the same steps. They check
 * Validation, load the first RPSManager row, and fetch dealer details into m_DealerInfo. They then
 * look up an existing device ID and either publish a new device or update the existing one,
 * storing the ID in PanelDeviceID. InviteMobileUser then calls SendSMSInvite, which builds its
 * message from m_DealerInfo, so the dealer lookup must run before it. Each HTTP method here sets
 * up the proxy, fetches an access token, writes a JSON body and judges the status with
 * IsWithinSuccessRange, wrapping other failures in RPSOnlineServiceException.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.IO;
using System.Net;
using RAMV.UTIL;
using RAMV.DataStorage;
using RAMV.DataBaseManager ;
using System.Data;
using System.Windows.Forms;

namespace RalsaRa
{
    public partial class DeviceServiceHandler
    {
        /// <summary>
        /// Posts DeviceInfo() as JSON to url plus a fixed path and returns the device ID read from
        /// a nested field of the reply. It returns an empty string when the status is outside the
        /// success range, the body is empty, or either level of the nested field is missing.
        /// </summary>
        private string PublishDeviceInfo()
        {
            logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aaf(), RDLC_Constants.aag());
            string DeviceId = string.Empty;
            string Address = this.url + RDLC_Constants.aah();
            try
            {
                // Proxy settings are applied before the request object is created; the three
                // trailing arguments are passed empty.
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, RDLC_Constants.Stringempty(), RDLC_Constants.Stringempty(), RDLC_Constants.Stringempty());
                string accesstoken = RDLC_Constants.Stringempty();

                // A token is requested on every call; it is sent below as a fixed prefix followed
                // by the token.
                accesstoken = objRPSOnlineServiceHandler.getAccessToken(this.resource,
                 this.client_id, this.client_secret, this.azure_url);

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(Address);
                httpWebRequest.Method = RDLC_Constants.ui();
                httpWebRequest.ContentType = RDLC_Constants.sl();
                httpWebRequest.PreAuthenticate = true;
                httpWebRequest.Headers.Add(RDLC_Constants.sm(), RDLC_Constants.sn() + accesstoken);
                // Disposing the writer flushes the JSON and closes the request stream before the
                // response is requested.
                using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {

                    var _input = JsonConvert.SerializeObject(this.DeviceInfo(), Formatting.None);
                    streamWriter.Write(_input);
                }

                // HttpWebRequest throws WebException for error statuses such as 4xx and 5xx, so
                // those go to the general catch and are wrapped; the range check below only sees
                // statuses that did not throw.
                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aai(), RDLC_Constants.sp() + httpResponse.StatusCode.ToString());

                if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)httpResponse.StatusCode))
                {
                    Encoding encoding = Encoding.GetEncoding(RDLC_Constants.sq());
                    StreamReader stream = new StreamReader(httpResponse.GetResponseStream(), encoding);

                    //Reads the response stream to the end
                    string serviceResponse = string.Empty;
                    serviceResponse = stream.ReadToEnd();

                    if (!string.IsNullOrEmpty(serviceResponse))
                    {
                        dynamic result =  Newtonsoft.Json.Linq.JObject.Parse(serviceResponse);
                        // Both levels are checked for null, so a reply that has the outer object
                        // but lacks the inner field leaves DeviceId as the empty string instead of
                        // throwing.
                        DeviceId = (result[RDLC_Constants.sr()] != null && result[RDLC_Constants.sr()][RDLC_Constants.aab()] != null)
                            ? (string)result[RDLC_Constants.sr()][RDLC_Constants.aab()] : string.Empty;
                    }
                }

                httpResponse.Close();


                return DeviceId;

            }
            catch (RPSOnlineServiceException rpsEx)
            {
                // Exceptions that are already RPSOnlineServiceException are passed on without
                // logging, so they are not wrapped a second time.
                throw rpsEx;
            }
            catch (Exception ex)
            {
                // Any other failure, including a WebException from a failed status, is logged and
                // wrapped with a localized message looked up by resource key.
                logInfo.WriteExceptionLog(ex, RDLC_Constants.QuickLogo(), RDLC_Constants.aaf());
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(RDLC_Constants.aaj(), RDLC_Constants.zt()), ex);
            }
        }

        /// <summary>
        /// Sends the current DeviceInfo() to url plus a device path plus DeviceId, using a method
        /// constant that differs from the one PublishDeviceInfo uses; nothing is returned.
        /// </summary>
        public void DeviceUpdateInfo(string DeviceId)
        {
            logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aak(), RDLC_Constants.aal());

            // A null or empty ID is logged and ends the call before any proxy, token or network
            // work.
            if (string.IsNullOrEmpty(DeviceId))
            {
                logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aak(), RDLC_Constants.aam());
                return;
            }

            string Address = this.url + RDLC_Constants.zy() + DeviceId;
            // Declared outside the try so the finally block can close the response even when a
            // later step throws.
            HttpWebResponse httpResponse = null;
            try
            {
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, RDLC_Constants.Stringempty(), RDLC_Constants.Stringempty(), RDLC_Constants.Stringempty());
                string accesstoken = RDLC_Constants.Stringempty();

                accesstoken = objRPSOnlineServiceHandler.getAccessToken(this.resource,
                 this.client_id, this.client_secret, this.azure_url);

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(Address);
                httpWebRequest.Method = RDLC_Constants.tk();
                httpWebRequest.ContentType = RDLC_Constants.sl();
                httpWebRequest.PreAuthenticate = true;
                httpWebRequest.Headers.Add(RDLC_Constants.sm(), RDLC_Constants.sn() + accesstoken);

                using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {

                    var _input = JsonConvert.SerializeObject(this.DeviceInfo(), Formatting.None);
                    streamWriter.Write(_input);
                }

                httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aak(), RDLC_Constants.sp() + httpResponse.StatusCode.ToString());

                if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)httpResponse.StatusCode))
                {
                    Encoding encoding = Encoding.GetEncoding(RDLC_Constants.sq());
                    StreamReader stream = new StreamReader(httpResponse.GetResponseStream(), encoding);
                    string serviceResponse = string.Empty;
                    serviceResponse = stream.ReadToEnd();
                    if (!string.IsNullOrEmpty(serviceResponse))
                    {
                        // The reply is parsed but no value is taken from it; malformed JSON throws
                        // here and is wrapped by the general catch.
                        Newtonsoft.Json.Linq.JObject.Parse(serviceResponse);
                    }
                }


                return;
            }
            catch (RPSOnlineServiceException rpsEx)
            {
                throw rpsEx;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, RDLC_Constants.QuickLogo(), RDLC_Constants.aak());
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(RDLC_Constants.aaj(), RDLC_Constants.zt()), ex);
            }
            finally
            {
                // Stays null when GetResponse itself threw, so only a response that was actually
                // received is closed.
                if (httpResponse != null)
                {
                    httpResponse.Close();
                }
            }
        }

        /// <summary>
        /// Gets the dealer information from the customer manager service.
        /// </summary>
        public CRASDealerInfoData GetDealerInfo(string sapDealerID)
        {
            // Fills a new record from the first row of the local dealer table. The remote customer
            // manager service is asked only when the customer ID, the name or the phone is empty.
            logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aan(), RDLC_Constants.aao());

            CRASDealerInfoData oRASDealerInfo = CRASDealerInfoData.Create();

            try
            {
                DataTable oDataSet = oDatabase.GetDataTable(TableType.RSCDealerInfo);
                // When no table comes back, the record stays as Create() built it.
                if (oDataSet != null)
                    oRASDealerInfo.LoadData(oDataSet.Rows[0]);


                // This reduces to CustomerID empty, or Name empty, or Phone empty. For example, ID
                // "C1", name "A" and an empty phone make the remote lookup run.
                if ((string.IsNullOrEmpty(oRASDealerInfo.CustomerID) == true) ||
                    (string.IsNullOrEmpty(oRASDealerInfo.CustomerID) == false &&
                     (string.IsNullOrEmpty(oRASDealerInfo.Name) == true || string.IsNullOrEmpty(oRASDealerInfo.Phone) == true)))
                {
                    if (string.IsNullOrEmpty(oRASDealerInfo.CustomerID) == true)
                        logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aan(), RDLC_Constants.aap());
                    else
                        logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aan(), RDLC_Constants.aaq());

                    DealerServiceHandler clsDealer = new DealerServiceHandler();
                    // When the ping fails, only a log line is written and the local values are
                    // returned unchanged.
                    if (clsDealer.PingCustomerManagerSVC() == true)
                    {

                        logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aan(), RDLC_Constants.aar());
                        CRASDealerInfoData DealerInfo = clsDealer.GetDealerInfoByDealerID(sapDealerID);
                        if (DealerInfo != null)
                        {
                            logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aan(), RDLC_Constants.aas());

                            // The customer ID from the service always replaces the local one once
                            // a result comes back.
                            oRASDealerInfo.CustomerID = DealerInfo.CustomerID;
                            // With no local table the record key is set to 1; otherwise the key
                            // column of the existing first row is kept.
                            if (oDataSet == null)
                                oRASDealerInfo.ID = 1;
                            else
                                oRASDealerInfo.ID = Convert.ToInt32(oDataSet.Rows[0][RDLC_Constants.aat()]);

                            // Name and phone are replaced together whenever either is missing, so
                            // a local name is never paired with a remote phone. For example, local
                            // name "A" with an empty phone gets both values from the service.
                            if (string.IsNullOrEmpty(oRASDealerInfo.Name) == true || string.IsNullOrEmpty(oRASDealerInfo.Phone) == true)
                            {
                                oRASDealerInfo.Name = DealerInfo.Name;
                                oRASDealerInfo.Phone = DealerInfo.Phone;
                            }

                            // The merged record is written through oDatabase before it is
                            // returned.
                            oDatabase.SetRecord(DataType.RSCDealer, oRASDealerInfo);
                            logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aan(), RDLC_Constants.aau());
                        }
                    }
                    else
                        logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aan(), RDLC_Constants.aav());
                }

                // This inner try with an empty catch keeps a failure while building the log line
                // from discarding the record.
                try
                {
                    logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aan(), RDLC_Constants.aaw() + oRASDealerInfo.CustomerID + Environment.NewLine + RDLC_Constants.aax() + oRASDealerInfo.Name + Environment.NewLine + RDLC_Constants.aay() + oRASDealerInfo.Phone);
                }
                catch
                { }
            }
            catch (RPSOnlineServiceException objRPSOnlineServiceException)
            {
                // Errors are logged and not rethrown, so the caller still gets the record with
                // whatever was filled before the failure.
                logInfo.WriteExceptionLog(objRPSOnlineServiceException, RDLC_Constants.QuickLogo(), RDLC_Constants.aan());
            }
            catch (Exception objException)
            {
                logInfo.WriteExceptionLog(objException, RDLC_Constants.QuickLogo(), RDLC_Constants.aan());
            }
            finally
            {
                logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aan(), RDLC_Constants.aaz());
            }
            return oRASDealerInfo;
        }

        /// <summary>
        /// Gets the device id.
        /// </summary>
        public string GetDeviceID()
        {
            // Resolves this panel's device ID. It returns null when validation fails, the invite
            // service is unreachable, or publishing yields no ID; otherwise it returns the found
            // or newly published ID.
            logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aba(), RDLC_Constants.abb());
            try
            {
                // A failed validation returns null before any database or network access.
                if (!Validation())
                    return null;

                RPSManager cRPSManager = RPSManager.GetInstance();
                DataTable dtRPSManager = (DataTable)oDatabase.GetDataTable(TableType.RPSManager);
                // Loads the first row of the RPSManager table into the shared instance; its
                // DealerID feeds the dealer lookup.
                cRPSManager.LoadData(dtRPSManager.Rows[0]);

                // Kept on the instance because SendSMSInvite reads m_DealerInfo later for the
                // message body.
                m_DealerInfo = GetDealerInfo(cRPSManager.DealerID);
                string deviceid = string.Empty;

                try
                {
                    deviceid = DeviceIDInfo();
                }
                catch(RPSOnlineServiceException rpsex)
                { 
                    // A lookup failure is only logged and leaves deviceid empty, which leads to
                    // publishing a new device below.
                    logInfo.WriteExceptionLog(rpsex, RDLC_Constants.aba(), RDLC_Constants.abc());
                    // When the inner message contains the abd() text, a new exception is thrown
                    // whose inner message has every occurrence of the abe() text removed;
                    // otherwise the error is absorbed.
                    if (rpsex.InnerException != null && rpsex.InnerException.Message.Contains(RDLC_Constants.abd()))
                        throw new RPSOnlineServiceException(rpsex.Message, new Exception(rpsex.InnerException.Message.Replace(RDLC_Constants.abe(), RDLC_Constants.Stringempty())));
                }

                if (string.IsNullOrEmpty(deviceid))
                {
                    //PANEL-2414-Check for Invite Service Availability

                    logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aba(), RDLC_Constants.abc());
                    // The invite service is checked before publishing; if it is unavailable, a
                    // message box is shown and null is returned.
                    if (!PingInviteGraphqlApi())
                    {
                        logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.aba(), RDLC_Constants.abf());
                        RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(RDLC_Constants.va(), RDLC_Constants.abg()), RDLC_Constants.yo());
                        return null;
                    }
                    // The new ID is read from the m_DeviceID field, not from a return value; if it
                    // is still empty, an error box is shown and null is returned.
                    PublishDeviceInfoByGraphApi();
                    deviceid = m_DeviceID;
                    if(string.IsNullOrEmpty(deviceid))
                    {
                        logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abh(), RDLC_Constants.abi());
                        RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(RDLC_Constants.aaj(), RDLC_Constants.zt()), RDLC_Constants.yo());
                        return null;
                    }
                }
                else
                {
                    try
                    {
                        // An existing device is refreshed. A refresh failure is logged and the
                        // found ID is still returned, unless the inner message carries the same
                        // abd() text as above.
                        UpdateDeviceInfoByGraphApi();
                    }
                    catch (RPSOnlineServiceException rpsex)
                    {
                        logInfo.WriteExceptionLog(rpsex, RDLC_Constants.abj() , RDLC_Constants.abc());
                        if (rpsex.InnerException != null && rpsex.InnerException.Message.Contains(RDLC_Constants.abd()))
                            throw new RPSOnlineServiceException(rpsex.Message, new Exception(rpsex.InnerException.Message.Replace(RDLC_Constants.abe(), RDLC_Constants.Stringempty())));
                    }
                }
                // PanelDeviceID is assigned only on this success path, never on the early null
                // returns.
                PanelDeviceID = deviceid;
                return deviceid;
            }
            catch (RPSOnlineServiceException rpsex)
            {
                throw rpsex;
            }
            catch (Exception objException)
            {
                // Non-service exceptions are logged and wrapped with a localized message.
                logInfo.WriteExceptionLog(objException, RDLC_Constants.QuickLogo(), RDLC_Constants.abk());
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(RDLC_Constants.abl(), RDLC_Constants.abm()), objException);
            }
            finally
            {
                // Runs on every exit, including the early null returns, so the exit log line is
                // always written.
                logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abk(), RDLC_Constants.abn());
            }
        }


        /// <summary>
        /// Send Invite to DRS user
        /// </summary>
        public bool InviteMobileUser(InviteRequestData RequestData)
        {
            // Resolves the device ID exactly as GetDeviceID does, then sends the invite. It
            // returns false on failed validation, an unreachable invite service or an empty
            // published ID; otherwise it returns SendSMSInvite's result.
            logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abk(), RDLC_Constants.abb());

            bool booRtnVal = false;
          
            try
            {
                if (!Validation())
                    return booRtnVal;

                RPSManager cRPSManager = RPSManager.GetInstance();
                DataTable dtRPSManager = (DataTable)oDatabase.GetDataTable(TableType.RPSManager);
                cRPSManager.LoadData(dtRPSManager.Rows[0]);

                m_DealerInfo = GetDealerInfo(cRPSManager.DealerID);
                //MB-41 check whether device using this panelID exist
                //if not no device id. create new device and find device id
                string deviceid = string.Empty;

                try
                {
                    // A failed lookup is logged and treated as no device, except when the inner
                    // message carries the abd() text; that case is rethrown with the abe() text
                    // removed.
                    deviceid = DeviceIDInfo();
                }
                catch (RPSOnlineServiceException rpsex)
                {
                    logInfo.WriteExceptionLog(rpsex, RDLC_Constants.abk() , RDLC_Constants.abc());
                    if (rpsex.InnerException != null && rpsex.InnerException.Message.Contains(RDLC_Constants.abd()))
                        throw new RPSOnlineServiceException(rpsex.Message, new Exception(rpsex.InnerException.Message.Replace(RDLC_Constants.abe(), RDLC_Constants.Stringempty())));
                }

                if (string.IsNullOrEmpty(deviceid))
                {
                    //PANEL-2414-Check for Invite Service Availability
                    logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abk(), RDLC_Constants.abc());
                    // Without the invite service no device is published and no invite is sent; a
                    // message box is shown and false is returned.
                    if (!PingInviteGraphqlApi())
                    {
                        logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abk(), RDLC_Constants.abf());
                        RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(RDLC_Constants.va(), RDLC_Constants.abg()), RDLC_Constants.yo());
                        return booRtnVal;
                    }

                    PublishDeviceInfoByGraphApi();
                    // The newly published ID comes from m_DeviceID; an empty value shows an error
                    // box and returns false.
                    deviceid = m_DeviceID;
                    if (string.IsNullOrEmpty(deviceid))
                    {
                        logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abo(), RDLC_Constants.abi());
                        RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(RDLC_Constants.aaj(), RDLC_Constants.zt()), RDLC_Constants.yo());
                        return booRtnVal;
                    }
                }
                else
                {
                    try
                    {
                        // A refresh failure for an existing device does not stop the invite unless
                        // the marker text is present.
                        UpdateDeviceInfoByGraphApi();
                    }
                    catch (RPSOnlineServiceException rpsex)
                    {
                        logInfo.WriteExceptionLog(rpsex,RDLC_Constants.abp() , RDLC_Constants.abc());
                        if (rpsex.InnerException != null && rpsex.InnerException.Message.Contains(RDLC_Constants.abd()))
                            throw new RPSOnlineServiceException(rpsex.Message, new Exception(rpsex.InnerException.Message.Replace(RDLC_Constants.abe(), RDLC_Constants.Stringempty())));
                    }
                }

                PanelDeviceID = deviceid;
                // PanelDeviceID is set before sending, so it holds the ID even if the send fails.
                booRtnVal= SendSMSInvite(RequestData, deviceid);
            }
            catch (RPSOnlineServiceException rpsex)
            {
                throw rpsex;
            }
            catch (Exception objException)
            {
                logInfo.WriteExceptionLog(objException, RDLC_Constants.QuickLogo(), RDLC_Constants.abk());
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(RDLC_Constants.abl(), RDLC_Constants.abm()), objException);
            }
            finally
            {
                logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abk(), RDLC_Constants.abn());
            }
            return booRtnVal;       
        }

        /// <summary>
        /// Send Invite to the DRS user
        /// </summary>
        public bool SendSMSInvite(InviteRequestData Request, string DeviceID)
        {
            // Sends an invite for DeviceID and returns true only when the status is in the success
            // range. Statuses that GetResponse returns without throwing, but that fall outside
            // that range, return false; other failures are rethrown.
            logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abq(), RDLC_Constants.abr());
            bool booRtnVal = false;
            // Cleared first so failure logs show only this call's body, or nothing if the failure
            // comes before serialization.
            m_sServiceInput = string.Empty;
            HttpWebResponse httpResponse = null;
            try
            {
                // A new GUID is appended on every call, so repeated invites for the same device
                // use distinct addresses, in the form url + zy() + DeviceID + abs() + GUID.
                string Address = this.url + RDLC_Constants.zy() + DeviceID + RDLC_Constants.abs() + Guid.NewGuid();

                logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abq(), RDLC_Constants.vg() + Address);

                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, RDLC_Constants.Stringempty(), RDLC_Constants.Stringempty(), RDLC_Constants.Stringempty());
                string accesstoken = RDLC_Constants.Stringempty();

                accesstoken = objRPSOnlineServiceHandler.getAccessToken(this.resource,
                 this.client_id, this.client_secret, this.azure_url);

                // The body is two fixed lines, then the dealer's name and phone on their own lines
                // when m_DealerInfo is set. AppendLine adds only a line break for a null name or
                // phone.
                StringBuilder strInv = new StringBuilder();
                strInv.AppendLine(RDLC_Constants.abt());
                strInv.AppendLine(RDLC_Constants.abu());
                if (m_DealerInfo != null)
                {
                    strInv.AppendLine(m_DealerInfo.Name);
                    strInv.AppendLine(m_DealerInfo.Phone);
                }

                // The caller's Request object is modified in place; Request.input must be
                // non-null, or the resulting NullReferenceException is wrapped below.
                Request.input.messageBody = strInv.ToString();
                Request.input.sapCustomerId = m_SapCustomerId;
                Request.input.sapDealerId = m_SapDealerId;
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(Address);
                httpWebRequest.Method = RDLC_Constants.tk();
                httpWebRequest.ContentType = RDLC_Constants.sl();
                httpWebRequest.PreAuthenticate = true;
                // Two headers are sent: m_CiamToken under its own header name, and the access
                // token with its prefix.
                httpWebRequest.Headers.Add(RDLC_Constants.abv(), m_CiamToken);
                httpWebRequest.Headers.Add(RDLC_Constants.sm(), RDLC_Constants.sn() + accesstoken);
                using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {

                    var _input = JsonConvert.SerializeObject(Request, Formatting.None);
                    // The serialized body is kept in m_sServiceInput so the failure branches can
                    // log exactly what was sent.
                    m_sServiceInput = _input;
                    streamWriter.Write(_input);
                }

                // An error status throws WebException here; the general catch then logs the body
                // and wraps the exception.
                httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abq(), RDLC_Constants.sp() + httpResponse.StatusCode.ToString());

                if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)httpResponse.StatusCode))
                {
                    logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abq(), RDLC_Constants.abw());
                    booRtnVal = true;
                }
                else
                {
                    logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abq(), RDLC_Constants.wi() + m_sServiceInput);
                }
                // Returning inside the try still runs the finally, which closes the response and
                // writes the exit log line.
                return booRtnVal;
            }
            catch (RPSOnlineServiceException rpsex)
            {
                logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abq(), RDLC_Constants.wi() + m_sServiceInput);
                // The body is logged before a service exception is rethrown unchanged.
                throw rpsex;
            }
            catch (Exception objException)
            {
                logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abq(), RDLC_Constants.wi() + m_sServiceInput);
                logInfo.WriteExceptionLog(objException, RDLC_Constants.QuickLogo(), RDLC_Constants.abq());
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(RDLC_Constants.abl(), RDLC_Constants.abm()), objException);
            }
            finally
            {
                // Null when the request failed before a response arrived; otherwise the response
                // is always closed here.
                if (httpResponse != null)
                {
                    httpResponse.Close();
                }
                
                logInfo.WriteLog(RDLC_Constants.QuickLogo(), RDLC_Constants.abq(), RDLC_Constants.abx());
            }
        }
    }
}
