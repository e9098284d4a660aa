// Stand-in for CefSharp's ChromiumWebBrowser (vendor library; Chromium cannot run here): a plain control that
// loads the address it is given over HTTP, following redirects itself and asking its RequestHandler about each
// request first, and shows the page plainly: its text, and each form's fields and submit button, which post
// the form as a browser would. It reports FrameLoadEnd for each page loaded (its address and status) and
// LoadError when an address cannot be reached. No scripts, no styles, no images.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CefSharp
{
    public enum CefErrorCode
    {
        None = 0,
        Failed = -2,
        TimedOut = -7,
        ConnectionRefused = -102,
        NameNotResolved = -105,
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(string url, int httpStatusCode) { Url = url; HttpStatusCode = httpStatusCode; }
        public string Url { get; private set; }
        public int HttpStatusCode { get; private set; }
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public LoadErrorEventArgs(string failedUrl, CefErrorCode errorCode)
        {
            FailedUrl = failedUrl; ErrorCode = errorCode;
        }
        public string FailedUrl { get; private set; }
        public CefErrorCode ErrorCode { get; private set; }
    }

    internal class Request : IRequest
    {
        public Request(string url, string method, string postData) { Url = url; Method = method; PostData = postData; }
        public string Url { get; private set; }
        public string Method { get; private set; }
        public string PostData { get; private set; }
    }
}

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control
    {
        private static readonly Regex s_oAttribute = new Regex("([\\w-]+)\\s*=\\s*(?:\"([^\"]*)\"|'([^']*)')");
        private readonly CookieContainer m_oCookies = new CookieContainer();
        private bool m_bStarted;

        public ChromiumWebBrowser(string address)
        {
            Address = address;
            BackColor = System.Drawing.Color.White;
        }

        public string Address { get; private set; }
        public IRequestHandler RequestHandler { get; set; }
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;
        public event EventHandler<LoadErrorEventArgs> LoadError;

        public void Load(string url)
        {
            Navigate(url, "GET", null);
        }

        // The browser starts loading once it has a window, as Chromium does.
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!m_bStarted && !string.IsNullOrEmpty(Address))
            {
                m_bStarted = true;
                Load(Address);
            }
        }

        private async void Navigate(string url, string method, string body)
        {
            try
            {
                for (int hop = 0; hop < 20; hop++)
                {
                    Address = url;
                    IRequest request = new Request(url, method, body);
                    IResourceRequestHandler handler = RequestHandler == null ? null : RequestHandler.GetResourceRequestHandler(request);
                    string page = handler == null ? null : handler.GetResponse(request);
                    int status = 200;
                    if (page == null)
                    {
                        HttpWebRequest web = (HttpWebRequest)WebRequest.Create(url);
                        web.Method = method;
                        web.AllowAutoRedirect = false;
                        web.CookieContainer = m_oCookies;
                        if (body != null)
                        {
                            byte[] bytes = Encoding.UTF8.GetBytes(body);
                            web.ContentType = "application/x-www-form-urlencoded";
                            using (Stream stream = await web.GetRequestStreamAsync())
                            {
                                stream.Write(bytes, 0, bytes.Length);
                            }
                        }
                        HttpWebResponse response;
                        try
                        {
                            response = (HttpWebResponse)await web.GetResponseAsync();
                        }
                        catch (WebException ex) when (ex.Response != null)
                        {
                            response = (HttpWebResponse)ex.Response;
                        }
                        using (response)
                        {
                            status = (int)response.StatusCode;
                            string location = response.Headers["Location"];
                            if (status >= 300 && status < 400 && !string.IsNullOrEmpty(location))
                            {
                                url = Uri.IsWellFormedUriString(location, UriKind.Absolute) ? location : new Uri(new Uri(url), location).AbsoluteUri;
                                method = "GET";
                                body = null;
                                continue;
                            }
                            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                            {
                                page = reader.ReadToEnd();
                            }
                        }
                    }
                    Show(url, page);
                    if (FrameLoadEnd != null)
                        FrameLoadEnd(this, new FrameLoadEndEventArgs(url, status));
                    return;
                }
                throw new WebException("Too many redirects");
            }
            catch (Exception ex)
            {
                if (IsDisposed)
                    return;
                CefErrorCode code = CefErrorCode.Failed;
                WebException web = ex as WebException;
                if (web != null && web.Status == WebExceptionStatus.NameResolutionFailure)
                    code = CefErrorCode.NameNotResolved;
                else if (web != null && web.Status == WebExceptionStatus.ConnectFailure)
                    code = CefErrorCode.ConnectionRefused;
                else if (web != null && web.Status == WebExceptionStatus.Timeout)
                    code = CefErrorCode.TimedOut;
                if (LoadError != null)
                    LoadError(this, new LoadErrorEventArgs(url, code));
            }
        }

        // Shows the page's text, then each form: a box for each text or password field and a button for
        // each submit field; the hidden fields go along when it is posted.
        private void Show(string url, string page)
        {
            if (IsDisposed)
                return;
            foreach (Control old in Controls.Cast<Control>().ToList())
                old.Dispose();
            FlowLayoutPanel view = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            string text = Regex.Replace(page ?? "", "<(head|script|style|form)\\b.*?</\\1\\s*>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(text, "<[^>]*>", " "), "\\s+", " ")).Trim();
            if (text.Length > 0)
                view.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new System.Drawing.Size(600, 0) });
            foreach (Match form in Regex.Matches(page ?? "", "<form\\b([^>]*)>(.*?)</form\\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                Dictionary<string, string> formAttributes = Attributes(form.Groups[1].Value);
                string action = formAttributes.ContainsKey("action") ? new Uri(new Uri(url), formAttributes["action"]).AbsoluteUri : url;
                string method = formAttributes.ContainsKey("method") ? formAttributes["method"].ToUpperInvariant() : "GET";
                List<KeyValuePair<string, Func<string>>> fields = new List<KeyValuePair<string, Func<string>>>();
                foreach (Match input in Regex.Matches(form.Groups[2].Value, "<input\\b([^>]*)>", RegexOptions.IgnoreCase))
                {
                    Dictionary<string, string> a = Attributes(input.Groups[1].Value);
                    string name, value, type;
                    a.TryGetValue("name", out name);
                    a.TryGetValue("value", out value);
                    type = a.TryGetValue("type", out type) ? type.ToLowerInvariant() : "text";
                    if (type == "hidden")
                    {
                        if (name != null)
                            fields.Add(new KeyValuePair<string, Func<string>>(name, () => value ?? ""));
                    }
                    else if (type == "submit")
                    {
                        Button button = new Button { Name = name ?? "submit", Text = value ?? "Submit", AutoSize = true };
                        List<KeyValuePair<string, Func<string>>> posted = fields;
                        button.Click += (o, e) =>
                        {
                            string data = string.Join("&", posted.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value())));
                            if (method == "POST")
                                Navigate(action, "POST", data);
                            else
                                Navigate(action + (action.Contains("?") ? "&" : "?") + data, "GET", null);
                        };
                        view.Controls.Add(button);
                    }
                    else if (name != null)
                    {
                        string caption;
                        view.Controls.Add(new Label { Text = a.TryGetValue("placeholder", out caption) ? caption : name, AutoSize = true });
                        TextBox box = new TextBox { Name = name, Text = value ?? "", Width = 300, UseSystemPasswordChar = type == "password" };
                        view.Controls.Add(box);
                        fields.Add(new KeyValuePair<string, Func<string>>(name, () => box.Text));
                    }
                }
            }
            Controls.Add(view);
        }

        private static Dictionary<string, string> Attributes(string tag)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in s_oAttribute.Matches(tag))
                attributes[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value);
            return attributes;
        }
    }
}
