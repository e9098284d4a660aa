using System;
using System.Diagnostics;
using System.Data.Odbc;
using System.IO;
using System.Net;


namespace RalsaRa
{
    /// <summary>
	/// Provides functionality to verify connection status on web proxy
	/// </summary>
    public class WebProxyTestOnline
    {
        #region Private Memebers
        private RAMV.CResourceManger m_oResourceManger;
        #endregion

        #region Public Members
        /// <summary>
        /// OK is returned only when the test site answered 200.
        /// </summary>
        public enum ProxyConnectionStatus
        {
            OK,
            NO_PROXY_CREDENTIALS,
            WRONG_URL,
            BAD_PROXY_PORT,
            BAD_PROXY_CREDENTIALS,
            ERROR
        }
        /// <summary>
        /// Tests HTTP request
        /// </summary>
        /// <param name="throwExceptions">Pass true if you want exceptions to be thrown and handled by your custom code, otherwise false</param>
        /// <param name="useProxy">Web proxy enabled true/false</param>
        /// <param name="proxyURL">Proxy URL address</param>
        /// <param name="proxyPort">Proxy port number</param>
        /// <param name="useDefaultCredentials">Default credentials true/false</param>
        /// <param name="proxyUser">Proxy user name</param>
        /// <param name="proxyPassword">Proxy password</param>
        /// <param name="proxyDomain">Proxy domain</param>
        /// <returns></returns>
        public ProxyConnectionStatus TestProxyConnection(bool throwExceptions, bool useProxy, string proxyURL, string proxyPort, bool useDefaultCredentials, string proxyUser, string proxyPassword, string proxyDomain)
        {
            ProxyConnectionStatus retConnStatus = ProxyConnectionStatus.OK;
            m_oResourceManger = RAMV.CResourceManger.GetInstance();
            string siteToTestURL = StringResources.TestSiteUrl();
            string detail = string.Empty;

            try
            {
                HttpWebRequest request = HttpWebRequest.Create(siteToTestURL) as HttpWebRequest;

                request.Timeout = 30000; // allow 30 sec

                // The proxy is set on this request only; the process-wide default proxy for other
                // WebRequests in the AppDomain is left as it is.
                request.Proxy = new WebProxy(); // set web target to no proxy (empty), default is IE proxy

                request.Credentials = new NetworkCredential();
                
                if (useProxy)
                {
                    int proxyPortNumber = 0;
                    // A port that fails to parse stays 0, so the WebProxy points at port 0 rather
                    // than failing here. That usually shows up later as ConnectFailure, which maps
                    // to BAD_PROXY_PORT.
                    int.TryParse(proxyPort, out proxyPortNumber);
                    WebProxy wProxy = new WebProxy(proxyURL, proxyPortNumber);
                    if (useDefaultCredentials)
                    {
                        request.Credentials = CredentialCache.DefaultCredentials;
                        wProxy.UseDefaultCredentials = true;
                    }
                    else
                    {
                        wProxy.Credentials = new NetworkCredential(proxyUser, proxyPassword, proxyDomain);
                        // The same credentials go to the target site as well as the proxy, so a
                        // site that asks for authentication gets the proxy account.
                        request.Credentials = wProxy.Credentials;
                    }
                    // wProxy is set explicitly on this request only.
                    request.Proxy = wProxy;
                }

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    // Any success code other than 200 is thrown here and then caught by the
                    // general handler below, so it returns ERROR.
                    if (response.StatusCode != HttpStatusCode.OK)
                        throw new Exception(m_oResourceManger.GetResourceString(StringResources.BadStatusResourceKey(), StringResources.BadStatusDefaultText()));
                } // response
            }
            catch (WebException webEx)
            {
                switch (webEx.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                        retConnStatus = ProxyConnectionStatus.BAD_PROXY_PORT;
                        break;
                    case WebExceptionStatus.ConnectionClosed:
                        retConnStatus = ProxyConnectionStatus.WRONG_URL;
                        break;
                    case WebExceptionStatus.NameResolutionFailure:
                    case WebExceptionStatus.ProxyNameResolutionFailure:
                        retConnStatus = ProxyConnectionStatus.WRONG_URL;
                        break;
                    // ProtocolError covers any non-success HTTP reply, including 404 or 500, not
                    // only a 407 from the proxy. All of them are reported as NO_PROXY_CREDENTIALS.
                    case WebExceptionStatus.ProtocolError:
                        retConnStatus = ProxyConnectionStatus.NO_PROXY_CREDENTIALS;
                        break;
                    case WebExceptionStatus.UnknownError:
                    default:
                        retConnStatus = ProxyConnectionStatus.ERROR;
                        break;
                }
                // The resource text must contain {0} for the test URL and {1} for the exception
                // text.
                detail = string.Format(m_oResourceManger.GetResourceString(StringResources.ConnectionErrorResourceKey(), StringResources.ConnectionErrorDefaultText()) + StringResources.ErrorDetailSuffix(), siteToTestURL, webEx.ToString());
                Trace.TraceError(detail);
                // Wrapping the exception in a new one keeps the original as InnerException, but
                // callers see a plain Exception type.
                if (throwExceptions)
                    throw new Exception(detail, webEx);
            }
            catch (Exception ex)
            {
                detail = string.Format(m_oResourceManger.GetResourceString(StringResources.ConnectionErrorResourceKey(), StringResources.ConnectionErrorDefaultText()) + StringResources.ErrorDetailSuffix(), siteToTestURL, ex.ToString());
                Trace.TraceError(detail);
                retConnStatus = ProxyConnectionStatus.ERROR;
                if (throwExceptions)
                    throw new Exception(detail, ex);
            }
            
            return retConnStatus;
        }

        #endregion Public Members
    }
}
