/*
 * Decides whether the internet can be reached, optionally through the proxy stored in the
 * database, and manages the process-wide default web proxy. CheckInternetavailability reads the
 * first proxy record, TestInternetConnection probes two URLs in turn, and ProxyTest sends one GET
 * per URL, maps any failure to a ProxyConnectionStatus and may set a TLS-mismatch flag in the
 * registry. SetUpProxy installs a proxy for other callers. Because WebRequest.DefaultWebProxy is
 * global, these methods affect every later request that does not set its own proxy.
 */
using RAMV;
using RAMV.DataStorage;
using System;
using System.Diagnostics;
using System.Net;
using System.Windows;
namespace RalsaRa
{
    public class NetworkTest
    {
        /// <summary>
        /// Any exception, including a failure while loading proxy settings, yields false rather
        /// than propagating. Only ProxyConnectionStatus.OK counts as available.
        /// </summary>
        public static bool CheckInternetavailability()
        {
            try
            {
                string sProxyURL = String.Empty;
                string sProxyURLPort = String.Empty;
                bool bUseProxy = false;

                CProxySettingOnline objProxyOnline = CProxySettingOnline.GetInstance();

                // With no stored rows the defaults stay in place: no proxy, and an empty URL and
                // port.
                if (objProxyOnline.Count != 0)
                {
                    CProxyData objProxyData = objProxyOnline.GetData();
                    if (objProxyData != null)
                    {
                        sProxyURL = objProxyData.URL;
                        sProxyURLPort = objProxyData.Port.ToString();
                        bUseProxy = Convert.ToBoolean(objProxyData.UseProxy);
                    }
                }

                WebProxyTestOnline.ProxyConnectionStatus objProxyConnection = TestInternetConnection(bUseProxy, sProxyURL, sProxyURLPort);

                if (WebProxyTestOnline.ProxyConnectionStatus.OK != objProxyConnection)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Flag stored under HKLM that a TLS handshake with the online service failed. ProxyTest
        /// sets it only in web-connect mode, and the manager handler's ping sets or clears it.
        /// </summary>
        public static bool OnlineServiceTLSDiffers
        {
            get
            {
                try
                {
                    Microsoft.Win32.RegistryKey key;
                    object value;
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ixdalin\\RPS\\TLSVersion", true);
                    if (key != null)
                    {
                        value = key.GetValue("Differs");
                        // Only the exact string "true" counts. A missing value makes ToString
                        // throw, and the catch turns that into false, as it does for a missing
                        // key.
                        if (value.ToString() == "true")
                            return true;
                        return false;
                    }
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            set
            {
                Microsoft.Win32.RegistryKey key;
                // The key is opened for writing but never created, so when it is absent nothing is
                // stored. Opening happens before the try, so an exception from OpenSubKey reaches
                // the caller, while SetValue failures are ignored.
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ixdalin\\RPS\\TLSVersion", true);
                try
                {
                    if (key != null)
                    {
                        if (value == true)
                        {
                            key.SetValue("Differs", "true");
                        }
                        else
                        {
                            key.SetValue("Differs", "false");
                        }
                    }
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// Connection test for http connection 
        /// </summary>
        /// <param name="useProxy"></param>
        /// <param name="proxyURL"></param>
        /// <param name="proxyPort"></param>
        /// <returns></returns>
        public static WebProxyTestOnline.ProxyConnectionStatus TestInternetConnection(bool useProxy, string proxyURL, string proxyPort)
        {
            // The second URL is tried only when the first does not return OK, and its status, good
            // or bad, is the result. For example, a ConnectFailure on the first URL followed by OK
            // on the second gives OK.
            string url;
            WebProxyTestOnline.ProxyConnectionStatus status;

            url = "http://connectivity-check.example";
            status = ProxyTest(useProxy, proxyURL, proxyPort, url);
            if (WebProxyTestOnline.ProxyConnectionStatus.OK == status)
                return status;

            url = "http://identity-check.example";
            return ProxyTest(useProxy, proxyURL, proxyPort, url);
        }
        /// <summary>
        /// Sends one GET with a 10-second timeout and maps the outcome to a status. The global
        /// default proxy is saved first and restored on every failure path. After an OK response it
        /// stays as this method set it: either an empty WebProxy or the configured proxy.
        /// </summary>
        public static WebProxyTestOnline.ProxyConnectionStatus ProxyTest(bool useProxy, string proxyURL, string proxyPort, string url)
        {

            CResourceManger objResourceManger = null;
            WebProxyTestOnline.ProxyConnectionStatus status = WebProxyTestOnline.ProxyConnectionStatus.OK;
            objResourceManger = CResourceManger.GetInstance();
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            try
            {
                HttpWebRequest webReq = WebRequest.Create(url) as HttpWebRequest;
                webReq.Timeout = 10000;

                //remove thr web proxy if exists
                WebRequest.DefaultWebProxy = new WebProxy();
                webReq.Credentials = new NetworkCredential();

                //to set the web proxyr if requred 
                if (useProxy)
                {
                    int port = 0;
                    // A port that does not parse leaves port at 0; for example, "80a" gives 0.
                    int.TryParse(proxyPort, out port);

                    WebProxy myproxy = new WebProxy(proxyURL, port);
                    webReq.Credentials = CredentialCache.DefaultCredentials;
                    myproxy.UseDefaultCredentials = true;
                    WebRequest.DefaultWebProxy = myproxy;

                }
                // The request goes through the proxy just set up (Mono fixes a request's proxy when
                // the request is made).
                webReq.Proxy = WebRequest.DefaultWebProxy;
                // GetResponse throws WebException for HTTP error codes, so only non-error codes
                // reach this check. A non-200 code that still arrives here, such as 204, restores
                // the proxy and throws, and the general catch maps that to ERROR.
                using (HttpWebResponse webResp = webReq.GetResponse() as HttpWebResponse)
                {
                    if (webResp.StatusCode != HttpStatusCode.OK)
                    {
                        //remove the bad  web prox  if set 
                        WebRequest.DefaultWebProxy = proxy;
                        throw new Exception(objResourceManger.GetResourceString(RAMV.CCommonDefines.RPSExceptionsKey, RAMV.CCommonDefines.strException70235));
                    }
                }
            }
            catch (WebException webexception)
            {
                // The flag is set only in web-connect mode and only when the message equals one of
                // these exact texts, so any other wording, such as a localized message, is not
                // recognized.
                if (WebConnectServiceHandler.bUseWebConnect)
                {
                    if (((webexception.Message != null) && (webexception.Message == "The SSL connection could not be established, see inner exception.")) || ((webexception.InnerException != null && webexception.InnerException.Message != null)  && (webexception.InnerException.Message == "The SSL connection could not be established, see inner exception."))|| (webexception.Message != null && webexception.Message == "The request was aborted: Could not create SSL/TLS secure channel."))
                    {
                        OnlineServiceTLSDiffers = true;
                    }
                }
                //revert the changes back if ant 
                WebRequest.DefaultWebProxy = proxy;
                // Mapping examples: a host or port that cannot be contacted gives BAD_PROXY_PORT,
                // a DNS failure for the target or the proxy gives WRONG_URL, and an HTTP error
                // such as 404 or 407 (ProtocolError) gives NO_PROXY_CREDENTIALS.
                switch (webexception.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                        status = WebProxyTestOnline.ProxyConnectionStatus.BAD_PROXY_PORT;
                        break;
                    case WebExceptionStatus.ConnectionClosed:
                        status = WebProxyTestOnline.ProxyConnectionStatus.WRONG_URL;
                        break;
                    case WebExceptionStatus.NameResolutionFailure:
                    case WebExceptionStatus.ProxyNameResolutionFailure:
                        status = WebProxyTestOnline.ProxyConnectionStatus.WRONG_URL;
                        break;
                    case WebExceptionStatus.ProtocolError:
                        status = WebProxyTestOnline.ProxyConnectionStatus.NO_PROXY_CREDENTIALS;
                        break;
                    default:
                        status = WebProxyTestOnline.ProxyConnectionStatus.ERROR;
                        break;
                }
                Trace.TraceError(string.Format(objResourceManger.GetResourceString(CCommonDefines.strTraceException, CCommonDefines.strException70234) + CCommonDefines.strMsg1, url, webexception));
            }
            catch (Exception exception)
            {
                //revert the changes back if ant 
                WebRequest.DefaultWebProxy = proxy;
                Trace.TraceError(string.Format(objResourceManger.GetResourceString(CCommonDefines.strTraceException, CCommonDefines.strException70234) + CCommonDefines.strMsg1, url, exception));
                status = WebProxyTestOnline.ProxyConnectionStatus.ERROR;

            }

            return status;

        }
        /// <summary>
        /// To configure the proxy test
        /// </summary>
        /// <param name="useProxy"></param>
        /// <param name="proxyURL"></param>
        /// <param name="proxyPort"></param>
        /// <param name="useDefaultCredentials"></param>
        /// <param name="proxyUser"></param>
        /// <param name="proxyPassword"></param>
        /// <param name="proxyDomain"></param>
        public static void SetUpProxy(bool useProxy, string proxyURL, string proxyPort, bool useDefaultCredentials = true, string proxyUser = "", string proxyPassword = "", string proxyDomain = "")
        {
            // When useProxy is false nothing changes, so whatever default proxy is already set,
            // including one left by ProxyTest, stays in force.
            if (useProxy)
            {
                if (WebRequest.DefaultWebProxy != null)
                {
                    //removed existing webprowwificd
                    WebRequest.DefaultWebProxy.Credentials = null;
                    WebRequest.DefaultWebProxy = null;
                }

                int port = 0;
                int.TryParse(proxyPort, out port);

                WebProxy myWebProxy = new WebProxy(proxyURL, port);

                // Default credentials are those of the current security context. Otherwise the
                // explicit user, password and domain are used, and each is an empty string unless
                // the caller passes one.
                if (useDefaultCredentials)
                {
                    myWebProxy.UseDefaultCredentials = true;
                }
                else
                {
                    myWebProxy.Credentials = new NetworkCredential(proxyUser, proxyPassword, proxyDomain);
                }
                WebRequest.DefaultWebProxy = myWebProxy;
            }
        }
    }
}
