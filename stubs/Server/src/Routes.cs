// Part of the stand-in for the vendor's web services: finds the endpoint of a request from the end
// of its path (controller/action, as DataContext.GetWebApiUri builds it after any base URI), so
// the central (/NOVACentralServices/api/...), client farm (/farm1/api/<CID>/...), HR
// (/hr/<client>/ProxyApi/...) and gateway (/gateway/Services/...) families all answer under one
// origin.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenteRio.Server
{
    public partial class Routes
    {
        private class Route
        {
            public string Key;
            public int Segments;
            /// <summary>Extra path segments after the key are allowed (REST-style ids).</summary>
            public bool AllowTail;
            public Func<Call, object> Handler;
        }

        private readonly Dictionary<string, Route> _routes = new Dictionary<string, Route>(StringComparer.OrdinalIgnoreCase);
        private readonly ServerState _state;

        public ServerState State => _state;

        public Routes(ServerState pState)
        {
            _state = pState;
            AddRegistrationRoutes();
            AddLoginRoutes();
            AddHomeRoutes();
            AddPunchRoutes();
            AddWorkRoutes();
            AddRuleRoutes();
            AddMoreRoutes();
            AddFeedRoutes();
            AddPayRoutes();
            AddEditRoutes();
            AddGroupRoutes();
            AddSsoRoutes();
            AddTeamTransferRoutes();
        }

        private void Add(string pKey, Func<Call, object> pHandler, bool pAllowTail = false)
        {
            string cKey = pKey.Trim('/');
            _routes[cKey] = new Route { Key = cKey, Segments = cKey.Split('/').Length, AllowTail = pAllowTail, Handler = pHandler };
        }

        private void Add(string[] pKeys, Func<Call, object> pHandler, bool pAllowTail = false)
        {
            foreach (string cKey in pKeys)
                Add(cKey, pHandler, pAllowTail);
        }

        /// <summary>The route whose key is the end of the path (or, for REST routes, followed by up to eight segments).</summary>
        private Route Match(string[] pSegments, out int pStart, out int pTail)
        {
            for (int nTail = 0; nTail <= 8; nTail++)
            {
                for (int nLength = 7; nLength >= 1; nLength--)
                {
                    int nStart = pSegments.Length - nTail - nLength;
                    if (nStart < 0)
                        continue;
                    string cKey = string.Join("/", pSegments, nStart, nLength);
                    if (_routes.TryGetValue(cKey, out Route oRoute) && (nTail == 0 || oRoute.AllowTail))
                    {
                        pStart = nStart;
                        pTail = nTail;
                        return oRoute;
                    }
                }
            }
            pStart = 0;
            pTail = 0;
            return null;
        }

        public async Task HandleAsync(HttpContext pContext)
        {
            string[] aSegments = (pContext.Request.Path.Value ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries);
            Route oRoute = Match(aSegments, out int nStart, out int nTail);
            if (oRoute == null)
            {
                _state.Log($"[server] {pContext.Request.Method} {pContext.Request.Path}{pContext.Request.QueryString} -> 404 (no such endpoint)");
                pContext.Response.StatusCode = 404;
                return;
            }

            Call oCall = await Call.ReadAsync(pContext.Request);
            oCall.Route = oRoute.Key;
            oCall.Prefix = "/" + string.Join("/", aSegments.Take(nStart));
            oCall.Tail = aSegments.Skip(aSegments.Length - nTail).ToList();

            object oAnswer;
            try
            {
                lock (_state.Lock)
                {
                    oAnswer = oRoute.Handler(oCall);
                }
            }
            catch (Exception ex)
            {
                _state.Log($"[server] {oCall.Method} {pContext.Request.Path} failed: {ex}");
                oAnswer = Wire.Fail(Outcome.Fail(ErrorCodes.SERVER_ERROR, ex.Message), Interfaces.ERROR);
            }

            if (oAnswer is Reply oReply)
            {
                await oReply.WriteAsync(pContext);
                _state.Log($"[server] {oCall.Method} {pContext.Request.Path} -> {pContext.Response.StatusCode}");
                return;
            }
            string cJson = oAnswer is JToken oToken ? oToken.ToString(Formatting.None) : JsonConvert.SerializeObject(oAnswer);
            _state.Log($"[server] {oCall.Method} {pContext.Request.Path} -> {Summary(oAnswer)}");
            pContext.Response.ContentType = "application/json; charset=utf-8";
            await pContext.Response.WriteAsync(cJson);
        }

        private static string Summary(object pAnswer)
        {
            if (pAnswer is JObject oObject && oObject["_errorCode"] != null)
                return "_errorCode " + oObject["_errorCode"] + (((string)oObject["_errorDescription"]) is string c && c != "" ? " (" + c + ")" : "");
            return "200";
        }
    }

    /// <summary>An answer that is not JSON (a status code, headers, plain text).</summary>
    public class Reply
    {
        public int StatusCode { get; set; } = 200;
        public string Text { get; set; } = "";
        public string ContentType { get; set; } = "text/plain";
        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>();

        public async Task WriteAsync(HttpContext pContext)
        {
            pContext.Response.StatusCode = StatusCode;
            foreach (var h in Headers)
                pContext.Response.Headers[h.Key] = h.Value;
            if (Text != "")
            {
                pContext.Response.ContentType = ContentType;
                await pContext.Response.WriteAsync(Text);
            }
        }
    }
}
