// Stand-in online services: the services part 011 (RalsaRa) calls (see Program.cs). Each service sits under its
// own path; the handlers' settings (README) name these bases:
//   /online/.well-known/openid-configuration, POST /online/token   client-credentials token for the handlers
//   /credential/...     credential service: IsConfigurable, GetClaims, GetCredentialsAndCtfClaims, GetRscToken
//   /dealer/api/DealerInformation                               dealer information (create, update, read)
//   /rpsmanager/api/...  RPS manager: ping, app settings of an RPS installation, pairing with a service key
//   /webbridge/api/RPSPW/getcloudpanelstatus                    cloud registration status of a panel
//   /devices/api/v1/devices/{id}/mobileusers                    mobile users of a device (list, remove)
//   /graphql            device queries and mutations (device by model, publish, update, panels of a user)
//   /connector/v1/...   cellular connections (ping, find, port update)
//   /message/...        messaging (status, send)
//   any .../api/v1/devices (GET)                                the handlers' ping of a service
// It keeps its data (clients, customers, dealers, service keys, app settings, devices with their mobile users,
// cloud panels, connections, messages sent) in memory, seeded from and written back to --online-data FILE.
// Every call but the pings needs a bearer token from /online/token, given to a client it knows (--service-client
// and --service-secret, or a customer's credentials). With --proxy-port N it also listens there as the dealer's
// HTTP proxy to the internet: the hosts the program's network test (011) and proxy test (010) ask answer, every
// other host is a bad gateway.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OnlineServices
{
    public class RalsaRaService
    {
        private static readonly string[] InternetHosts = { "connectivity-check.example", "identity-check.example", "www.ixdalin.com", "www.microsoft.com" };
        private readonly string dataFile;
        private readonly JObject data;
        private readonly HashSet<string> tokens = new HashSet<string>();

        public RalsaRaService(Dictionary<string, string> options)
        {
            options.TryGetValue("online-data", out dataFile);
            data = !string.IsNullOrEmpty(dataFile) && File.Exists(dataFile) ? JObject.Parse(File.ReadAllText(dataFile)) : new JObject();
            foreach (string list in new[] { "clients", "customers", "dealers", "keys", "installations", "devices", "cloudPanels", "connections", "messages" })
                if (!(data[list] is JArray))
                    data[list] = new JArray();
            string client, secret, port;
            if (options.TryGetValue("service-client", out client) && options.TryGetValue("service-secret", out secret))
                ((JArray)data["clients"]).Add(new JObject { ["clientId"] = client, ["clientSecret"] = secret });
            if (options.TryGetValue("proxy-port", out port))
                StartProxy(int.Parse(port));
        }

        /// <summary>What the service keeps.</summary>
        public JObject Data { get { return data; } }

        public void Register(OnlineServer server)
        {
            server.Map("GET", ".*/api/v1/devices", c => new Reply(200, "[]"));
            server.Map("GET", "/online/\\.well-known/openid-configuration", Discovery);
            server.Map("POST", "/online/token", Token);

            server.Map("GET", "/credential/Descriptor/IsConfigurable", c => new Reply(200, "true"));
            server.Map("POST", "/credential/Credential/Customize/V1/GetClaims", Signed(Claims));
            server.Map("POST", "/credential/Credential/Customize/V1/GetCredentialsAndCtfClaims", Signed(Credentials));
            server.Map("GET", "/credential/Credential/Customize/V1/GetRscToken", Signed(c => Change(c, RscToken)));
            server.Map("DELETE", "/credential/Credential/Customize/V1/GetRscToken", Signed(c => Change(c, DeleteRscToken)));

            server.Map("POST", "/dealer/api/DealerInformation", Signed(c => Change(c, CreateDealer)));
            server.Map("PUT", "/dealer/api/DealerInformation", Signed(c => Change(c, UpdateDealer)));
            server.Map("GET", "/dealer/api/DealerInformation", Signed(ReadDealer));

            server.Map("GET", "/rpsmanager/api/SampleData/PingSVCIsAvailable", c => new Reply(200, "true"));
            server.Map("GET", "/rpsmanager/api/RPSData/AppSettings/(?<guid>[^/]+)", Signed(c => Change(c, AppSettings)));
            server.Map("POST", "/rpsmanager/api/RPSData/AppSettings", Signed(c => Change(c, Pair)));

            server.Map("GET", "/webbridge/api/RPSPW/getcloudpanelstatus", Signed(CloudPanelStatus));

            server.Map("GET", "/devices/api/v1/devices/(?<id>[^/]+)/mobileusers", Signed(MobileUsers));
            server.Map("DELETE", "/devices/api/v1/devices/(?<id>[^/]+)/mobileusers", Signed(c => Change(c, RemoveMobileUser)));

            server.Map("POST", "/graphql", Signed(c => Change(c, GraphQL)));

            server.Map("GET", "/connector/v1/ping", c => new Reply(200, "true"));
            server.Map("GET", "/connector/v1/Connection/(?<id>[^/]+)", Signed(c => Connections(c, x => (string)x["ConnectionID"] == Uri.UnescapeDataString(c["id"]))));
            server.Map("GET", "/connector/v1/Connection", Signed(c => Connections(c, x => (string)x["DealerID"] == c.Query("DealerID")
                && (c.Query("MEID") != null ? (string)x["MEID"] == c.Query("MEID") : (string)x["DealerPublicIPAddress"] == c.Query("ClientIPAddress")))));
            server.Map("PUT", "/connector/v1/Connection/(?<id>[^/]+)", Signed(c => Change(c, UpdatePort)));

            server.Map("GET", "/message/status", c => new Reply(200, "true"));
            server.Map("POST", "/message/online", Signed(c => Change(c, Send)));
        }

        private static Reply Json(JToken body, int status = 200)
        {
            return new Reply(status, body.ToString(Formatting.None));
        }

        private JArray List(string name)
        {
            return (JArray)data[name];
        }

        private Func<Call, Reply> Signed(Func<Call, Reply> handler)
        {
            return c =>
            {
                string header = c.Request.Headers["Authorization"] ?? string.Empty;
                lock (data)
                    return header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) && tokens.Contains(header.Substring(7).Trim()) ? handler(c) : new Reply(401);
            };
        }

        /// <summary>Runs a change and, when it succeeds, writes the data back to the data file.</summary>
        private Reply Change(Call call, Func<Call, Reply> handler)
        {
            Reply reply = handler(call);
            if (reply.Status < 300 && !string.IsNullOrEmpty(dataFile))
                File.WriteAllText(dataFile, data.ToString(Formatting.Indented));
            return reply;
        }

        private Reply Discovery(Call call)
        {
            string token = "http://" + call.Request.Url.Authority + "/online/token";
            // The discovery document here holds only the issuer and two endpoints, with the
            // authorization endpoint pointing at the token endpoint. OpenID Connect Discovery also
            // requires fields such as jwks_uri and response_types_supported, which this stub
            // leaves out.
            return Json(new JObject { ["issuer"] = "http://" + call.Request.Url.Authority + "/online", ["authorization_endpoint"] = token, ["token_endpoint"] = token });
        }

        /// <summary>Client credentials: a token for a client or customer the service knows.</summary>
        private Reply Token(Call call)
        {
            Dictionary<string, string> form = call.Form();
            string id, secret, grant;
            form.TryGetValue("client_id", out id);
            form.TryGetValue("client_secret", out secret);
            form.TryGetValue("grant_type", out grant);
            lock (data)
            {
                bool known = List("clients").Concat(List("customers")).Any(c => (string)c["clientId"] == id && (string)c["clientSecret"] == secret);
                if (grant != "client_credentials" || !known)
                    return Json(new JObject { ["error"] = "invalid_client" }, 401);
                string token = Guid.NewGuid().ToString("N");
                tokens.Add(token);
                // expires_in says 3600 seconds, but the stub never removes a token from the set.
                // Each token it gives out stays accepted until the process ends, unlike an OAuth
                // 2.0 server, where a token lapses after its stated lifetime.
                return Json(new JObject { ["access_token"] = token, ["token_type"] = "Bearer", ["expires_in"] = 3600 });
            }
        }

        private static string BodyToken(Call call)
        {
            try
            {
                return (string)JObject.Parse(call.Body)["token"];
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>The claims of a signed-in user's token (a JWT): its payload.</summary>
        private Reply Claims(Call call)
        {
            string[] parts = (BodyToken(call) ?? string.Empty).Split('.');
            if (parts.Length != 3)
                return Json(new JObject { ["status"] = "Failed" }, 400);
            string payload = parts[1].Replace('-', '+').Replace('_', '/');
            payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
            return Json(new JObject { ["status"] = "Success", ["data"] = new JObject { ["claims"] = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload))) } });
        }

        /// <summary>The cloud credentials of a customer, by customer id.</summary>
        private Reply Credentials(Call call)
        {
            string id = BodyToken(call);
            JToken customer = List("customers").FirstOrDefault(c => (string)c["customerId"] == id);
            if (customer == null)
                return Json(new JObject { ["status"] = "Failed" }, 404);
            return Json(new JObject
            {
                ["status"] = "Success",
                ["data"] = new JObject { ["credentials"] = new JObject { ["sapCompanyId"] = customer["sapCompanyId"], ["clientId"] = customer["clientId"], ["clientSecret"] = customer["clientSecret"] } }
            });
        }

        private JObject CloudPanel(string cloudId)
        {
            return (JObject)List("cloudPanels").FirstOrDefault(p => (string)p["cloudId"] == cloudId);
        }

        private Reply RscToken(Call call)
        {
            JObject panel = CloudPanel(call.Query("cloudId"));
            if (panel == null)
                return new Reply(404);
            if (panel["rscToken"] == null)
                panel["rscToken"] = Guid.NewGuid().ToString("N");
            return Json(new JObject { ["access_token"] = panel["rscToken"] });
        }

        private Reply DeleteRscToken(Call call)
        {
            JObject panel = CloudPanel(call.Query("cloudId"));
            if (panel == null || panel["rscToken"] == null)
                return new Reply(404);
            panel.Remove("rscToken");
            return new Reply(200);
        }

        private static readonly string[] DealerFields = { "sapDealerId", "sapCustomerId", "name", "address1", "address2", "city", "regionState", "postalCode", "country", "phone", "website", "contactEmail", "contactName", "logo" };

        private static void CopyDealer(JObject from, JObject to)
        {
            foreach (string field in DealerFields)
                to[field] = from[field] ?? string.Empty;
        }

        private Reply CreateDealer(Call call)
        {
            JObject dealer = new JObject { ["customerId"] = Guid.NewGuid().ToString() };
            CopyDealer(JObject.Parse(call.Body), dealer);
            List("dealers").Add(dealer);
            return Json(new JObject { ["data"] = dealer }, 201);
        }

        private JObject Dealer(string customerId)
        {
            return (JObject)List("dealers").FirstOrDefault(d => (string)d["customerId"] == customerId);
        }

        private Reply UpdateDealer(Call call)
        {
            JObject dealer = Dealer(call.Query("customerId"));
            if (dealer == null)
                return new Reply(404);
            CopyDealer(JObject.Parse(call.Body), dealer);
            return Json(new JObject { ["data"] = dealer });
        }

        private Reply ReadDealer(Call call)
        {
            if (call.Query("sapCustomerId") != null)
                return Json(new JObject { ["data"] = new JArray(List("dealers").Where(d => (string)d["sapCustomerId"] == call.Query("sapCustomerId"))) });
            JObject dealer = Dealer(call.Query("customerId"));
            return dealer == null ? new Reply(404) : Json(new JObject { ["data"] = dealer });
        }

        /// <summary>
        /// The settings of the service key an RPS installation is paired with: the flags the program reads (the
        /// dealer's panels connect with its e-mail and password unless the key's settings say otherwise). The
        /// installation keeps the agent text it sends (the IxdalinAgent header).
        /// </summary>
        private Reply AppSettings(Call call)
        {
            JToken installation = List("installations").FirstOrDefault(i => (string)i["rpsGuid"] == Uri.UnescapeDataString(call["guid"]));
            JToken key = installation == null ? null : List("keys").FirstOrDefault(k => (string)k["key"] == (string)installation["key"]);
            if (key == null)
                return new Reply(404);
            installation["agent"] = call.Request.Headers["IxdalinAgent"];
            JObject settings = new JObject { ["CIAMSwitchtoUserHub"] = false, ["ServicePortalOnboarded"] = false, ["UseDeviceConnectionService"] = false,
                ["AllowCBSAuthCloudPanelConnections"] = true, ["AllowRPSUploadPanelInfo"] = false };
            settings.Merge(key["settingData"]);
            settings["OnlineServicesKey"] = key["key"];
            settings["DealerID"] = key["dealerId"];
            return Json(new JObject { ["settingData"] = settings });
        }

        /// <summary>Pairs an RPS installation with a service key (or a service token) the service knows.</summary>
        private Reply Pair(Call call)
        {
            JObject pairing = JObject.Parse(call.Body);
            string guid = (string)pairing["RPSInstanceId"];
            string value = (string)pairing["OnlineServicesKey"] ?? (string)pairing["OnlineServicesToken"];
            JToken key = List("keys").FirstOrDefault(k => (string)k["key"] == value || (string)k["token"] == value);
            if (string.IsNullOrEmpty(guid) || key == null)
                return new Reply(404);
            foreach (JToken old in List("installations").Where(i => (string)i["rpsGuid"] == guid).ToList())
                old.Remove();
            List("installations").Add(new JObject { ["rpsGuid"] = guid, ["key"] = key["key"] });
            return Json(new JObject { ["settingData"] = new JObject { ["DealerID"] = key["dealerId"], ["OnlineServicesKey"] = key["key"] } });
        }

        private Reply CloudPanelStatus(Call call)
        {
            JObject panel = CloudPanel(call.Query("CloudId"));
            if (panel == null)
                return new Reply(404);
            if ((string)panel["companyId"] != call.Query("companyId"))
                return new Reply(403);
            JObject status = new JObject();
            foreach (string field in new[] { "onlineStatus", "createDate", "updateDate", "deviceID", "sapCompanyID", "groupId", "companyId", "serviceId", "licenseExpDate",
                "isWiringActivated", "isMicroemissionsLimit", "countryCode" })
                if (panel[field] != null)
                    status[field] = panel[field];
            return Json(new JObject { ["Data"] = status });
        }

        private JObject Device(string deviceId)
        {
            deviceId = Uri.UnescapeDataString(deviceId);
            return (JObject)List("devices").FirstOrDefault(d => (string)d["deviceId"] == deviceId);
        }

        private static JArray Users(JObject device)
        {
            if (!(device["mobileUsers"] is JArray))
                device["mobileUsers"] = new JArray();
            return (JArray)device["mobileUsers"];
        }

        private Reply MobileUsers(Call call)
        {
            JObject device = Device(call["id"]);
            if (device == null)
                return new Reply(404);
            return Json(new JObject
            {
                ["status"] = "Success",
                ["data"] = new JObject { ["deviceId"] = device["deviceId"], ["cloudId"] = device["cloudId"], ["productId"] = device["panelProductId"], ["mobileuserlist"] = Users(device) }
            });
        }

        private Reply RemoveMobileUser(Call call)
        {
            JObject device = Device(call["id"]);
            string user = (string)JObject.Parse(call.Body).SelectToken("input.ixdalinGlobalId");
            JToken found = device == null ? null : Users(device).FirstOrDefault(u => (string)u["ixdalinGlobalId"] == user);
            if (found == null)
                return new Reply(404);
            found.Remove();
            return Json(new JObject { ["status"] = "Success" });
        }

        /// <summary>
        /// A GraphQL post: the first field of the operation names what is asked; its arguments come from the
        /// variables or, where the program writes them into the text, from the text (deviceId: "...").
        /// </summary>
        private Reply GraphQL(Call call)
        {
            JObject request = JObject.Parse(call.Body);
            string query = (string)request["query"] ?? string.Empty;
            JObject variables = request["variables"] as JObject ?? new JObject();
            // Unlike a GraphQL server, which parses the whole document and answers every top-level
            // field, this stub takes the first word after the first opening brace as the only
            // field. For "mutation M($hardware: X) { upsertRPSHardware(hardware: $hardware) {
            // deviceId } }", name becomes "upsertRPSHardware" and nothing after that field is
            // read.
            Match field = Regex.Match(query, "\\{\\s*(\\w+)");
            Match idInText = Regex.Match(query, "deviceId:\\s*\"([^\"]*)\"");
            string name = field.Success ? field.Groups[1].Value : string.Empty;
            JObject device;
            switch (name)
            {
                case "deviceByModel":
                    device = (JObject)List("devices").FirstOrDefault(d => (string)d["panelProductId"] == (string)variables["model"]);
                    return Json(new JObject { ["data"] = new JObject { [name] = device == null ? null : new JObject { ["deviceId"] = device["deviceId"] } } });
                case "upsertRPSHardware":
                case "createPanel":
                    JObject hardware = (JObject)(variables["hardware"] ?? variables["input"]);
                    device = (JObject)List("devices").FirstOrDefault(d => (string)d["panelProductId"] == (string)hardware["panelProductId"]);
                    if (device == null)
                    {
                        device = new JObject { ["deviceId"] = Guid.NewGuid().ToString() };
                        List("devices").Add(device);
                    }
                    device.Merge(hardware);
                    return Json(new JObject { ["data"] = new JObject { [name] = new JObject { [name == "createPanel" ? "deviceGUID" : "deviceId"] = device["deviceId"] } } });
                case "updateDevice":
                case "updateDeviceInfo":
                    device = Device(idInText.Groups[1].Value);
                    if (device == null)
                        return GraphQLError("No device " + idInText.Groups[1].Value);
                    device.Merge(variables.Properties().Select(p => p.Value).OfType<JObject>().FirstOrDefault() ?? new JObject());
                    return Json(new JObject { ["data"] = new JObject { [name] = new JObject { [name == "updateDevice" ? "deviceId" : "id"] = device["deviceId"] } } });
                case "panelConnector":
                    string user = (string)variables["ixdalin_global_id"];
                    return Json(new JObject
                    {
                        ["data"] = new JObject
                        {
                            [name] = new JArray(List("devices").OfType<JObject>().Where(d => Users(d).Any(u => (string)u["ixdalinGlobalId"] == user))
                                .Select(d => new JObject { ["deviceId"] = d["deviceId"], ["cloudId"] = d["cloudId"], ["panelName"] = d["panelName"], ["panelType"] = d["panelType"] }))
                        }
                    });
                default:
                    return GraphQLError("Cannot query field \"" + name + "\"");
            }
        }

        private static Reply GraphQLError(string message)
        {
            return Json(new JObject { ["data"] = null, ["errors"] = new JArray(new JObject { ["message"] = message }) });
        }

        private Reply Connections(Call call, Func<JToken, bool> match)
        {
            JArray found = new JArray(List("connections").Where(match));
            return found.Count == 0 ? new Reply(404) : Json(new JObject { ["Connection"] = found });
        }

        private Reply UpdatePort(Call call)
        {
            JToken connection = List("connections").FirstOrDefault(x => (string)x["ConnectionID"] == Uri.UnescapeDataString(call["id"]));
            if (connection == null)
                return new Reply(404);
            connection["PortNumber"] = JObject.Parse(call.Body)["port"];
            return new Reply(200);
        }

        private Reply Send(Call call)
        {
            JObject message = JObject.Parse(call.Body);
            if (string.IsNullOrEmpty((string)message["id"]))
                return new Reply(400);
            List("messages").Add(message);
            return new Reply(202);
        }

        /// <summary>The dealer's proxy to the internet: GET to the network test's hosts answers, the rest does not.</summary>
        private void StartProxy(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Proxy(client));
                }
            }) { IsBackground = true }.Start();
        }

        private static void Proxy(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string[] requestLine = (reader.ReadLine() ?? string.Empty).Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
                Uri target;
                bool reachable = requestLine.Length == 3 && requestLine[0] == "GET" && Uri.TryCreate(requestLine[1], UriKind.Absolute, out target)
                    && InternetHosts.Contains(target.Host, StringComparer.OrdinalIgnoreCase);
                // Unlike an HTTP proxy, which forwards the request and relays the host's answer,
                // this one contacts no host. A GET with an absolute URI for one of the listed
                // hosts gets a fixed 200 with the body OK. Anything else, including a CONNECT
                // request for HTTPS, gets a 502.
                byte[] reply = Encoding.ASCII.GetBytes(reachable ? "HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nOK"
                                                                 : "HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                stream.Write(reply, 0, reply.Length);
            }
        }
    }
}
