// Stand-in for CefSharp's request handling (vendor library): the request and resource handlers the sign-in window's
// handlers (RAMVMain.WebView) derive from, as plain declarations; the browser stand-in makes no request (the cloud
// sign-in is off, README).
namespace CefSharp
{
    /// <summary>A request the browser is about to make.</summary>
    public interface IRequest
    {
        string Url { get; }
        /// <summary>The posted body (form fields, url-encoded), or null.</summary>
        string PostData { get; }
    }

    public interface IRequestHandler
    {
        IResourceRequestHandler GetResourceRequestHandler(IRequest request);
    }

    public interface IResourceRequestHandler
    {
        /// <summary>The page that answers the request, or null to load it from the network.</summary>
        string GetResponse(IRequest request);
    }
}

namespace CefSharp.Handler
{
    public class RequestHandler : IRequestHandler
    {
        IResourceRequestHandler IRequestHandler.GetResourceRequestHandler(IRequest request)
        {
            return GetResourceRequestHandler(request);
        }

        protected virtual IResourceRequestHandler GetResourceRequestHandler(IRequest request)
        {
            return null;
        }
    }

    public class ResourceRequestHandler : IResourceRequestHandler
    {
        string IResourceRequestHandler.GetResponse(IRequest request)
        {
            return GetResponse(request);
        }

        protected virtual string GetResponse(IRequest request)
        {
            return null;
        }
    }
}
