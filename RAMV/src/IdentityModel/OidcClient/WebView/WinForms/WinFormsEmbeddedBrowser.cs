/*
 * Shows a sign-in page in a CefSharp Chromium control hosted on a WinForms form, and reports how
 * the browsing ended. InvokeAsync builds the form from the factory, attaches handlers to the form
 * and the browser, then waits on one semaphore that the first finishing event releases. Closing
 * the form, loading a page at the end URL, or failing to load another page each set the shared
 * result before releasing it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IdentityModel.OidcClient.Browser;
using CefSharp.WinForms;
using RAMVMain.WebView;
using CefSharp;
namespace IdentityModel.OidcClient.WebView.WinForms
{
    public class WinFormsEmbeddedBrowser : IBrowser
    {
        /// <summary>
        /// Called once per InvokeAsync, so each sign-in gets a new form that is disposed when the
        /// call ends.
        /// </summary>
        private readonly Func<Form> _formFactory;

        public WinFormsEmbeddedBrowser(Func<Form> formFactory)
        {
            _formFactory = formFactory;
        }

        public WinFormsEmbeddedBrowser(string title = "Authenticating ...", int width = 1024, int height = 768)
            : this(() => new Form
            {
                Name = "WebAuthentication",
                Text = title,
                Width = width,
                Height = height
            })
        {
        }

        public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
        {
            using (var form = _formFactory())
            using (var webView = new ChromiumWebBrowser(options.StartUrl) { Dock = DockStyle.Fill })
            {
                // The count starts at zero, so WaitAsync waits until one of the handlers releases
                // it.
                var signal = new SemaphoreSlim(0, 1);
                // UserCancel is the default, so closing the form before any other event returns
                // this result unchanged.
                var result = new BrowserResult
                {
                    ResultType = BrowserResultType.UserCancel
                };

                form.FormClosed += (o, e) =>
                {
                    signal.Release();
                };

                form.StartPosition = FormStartPosition.CenterScreen;

                CefSharp.Handler.RequestHandler requestHandler = new CefSharpRequestHandler(options.EndUrl);
                webView.RequestHandler = requestHandler;

                webView.FrameLoadEnd += (o, e) =>
                {
                    // This is a prefix match, so the end URL followed by a query still counts as
                    // success.
                    if (e.Url.StartsWith(options.EndUrl))
                    {
                        result.ResultType = BrowserResultType.Success;

                        // With form-post the response is not in the URL, so it is read from
                        // CefsharpResourceRequestHandler.ResponseInfo.
                        if (options.ResponseMode == OidcClientOptions.AuthorizeResponseMode.FormPost)
                        {
                            result.Response = CefsharpResourceRequestHandler.ResponseInfo;
                        }
                        else
                        {
                            result.Response = e.Url;
                        }

                        signal.Release();
                    }
                };

                webView.LoadError += (o, e) =>
                {
                    // A failed load of the return address (with or without a query) is not treated
                    // as an error, since reaching it already completes sign-in.
                    if (!e.FailedUrl.StartsWith(options.EndUrl))
                    {
                        result.ResultType = BrowserResultType.HttpError;
                        result.Error = e.ErrorCode.ToString();
                        signal.Release();
                    }
                };

                form.Controls.Add(webView);
                // Show is non-modal, so this method can await the signal instead of running a
                // modal loop.
                form.Show();
                webView.Show();

                System.Threading.Timer timer = null;
                await signal.WaitAsync();

                if (timer != null)
                {
                    timer.Change(-1, -1);
                }
                // The form is hidden here, and the using blocks then dispose the browser and the
                // form.
                form.Hide();
                webView.Hide();

                return result;
            }
        }
    }
}
