// Part of the stand-in for the vendor's web services: one incoming web API call, with every value
// the data access sends gathered in one place (query string, a query string that is itself JSON,
// the JSON or form body, and the request and content headers).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace FenteRio.Server
{
    public class Call
    {
        /// <summary>The path before the matched controller/action, e.g. "/NOVACentralServices/api".</summary>
        public string Prefix { get; set; } = "";
        /// <summary>The matched route key, e.g. "AppStore/RegistrationValidate".</summary>
        public string Route { get; set; } = "";
        /// <summary>Path segments after the matched route (e.g. the tenant id of a REST path).</summary>
        public List<string> Tail { get; set; } = new List<string>();
        public string Method { get; set; } = "GET";
        /// <summary>The raw query string without "?", URL-decoded.</summary>
        public string RawQuery { get; set; } = "";
        /// <summary>Query parts that are not name=value, in order (the device id of the AppStore calls).</summary>
        public List<string> Args { get; } = new List<string>();
        public string RawBody { get; set; } = "";
        /// <summary>The body parsed as JSON, or null.</summary>
        public JToken Body { get; set; }
        public string Origin { get; set; } = "";

        private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static async Task<Call> ReadAsync(HttpRequest pRequest)
        {
            Call oCall = new Call();
            oCall.Method = pRequest.Method.ToUpperInvariant();
            oCall.Origin = pRequest.Scheme + "://" + pRequest.Host.Value;

            foreach (var h in pRequest.Headers)
                oCall._headers[h.Key] = h.Value.ToString();

            string cQuery = pRequest.QueryString.HasValue ? pRequest.QueryString.Value.Substring(1) : "";
            oCall.RawQuery = Unescape(cQuery);
            oCall.ReadQuery(cQuery);

            using (StreamReader oReader = new StreamReader(pRequest.Body))
            {
                oCall.RawBody = await oReader.ReadToEndAsync();
            }
            oCall.ReadBody(pRequest.ContentType ?? "");
            return oCall;
        }

        private void ReadQuery(string pQuery)
        {
            if (pQuery == "")
                return;
            string cDecoded = Unescape(pQuery).Trim();
            // The data access often passes a serialised object as the whole parameter list.
            if (cDecoded.StartsWith("{") && TryMergeJson(cDecoded))
                return;
            foreach (string cPart in pQuery.Split('&'))
            {
                if (cPart == "")
                    continue;
                int nEq = cPart.IndexOf('=');
                if (nEq < 0)
                {
                    Args.Add(Unescape(cPart));
                    continue;
                }
                string cName = Unescape(cPart.Substring(0, nEq));
                string cValue = Unescape(cPart.Substring(nEq + 1));
                _values[cName] = cValue;
            }
        }

        private void ReadBody(string pContentType)
        {
            string cBody = RawBody.Trim();
            if (cBody == "")
                return;
            if (cBody.StartsWith("{") || cBody.StartsWith("[") || cBody.StartsWith("\""))
            {
                try
                {
                    Body = JToken.Parse(cBody);
                    // A JSON string holding JSON (a double-serialised body) is opened once more.
                    if (Body.Type == JTokenType.String)
                    {
                        string cInner = Body.Value<string>().Trim();
                        if (cInner.StartsWith("{") || cInner.StartsWith("["))
                            Body = JToken.Parse(cInner);
                    }
                    if (Body is JObject oObject)
                        MergeObject(oObject, "");
                    // A JSON array of "name=value" strings (the punch calls' transfer settings).
                    if (Body is JArray oArray)
                    {
                        foreach (JToken oItem in oArray)
                        {
                            string cItem = oItem.Type == JTokenType.String ? (string)oItem : null;
                            int nEq = cItem?.IndexOf('=') ?? -1;
                            if (nEq > 0 && cItem.Length > nEq + 1)
                                _values[cItem.Substring(0, nEq)] = cItem.Substring(nEq + 1);
                        }
                    }
                }
                catch (Exception)
                {
                    Body = null;
                }
                return;
            }
            if (pContentType.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
                ReadQuery(cBody);
        }

        private bool TryMergeJson(string pJson)
        {
            try
            {
                MergeObject(JObject.Parse(pJson), "");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Top-level members by name; members of nested objects also by their own name
        /// when no top-level member has it.</summary>
        private void MergeObject(JObject pObject, string pPath)
        {
            foreach (JProperty p in pObject.Properties())
            {
                if (p.Value is JObject oChild)
                {
                    MergeObject(oChild, p.Name + ".");
                    continue;
                }
                if (p.Value.Type == JTokenType.Array || p.Value.Type == JTokenType.Null)
                    continue;
                string cValue = p.Value.Type == JTokenType.Date
                    ? p.Value.Value<DateTime>().ToString("o")
                    : p.Value.ToString();
                if (pPath == "" || !_values.ContainsKey(p.Name))
                    _values[p.Name] = cValue;
            }
        }

        /// <summary>Percent-decoding that keeps '+' (a JSON or password character here, not a space).</summary>
        private static string Unescape(string pText)
        {
            try
            {
                return Uri.UnescapeDataString(pText ?? "");
            }
            catch (Exception)
            {
                return pText ?? "";
            }
        }

        /// <summary>
        /// The first non-empty value under one of the names, from the query and body, then from
        /// the headers; null when none is there.
        /// </summary>
        public string Get(params string[] pNames)
        {
            foreach (string cName in pNames)
            {
                if (_values.TryGetValue(cName, out string cValue) && !string.IsNullOrEmpty(cValue))
                    return cValue;
            }
            foreach (string cName in pNames)
            {
                if (_headers.TryGetValue(cName, out string cValue) && !string.IsNullOrEmpty(cValue))
                    return cValue;
            }
            return null;
        }

        public int GetInt(int pDefault, params string[] pNames)
        {
            string cValue = Get(pNames);
            return int.TryParse(cValue, out int nValue) ? nValue : pDefault;
        }

        public bool? GetBool(params string[] pNames)
        {
            string cValue = Get(pNames);
            if (bool.TryParse(cValue, out bool lValue))
                return lValue;
            if (cValue == "1") return true;
            if (cValue == "0") return false;
            return null;
        }

        public DateTime? GetDate(params string[] pNames)
        {
            string cValue = Get(pNames);
            if (DateTime.TryParse(cValue, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime dValue))
                return dValue;
            return null;
        }

        public string Header(string pName)
        {
            return _headers.TryGetValue(pName, out string cValue) ? cValue : null;
        }

        /// <summary>The AuthToken header the data access sends on every client web API call.</summary>
        public Guid? AuthToken
        {
            get
            {
                string cToken = Header("AuthToken");
                if (Guid.TryParse(cToken, out Guid uToken) && uToken != Guid.Empty)
                    return uToken;
                return null;
            }
        }

        /// <summary>The bearer token of an Authorization header, or null.</summary>
        public string BearerToken
        {
            get
            {
                string cAuth = Header("Authorization");
                if (cAuth != null && cAuth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                    return cAuth.Substring(7).Trim();
                return null;
            }
        }

        /// <summary>The device id: the bare query part the AppStore calls send, or a named value.</summary>
        public string DeviceID
        {
            get
            {
                string cDevice = Get("DeviceID", "cDeviceID", "pDeviceID", "GCMDeviceID", "deviceId");
                if (!string.IsNullOrEmpty(cDevice))
                    return cDevice;
                return Args.FirstOrDefault(a => !string.IsNullOrWhiteSpace(a));
            }
        }
    }
}
