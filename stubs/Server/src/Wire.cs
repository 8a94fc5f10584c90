// Part of the stand-in for the vendor's web services: the answer shapes the data access reads
// (the DataResponse<T> / DataResponseList<T> wrappers of WebApiModel, and the bare
// RegistrationValidateResponse / RegistrationConfirmResponse) and the AES-GCM form of the
// encrypted client farm answer.
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenteRio.Server
{
    public static class Wire
    {
        public static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Include,
            DateFormatString = "yyyy-MM-ddTHH:mm:ss"
        });

        public static JToken ToJson(object pValue)
        {
            if (pValue == null)
                return JValue.CreateNull();
            if (pValue is JToken oToken)
                return oToken;
            return JToken.FromObject(pValue, Serializer);
        }

        /// <summary>
        /// The WebApiObject status members (_interfaceID, _errorCode, _errorDescription; enums as
        /// integers), plus the success/result spelling some callers read.
        /// </summary>
        public static JObject Status(Outcome pOutcome, Interfaces pInterface)
        {
            return new JObject
            {
                ["_interfaceID"] = (int)pInterface,
                ["_errorCode"] = (int)pOutcome.Code,
                ["_errorDescription"] = pOutcome.Description ?? "",
                ["_errorMessage"] = pOutcome.Description ?? "",
                ["success"] = pOutcome.Ok,
                ["message"] = pOutcome.Description ?? ""
            };
        }

        /// <summary>DataResponse&lt;T&gt;: the status members and Data (also as result).</summary>
        public static JObject Data(object pData, Interfaces pInterface)
        {
            return Data(pData, Outcome.Success(), pInterface);
        }

        public static JObject Data(object pData, Outcome pOutcome, Interfaces pInterface)
        {
            JObject oResult = Status(pOutcome, pInterface);
            // A failure sends no Data: the reader keeps its type's default (null, or 0 for the
            // DataResponse<int> answers, which cannot read a null).
            if (!pOutcome.Ok)
                return oResult;
            JToken oData = ToJson(pData);
            oResult["Data"] = oData;
            oResult["result"] = oData.DeepClone();
            return oResult;
        }

        /// <summary>
        /// DataResponse&lt;T&gt; whose Data is sent on failure too: for the response objects that
        /// carry their own failure fields (success/message, validationStatus ...).
        /// </summary>
        public static JObject DataAlways(object pData, Outcome pOutcome, Interfaces pInterface)
        {
            JObject oResult = Status(pOutcome, pInterface);
            oResult["Data"] = ToJson(pData);
            oResult["result"] = oResult["Data"].DeepClone();
            return oResult;
        }

        public static JObject Fail(Outcome pOutcome, Interfaces pInterface)
        {
            return Data(null, pOutcome, pInterface);
        }

        /// <summary>DataResponseList&lt;T&gt;: the status members and DataList.</summary>
        public static JObject List(IEnumerable pItems, Interfaces pInterface)
        {
            return List(pItems, Outcome.Success(), pInterface);
        }

        public static JObject List(IEnumerable pItems, Outcome pOutcome, Interfaces pInterface)
        {
            JObject oResult = Status(pOutcome, pInterface);
            oResult["DataList"] = pOutcome.Ok ? ToJson(pItems ?? new object[0]) : new JArray();
            return oResult;
        }

        public static JObject FailList(Outcome pOutcome, Interfaces pInterface)
        {
            return List(null, pOutcome, pInterface);
        }

        /// <summary>
        /// A bare response object (RegistrationValidateResponse, RegistrationConfirmResponse ...):
        /// the status members next to the object's own members.
        /// </summary>
        public static JObject Bare(object pObject, Outcome pOutcome, Interfaces pInterface)
        {
            JObject oResult = pObject == null ? new JObject() : (JObject)ToJson(pObject);
            foreach (var p in Status(pOutcome, pInterface).Properties())
            {
                if (oResult[p.Name] == null)
                    oResult[p.Name] = p.Value;
            }
            return oResult;
        }

        /// <summary>
        /// AES-256-GCM as the app decrypts it (AesGcmEncryption): the key is the SHA-256 of the
        /// UTF-8 key text (the passKey GUID the app sent), and the result is Base64 of nonce (12
        /// bytes), cipher text and tag (16 bytes).
        /// </summary>
        public static string Encrypt(string pKey, string pPlainText)
        {
            byte[] aKey = SHA256.HashData(Encoding.UTF8.GetBytes(pKey ?? ""));
            byte[] aNonce = RandomNumberGenerator.GetBytes(12);
            byte[] aPlain = Encoding.UTF8.GetBytes(pPlainText ?? "");
            byte[] aCipher = new byte[aPlain.Length];
            byte[] aTag = new byte[16];
            using (AesGcm oAes = new AesGcm(aKey, 16))
            {
                oAes.Encrypt(aNonce, aPlain, aCipher, aTag);
            }
            byte[] aResult = new byte[12 + aCipher.Length + 16];
            Buffer.BlockCopy(aNonce, 0, aResult, 0, 12);
            Buffer.BlockCopy(aCipher, 0, aResult, 12, aCipher.Length);
            Buffer.BlockCopy(aTag, 0, aResult, 12 + aCipher.Length, 16);
            return Convert.ToBase64String(aResult);
        }
    }
}
