/*
 * Declares a set of sign-up model types in a nested namespace. Each one subclasses the same-named
 * type under Base.SignUpModel and adds only a parameterless constructor, except
 * SignUpInfoResponse, which also retypes Data.
 */
namespace FenteRio.Data.Models
{
	using FenteRio.Data.Models.Base;

	namespace SignUpModel
    {

		public class SignUpInfoResponse : Base.SignUpModel.SignUpInfoResponse
		{
			/// <summary>
			/// The new modifier hides the base Data instead of overriding it, so the two properties
			/// hold separate values. Code that holds this object as the base type reads and writes
			/// the base Data, and setting this one leaves that unchanged. SignUpModel here resolves
			/// to this namespace, so the type is the derived SignUpQuestionData.
			/// </summary>
			public new SignUpModel.SignUpQuestionData Data { get; set; }
			public SignUpInfoResponse() { }
		}

		public class SignUpInfoPost : Base.SignUpModel.SignUpInfoPost
		{
			public SignUpInfoPost() { }
		}

		public class LoginVerificationInfo : Base.SignUpModel.LoginVerificationInfo
		{
			public LoginVerificationInfo() { }
		}

		public class SignUpField : FenteRio.Data.Models.Base.SignUpModel.SignUpField
		{
			public SignUpField() { }
		}

		public class SignUpQuestionData : FenteRio.Data.Models.Base.SignUpModel.SignUpQuestionData
		{
			public SignUpQuestionData() { }
		}

		public class SignUpVerifyResponse : FenteRio.Data.Models.Base.SignUpModel.SignUpVerifyResponse
		{
			public SignUpVerifyResponse() { }
		}

		public class SignUpVerifyResponsData : FenteRio.Data.Models.Base.SignUpModel.SignUpVerifyResponsData
		{
			public SignUpVerifyResponsData() { }
		}

		public class SignUpRegisterUserPost : FenteRio.Data.Models.Base.SignUpModel.SignUpRegisterUserPost
		{
			public SignUpRegisterUserPost() { }
		}
	}
}
