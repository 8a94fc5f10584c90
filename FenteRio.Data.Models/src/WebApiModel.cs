using System;
using System.Net;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.Base;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenteRio.Data.Models
{
	namespace WebApiModel
	{

		/// <summary>
		/// Wrapper for a response that carries a single object; the status fields come from the
		/// base WebApiObject.
		/// </summary>
		public class DataResponse<T> : Base.WebApiModel.WebApiObject
		{
			public T Data {get;set;}

			public DataResponse() { }

			/// <summary>
			/// Wraps data the call has already got, so the response counts as a success.
			/// </summary>
			public DataResponse(T pData)
			{
				Data = pData;
				_errorCode = ErrorCodes.SUCCESS;
			}

			/// <summary>
			/// A response without data that carries the given error description.
			/// </summary>
			public DataResponse(string pErrorDescription)
			{
				_errorDescription = pErrorDescription;
			}

			/// <summary>The data, as the sign-in style of the data access names it.</summary>
			[JsonIgnore]
			public T _result { get { return Data; } set { Data = value; } }
			/// <summary>The raw "data" of an envelope the data access reads further.</summary>
			public object data { get; set; }
			/// <summary>Number of the exchange with the web service this response belongs to.</summary>
			public int IdentityTransactionId { get; set; }
			/// <summary>The exchange record the web service sent with the response.</summary>
			public object IdentityTransaction { get; set; }

			// The other response styles the data access reads and fills.
			public ErrorCodes ErrorCode { get { return _errorCode; } set { _errorCode = value; } }
			public string ErrorDescription { get { return _errorDescription; } set { _errorDescription = value; } }
			public string ErrorMessage { get; set; }
			public string _errorMessage { get; set; }
			public string WarningMessage { get; set; }
			public string Message { get; set; }
			public string DisplayMessage { get; set; }
			public string MethodName { get; set; }
			public WebApiResponseStatus Status { get; set; }
			public T ReturnData { get; set; }
			public string WebApiReturnData { get; set; }
			public T Results { get; set; }
			public T Value { get; set; }
			public T result { get; set; }
			public bool success { get; set; }
			public bool Success { get; set; }
			public Exception Exception { get; set; }

			// HCM style: the envelope's object is the response's Data, and an OK status is a
			// success (the callers read _errorCode and Data).
			public string status { get; set; }
			private HttpStatusCode _statusCode;
			public HttpStatusCode statusCode { get { return _statusCode; } set { _statusCode = value; if (value == HttpStatusCode.OK) _errorCode = ErrorCodes.SUCCESS; } }
			public string error { get; set; }
			public object links { get; set; }
			public object meta { get; set; }
			[JsonIgnore]
			public T genericObj { get { return Data; } set { Data = value; } }

			// Member service style
			public bool bResult { get; set; }
			public T oData { get; set; }
			public int nCode { get; set; }
			public string sMessage { get; set; }
		}

		/// <summary>
		/// List form of DataResponse; an ObservableCollection lets a bound list view react when
		/// items are added or removed.
		/// </summary>
		/// <summary>
		/// Status values of a response, as the local punch lists name them.
		/// </summary>
		public static class DataResponse
		{
			public const WebApiResponseStatus Failure = WebApiResponseStatus.Failed;
			public const WebApiResponseStatus Success = WebApiResponseStatus.Success;
		}

		public class DataResponseList<T> : Base.WebApiModel.WebApiObject
		{
			public ObservableCollection<T> DataList { get; set; }

			public DataResponseList() { }

			/// <summary>
			/// Wraps a list the call has already got, so the response counts as a success.
			/// </summary>
			public DataResponseList(IEnumerable<T> pDataList)
			{
				DataList = new ObservableCollection<T>(pDataList);
				_errorCode = ErrorCodes.SUCCESS;
			}

			/// <summary>
			/// A response without data that carries the given error description.
			/// </summary>
			public DataResponseList(string pErrorDescription)
			{
				_errorDescription = pErrorDescription;
			}

			/// <summary>True when the call succeeded.</summary>
			public bool Success { get; set; }
			/// <summary>The rows, as the response style with a Value names them.</summary>
			[JsonIgnore]
			public System.Collections.IEnumerable Value { get { return DataList; } set { DataList = value as ObservableCollection<T> ?? new ObservableCollection<T>(System.Linq.Enumerable.Cast<T>(value)); } }
			/// <summary>The rows, as the core service style of the data access names them.</summary>
			public List<T> ResultSet { get; set; } = new List<T>();
			/// <summary>Number of the exchange with the web service this response belongs to.</summary>
			public int IdentityTransactionId { get; set; }
			/// <summary>The exchange record the web service sent with the response.</summary>
			public object IdentityTransaction { get; set; }

			// The other response styles the data access reads and fills.
			[JsonIgnore]
			public ObservableCollection<T> Data { get { return DataList; } set { DataList = value; } }
			[JsonIgnore]
			public int Count { get { return DataList == null ? 0 : DataList.Count; } }
			public ErrorCodes ErrorCode { get { return _errorCode; } set { _errorCode = value; } }
			public string Message { get; set; }
			public string DisplayMessage { get; set; }
			public string MethodName { get; set; }
			public string ServerComment { get; set; }
			public WebApiResponseStatus Status { get; set; }
			public List<T> ReturnData { get; set; }
			public List<T> Results { get; set; }
			public ObservableCollection<T> uList { get; set; }
			public bool IsAuthorized { get; set; }
			public int Code { get; set; }

			// HCM style, as DataResponse: an OK status is a success and the envelope's rows are
			// the response's DataList (the callers read _errorCode and DataList).
			public string status { get; set; }
			private HttpStatusCode _statusCode;
			public HttpStatusCode statusCode { get { return _statusCode; } set { _statusCode = value; if (value == HttpStatusCode.OK) _errorCode = ErrorCodes.SUCCESS; } }
			public string error { get; set; }
			public object links { get; set; }
			public object meta { get; set; }
			[JsonIgnore]
			public List<T> genericObj { get { return DataList == null ? null : new List<T>(DataList); } set { DataList = value == null ? null : new ObservableCollection<T>(value); } }

			// Member service style
			public bool bResult { get; set; }
			public List<T> oData { get; set; }
			public int nCode { get; set; }
			public string sMessage { get; set; }
		}

		public class PagedResponse<T> : FenteRio.Data.Models.Base.WebApiModel.PagedResponse<T> { }

		public class PostResponseObject : FenteRio.Data.Models.Base.WebApiModel.PostResponseObject { }

		public class UploadedPunchReturned : FenteRio.Data.Models.Base.WebApiModel.UploadedPunchReturned { }

		public class UploadedEmployeeReturned : FenteRio.Data.Models.Base.WebApiModel.UploadedEmployeeReturned { }

		public class RegistrationValidateResponse : Base.WebApiModel.WebApiObject
		{
			public RegistrationModel.UserInfo UserInfo { get; set; }
			public RegistrationModel.PrevUserInfo PrevUserInfo { get; set; }

			// Members the data access and the app read and set.
			public bool bUserValid { get; set; }
			public object oConnData { get; set; }
			public bool hasTimeCard { get; set; }
			public string errorMessage { get; set; }
			public ValidationStatus validationStatus { get; set; }
		}

		public class RegistrationConfirmResponse : Base.WebApiModel.WebApiObject
		{
			public string DeviceID { get; set; }
			public string ClientCID { get; set; }
			public Enumerations.DeviceType AppType { get; set; }

			// Members the data access and the app read and set.
			public string errorMessage { get; set; }
			public ConfirmationStatus confirmationStatus { get; set; }
		}

		public class RecordCount : FenteRio.Data.Models.Base.WebApiModel.RecordCount { }

		/// <summary>
		/// These response types carry their own success flag and message instead of deriving from
		/// WebApiObject, so callers must check success on them directly.
		/// </summary>
		public class HCMDataResponse
		{
			public bool success { get; set; }
			public string message { get; set; }
		}
		
		public class EmployeeContactInfoResponse
		{
			public bool success { get; set; }
			public List<FenteRio.Data.Models.EmployeeModel.EmployeeContactInfoFromHCM> employeeContactInfo { get; set; }
			public string message { get; set; }	

			// Members the data access and the app read and set.
			public ErrorCodes ErrorCode { get; set; }
			public Interfaces InterfaceID { get; set; }
		}

		public class IsSSOClientResponse
		{
			public bool success { get; set; }
			public bool isSsoClient { get; set; }
			public string message { get; set; }
		}

		public class JWTTokenResponse
		{
			/// <summary>
			/// Treat jwtToken as usable only when success is true; otherwise message carries the
			/// reason.
			/// </summary>
			public bool success { get; set; }
			public string jwtToken { get; set; }
			public string message { get; set; }
		}

		public class UploadedEmployeeTemperatureReturned : FenteRio.Data.Models.Base.WebApiModel.UploadedEmployeeTemperatureReturned { }
	}
}
