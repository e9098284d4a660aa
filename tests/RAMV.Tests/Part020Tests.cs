using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.WebView.WinForms;
using Newtonsoft.Json.Linq;
using OnlineServices;
using Xunit;

namespace RAMV.Tests
{
    // The cloud sign-in (CIAMLogin's OidcClient and its WinFormsEmbeddedBrowser) against the sign-in stand-in
    // (stubs/OnlineServices) started here on a free port; a person's typing is done by a timer on the window.
    public class Part020Tests
    {
        const string User = "operator@example.com", Password = "s3cret", ClientId = "rps-client";

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // Set up as CIAMLogin sets it up: the authority is the authorization endpoint of the discovery document.
        static Task<LoginResult> Login(string discovery)
        {
            string authority = (string)JObject.Parse(new WebClient().DownloadString(discovery))["authorization_endpoint"];
            OidcClient client = new OidcClient(new OidcClientOptions
            {
                Authority = authority,
                ClientId = ClientId,
                Scope = "openid profile offline_access https://auth-tenant.example/rpscloud/RPSCloud.Login",
                RedirectUri = "https://auth-tenant.example/auth-tenant/oauth2/nativeclient",
                ClientSecret = "",
                Flow = OidcClientOptions.AuthenticationFlow.AuthorizationCode,
                Browser = new WinFormsEmbeddedBrowser("Sign in", 1024, 768),
                Policy = new Policy() { RequireAccessTokenHash = false },
                PostLogoutRedirectUri = "https://auth-tenant.example/auth-tenant/oauth2/nativeclient",
            });
            return client.LoginAsync(new LoginRequest { BrowserDisplayMode = IdentityModel.OidcClient.Browser.DisplayMode.Visible, BrowserTimeout = 300 });
        }

        // Runs the work on a window thread where a person types the user and the password into each sign-in page
        // once; when a page comes back (refused), the person keeps its text and closes the window.
        static void OnWindowThread(Func<Func<string, string>, Task> work)
        {
            Exception failure = null;
            bool ended = false;
            SynchronizationContext previous = SynchronizationContext.Current;
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                string password = null, refusal = null;
                TextBox typedInto = null;
                System.Windows.Forms.Timer person = new System.Windows.Forms.Timer { Interval = 100 };
                person.Tick += (o, e) =>
                {
                    Form window = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Sign in" && f.Visible);
                    TextBox name = window == null ? null : window.Controls.Find("username", true).OfType<TextBox>().FirstOrDefault();
                    if (name == null || name == typedInto)
                        return;
                    if (typedInto != null)
                    {
                        refusal = string.Join(" ", name.Parent.Controls.OfType<Label>().Select(l => l.Text));
                        window.Close();
                        return;
                    }
                    typedInto = name;
                    name.Text = User;
                    window.Controls.Find("password", true)[0].Text = password;
                    ((Button)window.Controls.Find("signin", true)[0]).PerformClick();
                };
                person.Start();
                // Each call sets the password the person types next and gives back what the last refusal said.
                work(next => { string said = refusal; password = next; typedInto = null; refusal = null; return said; }).ContinueWith(t =>
                {
                    failure = t.Exception;
                    ended = true;
                    Application.ExitThread();
                }, TaskScheduler.FromCurrentSynchronizationContext());
                System.Windows.Forms.Timer limit = new System.Windows.Forms.Timer { Interval = 90000 };
                limit.Tick += (o, e) => Application.ExitThread();
                limit.Start();
                Application.Run();
                limit.Stop();
                person.Stop();
            }
            SynchronizationContext.SetSynchronizationContext(previous);
            Assert.True(ended, "sign-in did not end");
            Assert.Null(failure);
        }

        [Fact]
        public void CloudSignInTakesTheConfiguredUserAndRefusesAWrongPassword()
        {
            int port = FreePort();
            using (OnlineServer server = Program.Start(port, new Dictionary<string, string> {
                { "signin-user", User }, { "signin-password", Password }, { "client-id", ClientId } }))
            {
                string discovery = server.BaseUrl + "/oidc/.well-known/openid-configuration";
                LoginResult signedIn = null, refused = null;
                string refusal = null;
                OnWindowThread(async person =>
                {
                    person(Password);
                    signedIn = await Login(discovery);
                    person("wrong");
                    refused = await Login(discovery);
                    refusal = person(null);
                });
                Assert.False(signedIn.IsError, signedIn.Error);
                Assert.Equal(User, signedIn.User.FindFirst("preferred_email").Value);
                Assert.False(string.IsNullOrEmpty(signedIn.User.FindFirst("oid").Value));
                Assert.False(string.IsNullOrEmpty(signedIn.RefreshToken));
                Assert.True(refused.IsError);
                Assert.Contains("not right", refusal);
            }
        }
    }
}
