/*
 * Holds single sign-on data: SAML wraps one response string, and SSOInfo carries a login, a
 * verification token with its expiry, and two free strings. Only the expiry has setter logic.
 */
using System;

namespace FenteRio.Data.Models.Base
{
    namespace SSOModel
    {
        public class SAML
        {
            public string Response { get; set; }
        }

        public class SSOInfo
        {
            public string Login { get; set; }

            public string VerificationToken { get; set; }

            private DateTime? _VerificationTokenExpiry;
            public DateTime? VerificationTokenExpiry { 
                get => _VerificationTokenExpiry; 
                set
                {
                    if (value.HasValue)
                    {
                        // SpecifyKind keeps the ticks and changes only Kind, so 14:00 local is
                        // stored as 14:00 Utc without any shift; a null value takes the else
                        // branch unchanged.
                        _VerificationTokenExpiry = System.DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    }
                    else
                    {
                        _VerificationTokenExpiry = value;
                    }
                }    
            }

            // Members the data access and the app read and set.
            public string CorrelationId { get; set; }
            public string data { get; set; }
        }
    }
}
