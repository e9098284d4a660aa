// Stand-in for CefSharp (the embedded Chromium browser, a vendor library that cannot run here): the start-up
// call and settings the program makes before its sign-in window, which is off (README). There is no browser process
// to start.
using System.Collections.Generic;

namespace CefSharp
{
    public static class Cef
    {
        public static bool Initialize(WinForms.CefSettings settings)
        {
            return true;
        }
    }
}

namespace CefSharp.WinForms
{
    public class CefSettings
    {
        public string CachePath { get; set; }
        public IDictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();
    }
}
