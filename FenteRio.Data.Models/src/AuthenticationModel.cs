/*
 * Authentication models for the mobile, clock and HR cases, each deriving from the matching
 * Base.AuthenticationModel type. MobileAuthentication can wrap itself in a
 * WebApiModel.DataResponse, and HRAuthentication adds a JWT token object.
 */
using FenteRio.Data.Enumerations;

namespace FenteRio.Data.Models
{
    namespace AuthenticationModel
    {
        public class MobileAuthentication : Base.AuthenticationModel.MobileAuthentication
		{
			public MobileAuthentication() : base()
			{
			}

            /// <summary>
            /// A successful response carrying this authentication.
            /// </summary>
            public WebApiModel.DataResponse<MobileAuthentication> CreateDataResponse()
            {
                return new WebApiModel.DataResponse<MobileAuthentication>(this);
            }
        }

        public class ClockAuthentication : Base.AuthenticationModel.ClockAuthentication
		{
			public ClockAuthentication() : base()
			{
			}
        }

        public class HRAuthentication : Base.AuthenticationModel.HRAuthentication
        {
            /// <summary>
            /// Starts null and stays null until a caller assigns a token, so readers must check for
            /// null.
            /// </summary>
            public JWTModel.JWTToken JWTTokenObj { get; set; } = null;

            public HRAuthentication() : base()
            {
            }
        }
    }
}
