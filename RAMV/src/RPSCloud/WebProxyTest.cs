/*
 * Checks whether the web can be reached with given proxy settings by sending a GET to a fixed
 * address and trying a second address if the first fails. ProxyTest swaps the process-wide
 * WebRequest.DefaultWebProxy while it runs. It restores the previous value only on failure; after
 * success, the proxy it built (or an empty WebProxy when no proxy is used) stays as the default
 * for later requests. Failures are mapped from WebExceptionStatus to a ProxyConnectionStatus or,
 * on request, rethrown.
 */
using System;

using System.Net;
using System.Diagnostics;

namespace RPSCloud
{
    public class WebProxyTest
    {
        public enum ProxyConnectionStatus
        {
            OK = 0,
            Success = OK,
            SUCCESS = OK,
            NO_PROXY_CREDENTIALS = 1,
            WRONG_URL = 2,
            BAD_PROXY_PORT = 3,
            BAD_PROXY_CREDENTIALS = 4,
            ERROR = 5,

            // Names the panel view reads these statuses under.
            NoProxyError = OK,
            Statusok = OK,
            NotConnected = NO_PROXY_CREDENTIALS,
            NoProxyServer = WRONG_URL,
            ProxyAuthenticationRequired = BAD_PROXY_CREDENTIALS,
            UnknownError = ERROR,

            // Names the configuration dialog's proxy test reads these statuses under.
            FAILED_CREDENTIAL_MISSING = NO_PROXY_CREDENTIALS,
            NETWORK_DISCONNECT = WRONG_URL,
            FAILED_PROXY_AUTHENTICATION = BAD_PROXY_CREDENTIALS,
            OTHERS = ERROR,
            FAILED_SERVERREPLY_EXPIRIED = 100,

            // Names the template view reads these statuses under, and the ones it tells apart that this test
            // does not report.
            CONNECT_STATUS_CONNECTED = OK,
            Failed = ERROR,
            InvalidCredentials = BAD_PROXY_CREDENTIALS,
            AuthenticationFailed = 101,
            ConfigurationFileNotFound = 102
        }

        /// <summary>
        /// Returns the first test's status when it is OK; otherwise it returns the second test's
        /// status, even if the first failure differed. When throwExceptions is true, the first
        /// failure throws, so the second address is never tried.
        /// </summary>
        public ProxyConnectionStatus TestProxyConnection(bool throwExceptions, 
                                                        bool useProxy, string proxyURL, string proxyPort,
                                                        bool useDefaultCredentials, string proxyUser, string proxyPassword, string proxyDomain)
        {
            string testURL = "http://www.ixdalin.com";
            ProxyConnectionStatus status = ProxyTest(throwExceptions, useProxy, proxyURL, proxyPort,
                useDefaultCredentials, proxyUser, proxyPassword, proxyDomain, testURL);

            if (status == ProxyConnectionStatus.OK)
                return status;

            // Let's try again with another URL
            testURL = "http://www.microsoft.com";
            return ProxyTest(throwExceptions, useProxy, proxyURL, proxyPort, 
                useDefaultCredentials, proxyUser, proxyPassword, proxyDomain, testURL);
        }

        /// <summary>
        /// Returns OK only when the request gets a 200 reply. Every other outcome sets a status,
        /// logs it through Trace.TraceError and, if throwExceptions is set, throws an exception
        /// that wraps the original.
        /// </summary>
        public ProxyConnectionStatus ProxyTest(bool throwExceptions,
                    bool useProxy, string proxyURL, string proxyPort,
                    bool useDefaultCredentials, string proxyUser, string proxyPassword, string proxyDomain, string url)
        {
            ProxyConnectionStatus status = ProxyConnectionStatus.OK;
            string message = string.Empty;

            // Saved so that each failure path can put the process-wide default proxy back.
            System.Net.IWebProxy originalProxySetting = System.Net.WebRequest.DefaultWebProxy;

            try
            {
                HttpWebRequest request = System.Net.WebRequest.Create(url) as HttpWebRequest;
                // 30000 ms, so an unresponsive site fails after 30 s with a timeout status, which
                // the mapping below turns into ERROR.
                request.Timeout = 30000;

                // Clear the proxy initially
                System.Net.WebRequest.DefaultWebProxy = new WebProxy();
                // Blank credentials are the starting point, and the proxy branch replaces them.
                request.Credentials = new NetworkCredential();

                if (useProxy)
                {
                    int port = 0;
                    // A port that is not a number leaves port at 0 instead of throwing.
                    int.TryParse(proxyPort, out port);
                    WebProxy p = new WebProxy(proxyURL, port);
                    // The same credentials go to both the request and the proxy: the logged-on
                    // user's defaults, or a NetworkCredential built from user, password and
                    // domain.
                    if (useDefaultCredentials)
                    {
                        request.Credentials = CredentialCache.DefaultCredentials;
                        p.UseDefaultCredentials = true;
                    }
                    else
                    {
                        p.Credentials = new NetworkCredential(proxyUser, proxyPassword, proxyDomain);
                        request.Credentials = p.Credentials;
                    }

                    System.Net.WebRequest.DefaultWebProxy = p;
                }
                // The request was made before the proxy was chosen: hand it the proxy now.
                request.Proxy = System.Net.WebRequest.DefaultWebProxy;

                // GetResponse throws WebException on HTTP error replies, so only non-error codes
                // other than 200, such as 204, reach this check. It throws a plain Exception,
                // which the second catch turns into ERROR.
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        System.Net.WebRequest.DefaultWebProxy = originalProxySetting;
                        throw new Exception("Error locating web service");
                    }
                }
            }
            catch (WebException we)
            {
                System.Net.WebRequest.DefaultWebProxy = originalProxySetting;
                // ConnectFailure is read as a bad proxy port. A closed connection or a failed name
                // lookup, for the host or the proxy, is read as a wrong URL. ProtocolError, an
                // HTTP error reply such as 407, is read as missing credentials. Anything else,
                // including a timeout, becomes ERROR.
                switch (we.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                        status = ProxyConnectionStatus.BAD_PROXY_PORT;
                        break;
                    case WebExceptionStatus.ConnectionClosed:
                        status = ProxyConnectionStatus.WRONG_URL;
                        break;
                    case WebExceptionStatus.NameResolutionFailure:
                    case WebExceptionStatus.ProxyNameResolutionFailure:
                        status = ProxyConnectionStatus.WRONG_URL;
                        break;
                    case WebExceptionStatus.ProtocolError:
                        status = ProxyConnectionStatus.NO_PROXY_CREDENTIALS;
                        break;

                    case WebExceptionStatus.UnknownError:
                    default:
                        status = ProxyConnectionStatus.ERROR;
                        break;
                }
                message = string.Format("Error testing connection to web service at \"{0}\":\r\n{1}", url, we);
                Trace.TraceError(message);

                // The status is set before the throw, but a caller that asks for exceptions gets
                // the wrapped WebException instead of a return value.
                if (throwExceptions)
                {
                    throw new Exception(message, we);
                }
            }
            catch (Exception e)
            {
                System.Net.WebRequest.DefaultWebProxy = originalProxySetting;
                message = string.Format("Error testing connection to web service at \"{0}\":\r\n{1}", url, e);
                Trace.TraceError(message);
                status = ProxyConnectionStatus.ERROR;

                if (throwExceptions)
                {
                    throw new Exception(message, e);
                }
            }

            return status;
        }

    }
}
