namespace FenteRio.Data.Models.Base
{
    namespace JWTModel
    {
        /// <summary>
        /// Claims decoded from a login token. iat and exp are Unix seconds held as int, which
        /// overflows after 2038-01-19.
        /// </summary>
        public class JWTToken
        {
            // see https://tools.ietf.org/html/rfc7519#section-4.1

            /// <summary>
            /// This claim is also known as “Issuer”. The issuer always uses its own DNS name, in all lower case (for example, sts.contoso.com).
            /// In a federated protocol such as SAML, this is the unique ID of the IdP in the Federation Service configuration (for example, https://sts.fabrikam.com/adfs/services/trust).
            /// </summary>
            public string iss { get; set; }

            /// <summary>
            /// Unix timestamp that describes when the token was issued.
            /// </summary>
            public int iat { get; set; }

            /// <summary>
            /// Unix timestamp that describes when the token will expire.
            /// 
            /// This claim ensures that the SAML token can't be captured and replayed later (a replay attack), and normally has a duration of 8 hours.
            /// </summary>
            public int exp { get; set; }

            /// <summary>
            /// This claim is also known as “Audience”.
            /// 
            /// This claim ensures that an authenticated user can't use the token to impersonate themselves with a different service provider.
            /// </summary>
            public string aud { get; set; }

            /// <summary>
            /// This claim is also known as “SubjectId”. The subject always uses the unique ID of the user (Employee UID, not EmployeeID).
            /// </summary>
            public string sub { get; set; }

            /// <summary>
            /// Tenant ID
            /// </summary>
            public string tid { get; set; }

            /// <summary>
            /// Client ID
            /// </summary>
            public int cid { get; set; }

            /// <summary>
            /// Environment
            /// </summary>
            public string enb { get; set; }//Environment

            /// <summary>
            /// Product ID
            /// </summary>
            public string pid { get; set; }//ProductID

            // Members the data access and the app read and set.
            public string UserID { get; set; }
        }
    }
}
