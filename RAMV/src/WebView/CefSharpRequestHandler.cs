using CefSharp;

namespace RAMVMain.WebView
{
    /// <summary>
    /// The sign-in window's request handler. The sign-in service ends by sending the browser to the
    /// return address (a native-client address, not a page that can be loaded); that request is answered
    /// here by CefsharpResourceRequestHandler, so the load ends on the return address and the sign-in
    /// window can take the response from it.
    /// </summary>
    public class CefSharpRequestHandler : CefSharp.Handler.RequestHandler
    {
        private readonly string m_sEndUrl;

        public CefSharpRequestHandler(string sEndUrl)
        {
            m_sEndUrl = sEndUrl;
        }

        protected override IResourceRequestHandler GetResourceRequestHandler(IRequest request)
        {
            if (!string.IsNullOrEmpty(m_sEndUrl) && request.Url.StartsWith(m_sEndUrl))
            {
                return new CefsharpResourceRequestHandler();
            }
            return null;
        }
    }

    /// <summary>
    /// Answers the request for the return address with an empty page, keeping what was posted to it
    /// (the response fields when the service answers by form post) in ResponseInfo.
    /// </summary>
    public class CefsharpResourceRequestHandler : CefSharp.Handler.ResourceRequestHandler
    {
        public static string ResponseInfo;

        protected override string GetResponse(IRequest request)
        {
            ResponseInfo = request.PostData;
            return string.Empty;
        }
    }
}
