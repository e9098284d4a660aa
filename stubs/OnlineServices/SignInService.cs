// Stand-in online services: the OpenID Connect sign-in the program's CIAMLogin uses (see Program.cs). It signs
// in the one user it is configured with (--signin-user / --signin-password; --client-id, when given, is the
// only client let in) through a plain sign-in page, and issues RS256-signed id and access tokens for that user
// (oid, preferred_email) with the authorization code flow (PKCE) and refresh tokens.
// The program takes the authorization endpoint from the discovery document as its authority, so the
// authorization endpoint is the issuer's own address (/oidc) and the other endpoints sit under it:
//   GET  /oidc/.well-known/openid-configuration   discovery        GET  /oidc/keys      signing keys (JWKS)
//   GET  /oidc  (sign-in page)  POST /oidc  (sign in)           POST /oidc/token     code / refresh token
//   GET  /oidc/userinfo                                          GET  /oidc/logout    end session
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace OnlineServices
{
    public class SignInService
    {
        private const string Root = "/oidc";
        private readonly string user, password, clientId;
        private readonly string keyId = Guid.NewGuid().ToString("N");
        private readonly AsymmetricCipherKeyPair keys;
        private readonly string certificate;
        // Codes, refresh tokens and access tokens handed out, with what they were handed out for.
        private readonly Dictionary<string, Dictionary<string, string>> codes = new Dictionary<string, Dictionary<string, string>>();
        private readonly Dictionary<string, string> refreshTokens = new Dictionary<string, string>();
        private readonly HashSet<string> accessTokens = new HashSet<string>();

        public SignInService(Dictionary<string, string> options)
        {
            options.TryGetValue("signin-user", out user);
            options.TryGetValue("signin-password", out password);
            options.TryGetValue("client-id", out clientId);
            RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            keys = generator.GenerateKeyPair();
            X509Name name = new X509Name("CN=127.0.0.1");
            X509V3CertificateGenerator maker = new X509V3CertificateGenerator();
            maker.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.One);
            maker.SetIssuerDN(name);
            maker.SetSubjectDN(name);
            maker.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            maker.SetNotAfter(DateTime.UtcNow.AddYears(1));
            maker.SetPublicKey(keys.Public);
            certificate = Convert.ToBase64String(maker.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private)).GetEncoded());
        }

        public void Register(OnlineServer server)
        {
            server.Map("GET", Root + "/\\.well-known/openid-configuration", Discovery);
            server.Map("GET", Root + "/keys", c => new Reply(200, Keys()));
            server.Map("GET", Root, SignInPage);
            server.Map("POST", Root, SignIn);
            server.Map("POST", Root + "/token", Token);
            server.Map("GET", Root + "/userinfo", UserInfo);
            server.Map("GET", Root + "/logout", Logout);
        }

        private static string Issuer(Call call)
        {
            return "http://" + call.Request.Url.Authority + Root;
        }

        private Reply Discovery(Call call)
        {
            string issuer = Issuer(call);
            return new Reply(200, new JObject
            {
                ["issuer"] = issuer,
                ["authorization_endpoint"] = issuer,
                ["token_endpoint"] = issuer + "/token",
                ["userinfo_endpoint"] = issuer + "/userinfo",
                ["end_session_endpoint"] = issuer + "/logout",
                ["jwks_uri"] = issuer + "/keys",
                ["response_types_supported"] = new JArray("code"),
                ["response_modes_supported"] = new JArray("query"),
                ["grant_types_supported"] = new JArray("authorization_code", "refresh_token"),
                ["subject_types_supported"] = new JArray("public"),
                ["id_token_signing_alg_values_supported"] = new JArray("RS256"),
                ["code_challenge_methods_supported"] = new JArray("S256", "plain"),
                ["scopes_supported"] = new JArray("openid", "profile", "offline_access"),
                ["claims_supported"] = new JArray("sub", "oid", "preferred_email", "email", "name")
            }.ToString());
        }

        private string Keys()
        {
            RsaKeyParameters key = (RsaKeyParameters)keys.Public;
            return new JObject
            {
                ["keys"] = new JArray(new JObject
                {
                    ["kty"] = "RSA",
                    ["use"] = "sig",
                    ["alg"] = "RS256",
                    ["kid"] = keyId,
                    ["n"] = Base64Url(key.Modulus.ToByteArrayUnsigned()),
                    ["e"] = Base64Url(key.Exponent.ToByteArrayUnsigned()),
                    ["x5c"] = new JArray(certificate)
                })
            }.ToString();
        }

        // The sign-in page carries the authorization request on in hidden fields.
        private Reply SignInPage(Call call)
        {
            Dictionary<string, string> request = call.Request.QueryString.AllKeys.Where(k => k != null).ToDictionary(k => k, k => call.Query(k));
            Reply refused = CheckClient(request);
            return refused ?? Page(request, null);
        }

        private Reply SignIn(Call call)
        {
            Dictionary<string, string> form = call.Form();
            Reply refused = CheckClient(form);
            if (refused != null)
                return refused;
            string name = Value(form, "username"), secret = Value(form, "password");
            form.Remove("username");
            form.Remove("password");
            if (string.IsNullOrEmpty(user) || !string.Equals(name, user, StringComparison.OrdinalIgnoreCase) || secret != password)
                return Page(form, "The user name or password is not right.");
            string code = NewToken();
            lock (codes)
                codes[code] = form;
            string state = Value(form, "state");
            string target = form["redirect_uri"] + (form["redirect_uri"].Contains("?") ? "&" : "?") + "code=" + Uri.EscapeDataString(code)
                + (state == null ? "" : "&state=" + Uri.EscapeDataString(state));
            return new Reply(302) { Location = target };
        }

        private Reply CheckClient(Dictionary<string, string> request)
        {
            if (Value(request, "response_type") != "code" || string.IsNullOrEmpty(Value(request, "redirect_uri")))
                return new Reply(400, "{\"error\":\"invalid_request\"}");
            if (!string.IsNullOrEmpty(clientId) && Value(request, "client_id") != clientId)
                return new Reply(400, "{\"error\":\"unauthorized_client\"}");
            return null;
        }

        private static Reply Page(Dictionary<string, string> request, string error)
        {
            StringBuilder html = new StringBuilder("<html><head><title>Sign in</title></head><body><p>Sign in</p>");
            if (error != null)
                html.Append("<p>").Append(WebUtility.HtmlEncode(error)).Append("</p>");
            html.Append("<form method=\"post\" action=\"").Append(Root).Append("\">");
            foreach (KeyValuePair<string, string> field in request)
                html.AppendFormat("<input type=\"hidden\" name=\"{0}\" value=\"{1}\">", WebUtility.HtmlEncode(field.Key), WebUtility.HtmlEncode(field.Value));
            html.Append("<input type=\"text\" name=\"username\" placeholder=\"E-mail address\">");
            html.Append("<input type=\"password\" name=\"password\" placeholder=\"Password\">");
            html.Append("<input type=\"submit\" name=\"signin\" value=\"Sign in\"></form></body></html>");
            return new Reply(200, html.ToString()) { ContentType = "text/html; charset=utf-8" };
        }

        private Reply Token(Call call)
        {
            Dictionary<string, string> form = call.Form();
            string client = Value(form, "client_id");
            string header = call.Request.Headers["Authorization"];
            if (client == null && header != null && header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                client = Uri.UnescapeDataString(Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())).Split(':')[0]);
            if (!string.IsNullOrEmpty(clientId) && client != clientId)
                return new Reply(401, "{\"error\":\"invalid_client\"}");
            string grant = Value(form, "grant_type");
            if (grant == "authorization_code")
            {
                Dictionary<string, string> request;
                lock (codes)
                {
                    string code = Value(form, "code") ?? "";
                    if (!codes.TryGetValue(code, out request))
                        return new Reply(400, "{\"error\":\"invalid_grant\"}");
                    codes.Remove(code);
                }
                if (Value(request, "redirect_uri") != Value(form, "redirect_uri") || Value(request, "client_id") != client
                    || !VerifierMatches(Value(request, "code_challenge"), Value(request, "code_challenge_method"), Value(form, "code_verifier")))
                    return new Reply(400, "{\"error\":\"invalid_grant\"}");
                return Tokens(call, client, Value(request, "nonce"), Value(request, "scope"));
            }
            if (grant == "refresh_token")
            {
                string scope;
                lock (refreshTokens)
                {
                    string token = Value(form, "refresh_token") ?? "";
                    if (!refreshTokens.TryGetValue(token, out scope))
                        return new Reply(400, "{\"error\":\"invalid_grant\"}");
                    refreshTokens.Remove(token);
                }
                return Tokens(call, client, null, scope);
            }
            return new Reply(400, "{\"error\":\"unsupported_grant_type\"}");
        }

        private static bool VerifierMatches(string challenge, string method, string verifier)
        {
            if (string.IsNullOrEmpty(challenge))
                return true;
            if (verifier == null)
                return false;
            if (method == "plain")
                return challenge == verifier;
            using (SHA256 sha = SHA256.Create())
                return challenge == Base64Url(sha.ComputeHash(Encoding.ASCII.GetBytes(verifier)));
        }

        private Reply Tokens(Call call, string client, string nonce, string scope)
        {
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            JObject claims = UserClaims();
            claims["iss"] = Issuer(call);
            claims["aud"] = client;
            claims["iat"] = now;
            claims["nbf"] = now;
            claims["exp"] = now + 3600;
            JObject access = (JObject)claims.DeepClone();
            access["scp"] = scope;
            if (nonce != null)
                claims["nonce"] = nonce;
            string accessToken = Sign(access), refreshToken = NewToken();
            lock (refreshTokens)
            {
                refreshTokens[refreshToken] = scope;
                accessTokens.Add(accessToken);
            }
            return new Reply(200, new JObject
            {
                ["token_type"] = "Bearer",
                ["expires_in"] = 3600,
                ["scope"] = scope,
                ["access_token"] = accessToken,
                ["id_token"] = Sign(claims),
                ["refresh_token"] = refreshToken
            }.ToString());
        }

        private Reply UserInfo(Call call)
        {
            string header = call.Request.Headers["Authorization"] ?? "";
            bool known;
            lock (refreshTokens)
                known = header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) && accessTokens.Contains(header.Substring(7).Trim());
            return known ? new Reply(200, UserClaims().ToString()) : new Reply(401);
        }

        private static Reply Logout(Call call)
        {
            string target = call.Query("post_logout_redirect_uri");
            if (string.IsNullOrEmpty(target))
                return new Reply(200, "<html><body><p>Signed out</p></body></html>") { ContentType = "text/html; charset=utf-8" };
            string state = call.Query("state");
            return new Reply(302) { Location = target + (state == null ? "" : (target.Contains("?") ? "&" : "?") + "state=" + Uri.EscapeDataString(state)) };
        }

        // The user's object id stays the same for the same user name.
        private JObject UserClaims()
        {
            Guid oid;
            using (MD5 md5 = MD5.Create())
                oid = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(user.ToLowerInvariant())));
            return new JObject
            {
                ["sub"] = oid.ToString(),
                ["oid"] = oid.ToString(),
                ["preferred_email"] = user,
                ["email"] = user,
                ["name"] = user
            };
        }

        private string Sign(JObject payload)
        {
            JObject head = new JObject { ["alg"] = "RS256", ["typ"] = "JWT", ["kid"] = keyId };
            string data = Base64Url(Encoding.UTF8.GetBytes(head.ToString(Newtonsoft.Json.Formatting.None)))
                + "." + Base64Url(Encoding.UTF8.GetBytes(payload.ToString(Newtonsoft.Json.Formatting.None)));
            ISigner signer = SignerUtilities.GetSigner("SHA256WITHRSA");
            signer.Init(true, keys.Private);
            byte[] bytes = Encoding.ASCII.GetBytes(data);
            signer.BlockUpdate(bytes, 0, bytes.Length);
            return data + "." + Base64Url(signer.GenerateSignature());
        }

        private static string NewToken()
        {
            byte[] bytes = new byte[32];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            return Base64Url(bytes);
        }

        private static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static string Value(Dictionary<string, string> values, string name)
        {
            string value;
            return values.TryGetValue(name, out value) ? value : null;
        }
    }
}
