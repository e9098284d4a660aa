// Stand-in online services: the cloud REST service of part 010 (see Program.cs). It serves /rest/intrusion/...
// as RPSCloud.CBSRESTful calls it, keeps the panels it is given (in memory, and in the --data JSON file when
// one is named), checks the basic (--user/--password) or bearer (--token) credentials it is configured with,
// and has --licences licences for the dealer's panels: a panel takes one when it is first updated (412 when
// none is free). It also serves the cloud account service (/account/v1/accounts), which keeps the accounts it is
// sent for an application whose ID and site key it is started with (--app-id, --site-key); it refuses any other.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OnlineServices
{
    public class CloudPanel
    {
        public string cloudId;
        public string friendlyName;
        public string accountNumber;
        public string destination;
        public bool connected;
        public string panelIp;
        public bool licensed;
        public List<JObject> serviceStates = new List<JObject>();
        public string token;
        public string callbackIp;
        public int callbackPort;
        public List<string> relayProtocols = new List<string>();
    }

    public class CloudData
    {
        public List<CloudPanel> panels = new List<CloudPanel>();
        public List<JObject> accounts = new List<JObject>();
    }

    public class CloudService
    {
        private const string Root = "/rest/intrusion/";
        private const string Panel = Root + "v1/panels/(?<id>[^/]+)";
        private readonly string user, password, bearer, dataFile, appId, siteKey;
        private readonly int licences;
        private readonly CloudData data = new CloudData();

        public CloudService(Dictionary<string, string> options)
        {
            options.TryGetValue("user", out user);
            options.TryGetValue("password", out password);
            options.TryGetValue("token", out bearer);
            options.TryGetValue("data", out dataFile);
            options.TryGetValue("app-id", out appId);
            options.TryGetValue("site-key", out siteKey);
            string text;
            licences = options.TryGetValue("licences", out text) ? int.Parse(text) : 0;
            if (!string.IsNullOrEmpty(dataFile) && File.Exists(dataFile))
                data = JsonConvert.DeserializeObject<CloudData>(File.ReadAllText(dataFile));
        }

        /// <summary>The panels as the service keeps them.</summary>
        public CloudData Data { get { return data; } }

        public void Register(OnlineServer server)
        {
            server.Map("GET", Root + "protocol_support", Signed(ProtocolSupport));
            server.Map("GET", Root + "v1/user_evaluator", Signed(c => new Reply(204)));
            server.Map("GET", Root + "v1/panels", Signed(ListPanels));
            server.Map("GET", Panel, Signed(c => WithPanel(c, p => new Reply(200, Detail(p)))));
            server.Map("PUT", Panel, Signed(c => WithPanel(c, p => Update(p, JObject.Parse(c.Body)))));
            server.Map("POST", Panel + "/activate", Signed(c => WithPanel(c, p => Activate(p, JObject.Parse(c.Body)))));
            server.Map("POST", Panel + "/connections", Signed(c => WithPanel(c, p => Connect(p, JObject.Parse(c.Body), c))));
            server.Map("POST", Panel + "/token", Signed(c => WithPanel(c, IssueToken)));
            server.Map("DELETE", Panel + "/token", Signed(c => WithPanel(c, RevokeToken)));
            server.Map("POST", Panel + "/callback", Signed(c => WithPanel(c, p => CallBack(p, JObject.Parse(c.Body)))));
            server.Map("POST", "/account/v1/accounts", c => AddOrUpdateAccount(JObject.Parse(c.Body)));
        }

        // An account of a known application replaces the one of the same product ID (the values stay as sent).
        private Reply AddOrUpdateAccount(JObject account)
        {
            if (string.IsNullOrEmpty(appId) || (string)account["appId"] != appId || (string)account["siteKey"] != siteKey)
                return new Reply(401);
            lock (data)
            {
                data.accounts.RemoveAll(a => (string)a["productId"] == (string)account["productId"]);
                data.accounts.Add(account);
                if (!string.IsNullOrEmpty(dataFile))
                    File.WriteAllText(dataFile, JsonConvert.SerializeObject(data, Formatting.Indented));
            }
            return new Reply(204);
        }

        private Func<Call, Reply> Signed(Func<Call, Reply> handler)
        {
            return c => Authorized(c.Request.Headers["Authorization"]) ? handler(c) : new Reply(401);
        }

        private bool Authorized(string header)
        {
            if (string.IsNullOrEmpty(header))
                return false;
            if (header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                return !string.IsNullOrEmpty(bearer) && header.Substring(7).Trim() == bearer;
            if (header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(user))
            {
                string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
                return pair == user + ":" + password;
            }
            return false;
        }

        private Reply WithPanel(Call call, Func<CloudPanel, Reply> handler)
        {
            lock (data)
            {
                CloudPanel panel = data.panels.FirstOrDefault(p => p.cloudId == call["id"]);
                if (panel == null)
                    return new Reply(404);
                Reply reply = handler(panel);
                if (reply.Status < 300 && !string.IsNullOrEmpty(dataFile))
                    File.WriteAllText(dataFile, JsonConvert.SerializeObject(data, Formatting.Indented));
                return reply;
            }
        }

        private Reply ProtocolSupport(Call call)
        {
            string version = call.Query("protocolVersion");
            if (string.IsNullOrEmpty(version) || string.IsNullOrEmpty(call.Query("clientId")))
                return new Reply(400);
            // This stand-in serves protocol version 1 only.
            string state = version.TrimStart('v', 'V') == "1" ? "SUPPORTED" : "UNSUPPORTED";
            return new Reply(200, new JObject { ["state"] = state }.ToString());
        }

        private Reply ListPanels(Call call)
        {
            int first, max;
            if (!int.TryParse(call.Query("firstResult"), out first)) first = 0;
            if (!int.TryParse(call.Query("maxResult"), out max)) max = int.MaxValue;
            lock (data)
            {
                List<CloudPanel> page = data.panels.Skip(first).Take(max).ToList();
                JObject list = new JObject
                {
                    ["properties"] = new JObject { ["hasNext"] = first + page.Count < data.panels.Count },
                    ["panels"] = new JArray(page.Select(p => JObject.Parse(Detail(p))))
                };
                return new Reply(200, list.ToString());
            }
        }

        private static string Detail(CloudPanel p)
        {
            return new JObject
            {
                ["cloudId"] = p.cloudId,
                ["friendlyName"] = p.friendlyName,
                ["accountNumber"] = p.accountNumber,
                ["destination"] = p.destination,
                ["serviceStates"] = new JArray(p.serviceStates),
                ["connected"] = p.connected ? "true" : "false",
                ["panelIp"] = p.panelIp,
                // The dealer's subscription for the panel holds while the panel has its licence.
                ["subscriptionStateValidated"] = p.licensed
            }.ToString();
        }

        // Updating a panel makes it the dealer's: it takes a licence, if one is free.
        private Reply Update(CloudPanel p, JObject body)
        {
            if (!p.licensed)
            {
                if (data.panels.Count(x => x.licensed) >= licences)
                    return new Reply(412);
                p.licensed = true;
            }
            p.friendlyName = (string)body["friendlyName"];
            p.accountNumber = (string)body["accountNumber"];
            p.destination = (string)body["destination"];
            return new Reply(204);
        }

        private static Reply Activate(CloudPanel p, JObject body)
        {
            if (!p.licensed)
                return new Reply(403);
            if (!p.connected)
                return new Reply(412);
            string name = (string)body["serviceName"];
            JObject state = p.serviceStates.FirstOrDefault(s => (string)s["serviceName"] == name);
            if (state == null)
                p.serviceStates.Add(state = new JObject { ["serviceName"] = name });
            state["activated"] = true;
            state["autoRenew"] = (bool?)body["autoRenew"] ?? false;
            // The expiry as the program reads it (date and time).
            state["expirationDate"] = DateTime.UtcNow.Date.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss");
            return new Reply(204);
        }

        private static Reply Connect(CloudPanel p, JObject body, Call call)
        {
            string protocol = (string)body["relayProtocol"];
            if (protocol != "RPS" && protocol != "Mode2")
                return new Reply(400);
            if (!p.licensed)
                return new Reply(403);
            if (!p.connected)
                return new Reply(412);
            if (p.relayProtocols.Contains(protocol))
                return new Reply(409);
            p.relayProtocols.Add(protocol);
            string address = "ws://" + call.Request.Url.Authority + "/relay/" + p.cloudId + "/" + protocol;
            return new Reply(200, new JObject { ["relayAddress"] = address }.ToString());
        }

        private static Reply IssueToken(CloudPanel p)
        {
            if (!p.licensed)
                return new Reply(403);
            if (p.token != null)
                return new Reply(409);
            p.token = Guid.NewGuid().ToString("N");
            return new Reply(201, new JObject { ["token"] = p.token }.ToString());
        }

        private static Reply RevokeToken(CloudPanel p)
        {
            if (!p.licensed)
                return new Reply(403);
            if (p.token == null)
                return new Reply(404);
            p.token = null;
            return new Reply(204);
        }

        // The panel is asked to call back to ip:port; the request is kept on the panel.
        private static Reply CallBack(CloudPanel p, JObject body)
        {
            if (!p.licensed)
                return new Reply(412);
            if (!p.connected)
                return new Reply(403);
            p.callbackIp = (string)body["ip"];
            p.callbackPort = (int)body["port"];
            return new Reply(204);
        }
    }
}
