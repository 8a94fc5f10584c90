/*
 * Shapes the JSON exchanged in a sign-up flow, serialized with Newtonsoft.Json. SignUpInfoResponse
 * and SignUpInfoPost both pair a LoginVerificationInfo with the same SignUpQuestionData. The
 * LoginVerificationInfo holds a required count and a list of question fields. The verify response
 * wraps a user ID, session token and password message, and SignUpRegisterUserPost carries a user
 * ID, password and session token.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace FenteRio.Data.Models.Base
{
    namespace SignUpModel
    {
        public class SignUpInfoResponse
        {
            /// <summary>
            /// Lower-case name; Newtonsoft matches names without regard to case when reading, so a
            /// JSON "Success" also fills it, but it is written out as "success".
            /// </summary>
            public bool success { get; set; }
            public LoginVerificationInfo LoginVerificationInfo { get; set; }
            public SignUpQuestionData Data { get; set; }
        }

        public class SignUpInfoPost
        {
            public LoginVerificationInfo Config { get; set; }
            public SignUpQuestionData Data { get; set; }
        }

        public class LoginVerificationInfo
        {
            /// <summary>
            /// No code here checks RequiredCount against the number of Questions or answered
            /// fields.
            /// </summary>
            public int RequiredCount { get; set; }
            public List<SignUpField> Questions { get; set; }
        }

        public class SignUpField
        {
            public int ID { get; set; }
            public int Type { get; set; }
            public string Text { get; set; }
            public string Answer { get; set; }
        }

        public class SignUpQuestionData
        {
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string EmployeeID { get; set; }
            /// <summary>
            /// Only HireDate goes through DateOnlyConverter; BirthDate below uses Newtonsoft's
            /// default DateTime handling.
            /// </summary>
            [JsonConverter(typeof(DateOnlyConverter))]
            public DateTime? HireDate { get; set; }

            public DateTime? BirthDate { get; set; }
            public string SSN { get; set; }
            public string HomePhone { get; set; }
            public string WorkEmail { get; set; }
        }

        public class SignUpVerifyResponse
        {
            public bool Success { get; set; }
            public string Message { get; set; }
            public SignUpVerifyResponsData Data { get; set; }
        }

        public class SignUpVerifyResponsData
        {
            public string UserID { get; set; }
            public string SessionToken { get; set; }
            public string PasswordComplexityMessage { get; set; }
        }

        public class SignUpRegisterUserPost
        {
            public string UserID { get; set; }
            public string Password { get; set; }
            public bool SetupOwnId { get; set; }
            public string SessionToken { get; set; }
        }
    }
}
