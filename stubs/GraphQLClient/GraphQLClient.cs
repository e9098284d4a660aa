// Stand-in for GraphQL.Client 1.x (not served by the package registry): the client the online-service
// handlers (RAMV/src/RalsaRa) post their GraphQL queries and mutations with. Only the members they call:
// GraphQLClient (endpoint, DefaultRequestHeaders, PostAsync), GraphQLRequest and GraphQLResponse. It posts
// {"query","operationName","variables"} as JSON with HttpClient and reads {"data","errors"} back with
// Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using GraphQL.Common.Request;
using GraphQL.Common.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GraphQL.Client
{
    public class GraphQLClient : IDisposable
    {
        private readonly HttpClient m_oHttpClient = new HttpClient();
        private readonly Uri m_oEndPoint;

        public GraphQLClient(string endPoint)
        {
            m_oEndPoint = new Uri(endPoint);
        }

        /// <summary>Headers sent with every request (authorization and the like).</summary>
        public HttpRequestHeaders DefaultRequestHeaders
        {
            get { return m_oHttpClient.DefaultRequestHeaders; }
        }

        /// <summary>Posts the request; the reply's data and errors, or an exception when the reply is no GraphQL reply.</summary>
        public async Task<GraphQLResponse> PostAsync(GraphQLRequest request)
        {
            string sBody = JsonConvert.SerializeObject(new { query = request.Query, operationName = request.OperationName, variables = request.Variables });
            using (HttpResponseMessage oReply = await m_oHttpClient.PostAsync(m_oEndPoint, new StringContent(sBody, Encoding.UTF8, "application/json")).ConfigureAwait(false))
            {
                string sReply = await oReply.Content.ReadAsStringAsync().ConfigureAwait(false);
                JObject oJson = null;
                try
                {
                    oJson = JObject.Parse(sReply);
                }
                catch (JsonException)
                {
                }
                if (oJson == null || (oJson["data"] == null && oJson["errors"] == null))
                {
                    oReply.EnsureSuccessStatusCode();
                    throw new HttpRequestException("No GraphQL reply from " + m_oEndPoint);
                }
                return oJson.ToObject<GraphQLResponse>();
            }
        }

        public void Dispose()
        {
            m_oHttpClient.Dispose();
        }
    }
}

namespace GraphQL.Common.Request
{
    public class GraphQLRequest
    {
        public string Query { get; set; }
        public string OperationName { get; set; }
        public object Variables { get; set; }
    }
}

namespace GraphQL.Common.Response
{
    public class GraphQLResponse
    {
        [JsonProperty("data")]
        public dynamic Data { get; set; }

        [JsonProperty("errors")]
        public GraphQLError[] Errors { get; set; }
    }

    /// <summary>One error of a reply: its message, the rest (locations, extensions) as sent.</summary>
    public class GraphQLError
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> AdditionalEntries { get; set; }
    }
}
