// Stand-in for CefSharp (the embedded Chromium browser, a vendor library that cannot run here): the start-up
// call and settings the program makes before its sign-in window. The settings are kept as given; there is
// no browser process to start.
using System.Collections.Generic;

namespace CefSharp
{
    public static class Cef
    {
        public static bool IsInitialized { get; private set; }
        public static WinForms.CefSettings Settings { get; private set; }

        public static bool Initialize(WinForms.CefSettings settings)
        {
            Settings = settings;
            IsInitialized = true;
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
