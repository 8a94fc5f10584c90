using FenteRio.Data.Models.Base;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FenteRio.Utils;

namespace FenteRio.Data.Models
{
	public class WebApiModel
	{
		public WebApiModel() { }

		/// <summary>
		/// Wrapper for a response that carries a single object; the status fields come from the
		/// base WebApiObject.
		/// </summary>
		public class DataResponse<T> : Base.WebApiModel.WebApiObject
		{
			public T Data {get;set;}
		}

		/// <summary>
		/// List form of DataResponse; an ObservableCollection lets a bound list view react when
		/// items are added or removed.
		/// </summary>
		public class DataResponseList<T> : Base.WebApiModel.WebApiObject
		{
			public ObservableCollection<T> DataList { get; set; }
		}

		public class PagedResponse<T> : FenteRio.Data.Models.Base.WebApiModel.PagedResponse<T> { }

		public class PostResponseObject : FenteRio.Data.Models.Base.WebApiModel.PostResponseObject { }

		public class UploadedPunchReturned : FenteRio.Data.Models.Base.WebApiModel.UploadedPunchReturned { }

		public class UploadedEmployeeReturned : FenteRio.Data.Models.Base.WebApiModel.UploadedEmployeeReturned { }

		public class RegistrationValidateResponse : Base.WebApiModel.WebApiObject
		{
			public RegistrationModel.UserInfo UserInfo { get; set; }
			public RegistrationModel.PrevUserInfo PrevUserInfo { get; set; }
		}

		public class RegistrationConfirmResponse : Base.WebApiModel.WebApiObject
		{
			public string DeviceID { get; set; }
			public string ClientCID { get; set; }
			public Enumerations.DeviceType AppType { get; set; }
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
