// Stand-in for CefSharp's ChromiumWebBrowser (vendor library; Chromium cannot run here): the browser control and
// its load events as the cloud sign-in window (WinFormsEmbeddedBrowser) names them. The cloud sign-in is switched
// off by the program's own code (README, "The cloud sign-in"), so no job opens that window: the control is a plain
// declaration that loads nothing and raises no event.
using System;
using System.Windows.Forms;

namespace CefSharp
{
    public enum CefErrorCode
    {
        None = 0,
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public string Url { get; private set; }
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public string FailedUrl { get; private set; }
        public CefErrorCode ErrorCode { get; private set; }
    }
}

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        public ChromiumWebBrowser(string address)
        {
            Address = address;
        }

        public string Address { get; private set; }
        public IRequestHandler RequestHandler { get; set; }
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
        public event EventHandler<LoadErrorEventArgs> LoadError;
    }
}
