// Members of the model (006) types that the data access reads and writes and the model does not
// declare. They are kept beside each object (not serialized) until the model has them.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenteRio.Data.Models.WebApiModel;
using ClockAuthentication = FenteRio.Data.Models.Base.AuthenticationModel.ClockAuthentication;
using ClockProfile = FenteRio.Data.Models.Base.ProfileModel.ClockProfile;
using DependentPost = FenteRio.Data.Models.Base.DependentModel.DependentPost;
using Employee = FenteRio.Data.Models.Base.EmployeeModel.Employee;
using EmployeeImage = FenteRio.Data.Models.Base.EmployeeModel.EmployeeImage;
using FMLARequestFields = FenteRio.Data.Models.Base.FMLAModel.FMLARequestFields;
using GroupValue = FenteRio.Data.Models.Base.GroupModel.GroupValue;
using Message = FenteRio.Data.Models.Base.MessageModel.Message;
using MobileAuthentication = FenteRio.Data.Models.Base.AuthenticationModel.MobileAuthentication;
using MobileProfile = FenteRio.Data.Models.Base.ProfileModel.MobileProfile;
using PersonalInformationPost = FenteRio.Data.Models.Base.PersonalInformationModel.PersonalInformationPost;
using PostResponseObject = FenteRio.Data.Models.Base.WebApiModel.PostResponseObject;

namespace FenteRio.DataAccess
{
    /// <summary>
    /// A configuration setting of the signed-in profile (type, attribute and value).
    /// </summary>
    public class Configuration
    {
        public string cType { get; set; }
        public int nAttribute { get; set; }
        public int nConfiguration { get; set; }
        public string cValue { get; set; }
        public string cDescription { get; set; }

        /// <summary>
        /// Values kept for the run under a key.
        /// </summary>
        public static class Preferences
        {
            private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

            public static T Get<T>(string pKey, T pDefault)
            {
                object oValue;
                return _values.TryGetValue(pKey, out oValue) && oValue is T ? (T)oValue : pDefault;
            }

            public static void Set<T>(string pKey, T pValue)
            {
                _values[pKey] = pValue;
            }
        }
    }

    /// <summary>
    /// The customer and database a profile belongs to.
    /// </summary>
    public class ProfileProvisioning
    {
        public string cCustomer { get; set; }
        public string cDatabase { get; set; }
    }

    /// <summary>
    /// Whether a message was deleted.
    /// </summary>
    public enum DeleteItemFlag
    {
        No = 0,
        Yes = 1
    }

    /// <summary>
    /// The sign-in token of the HR services.
    /// </summary>
    public class AccessTokenInfo
    {
        public string access_token { get; set; }
    }

    /// <summary>
    /// The employee of a sign-in.
    /// </summary>
    public class SignInEmployee
    {
        public int nEmployeeSeq { get; set; }
    }

    /// <summary>
    /// An FMLA request being filled in.
    /// </summary>
    public class FMLARequestDetails
    {
        public string sStartDate { get; set; }
        public string sReturnDate { get; set; }
        public bool lReturnDateIsUnlikely { get; set; }
        public int iReasonID { get; set; }
        public bool lIllnessOrInjury { get; set; }
        public int iMaritalStatus { get; set; }
        public int iGender { get; set; }
        public string sBirthDate { get; set; }
    }

    internal static class ModelValues
    {
        private static readonly ConditionalWeakTable<object, Dictionary<string, object>> _values = new ConditionalWeakTable<object, Dictionary<string, object>>();

        public static T Get<T>(object pOwner, string pName)
        {
            object oValue;
            return _values.GetOrCreateValue(pOwner).TryGetValue(pName, out oValue) && oValue is T ? (T)oValue : default(T);
        }

        public static void Set<T>(object pOwner, string pName, T pValue)
        {
            _values.GetOrCreateValue(pOwner)[pName] = pValue;
        }
    }

    public static class ModelExtensions
    {
        extension(MobileProfile p)
        {
            public List<Configuration> Configuration { get { return ModelValues.Get<List<Configuration>>(p, "Configuration") ?? new List<Configuration>(); } set { ModelValues.Set(p, "Configuration", value); } }
            public ProfileProvisioning Provisioning { get { return ModelValues.Get<ProfileProvisioning>(p, "Provisioning") ?? new ProfileProvisioning(); } set { ModelValues.Set(p, "Provisioning", value); } }
        }

        extension(MobileAuthentication p)
        {
            public AccessTokenInfo JWTToken { get { return ModelValues.Get<AccessTokenInfo>(p, "JWTToken") ?? new AccessTokenInfo { access_token = p.JwtToken }; } set { ModelValues.Set(p, "JWTToken", value); } }
            public SignInEmployee Employee { get { return ModelValues.Get<SignInEmployee>(p, "Employee") ?? new SignInEmployee(); } set { ModelValues.Set(p, "Employee", value); } }
            public string ClearPassword { get { return ModelValues.Get<string>(p, "ClearPassword"); } set { ModelValues.Set(p, "ClearPassword", value); } }
            public string CryptForOfflineMode { get { return ModelValues.Get<string>(p, "CryptForOfflineMode"); } set { ModelValues.Set(p, "CryptForOfflineMode", value); } }
        }

        extension(ClockAuthentication p)
        {
            public MobileProfile Profile { get { return ModelValues.Get<MobileProfile>(p, "Profile"); } set { ModelValues.Set(p, "Profile", value); } }
        }

        extension(FMLARequestFields p)
        {
            public FMLARequestDetails fmlaRequest { get { return ModelValues.Get<FMLARequestDetails>(p, "fmlaRequest") ?? new FMLARequestDetails(); } set { ModelValues.Set(p, "fmlaRequest", value); } }
            public int iEmpSeq { get { return ModelValues.Get<int>(p, "iEmpSeq"); } set { ModelValues.Set(p, "iEmpSeq", value); } }
        }

        extension(Employee p)
        {
            public string EmployeeImage { get { return ModelValues.Get<string>(p, "EmployeeImage"); } set { ModelValues.Set(p, "EmployeeImage", value); } }
            public int EmpSeq { get { return p.iSeq; } }
        }

        extension(EmployeeImage p)
        {
            public string EmpImage { get { return p.ImageData != null ? Convert.ToBase64String(p.ImageData) : null; } }
            public string ImageId { get { return p.iEmployeeSeq.ToString(); } }
        }

        extension(PostResponseObject p)
        {
            public byte[] binImage { get { return ModelValues.Get<byte[]>(p, "binImage"); } set { ModelValues.Set(p, "binImage", value); } }
            public string sPhotoName { get { return ModelValues.Get<string>(p, "sPhotoName"); } set { ModelValues.Set(p, "sPhotoName", value); } }
            public bool lPhotoSuccess { get { return ModelValues.Get<bool>(p, "lPhotoSuccess"); } set { ModelValues.Set(p, "lPhotoSuccess", value); } }
            public int iPhotoWidth { get { return ModelValues.Get<int>(p, "iPhotoWidth"); } set { ModelValues.Set(p, "iPhotoWidth", value); } }
            public int iPhotoHeight { get { return ModelValues.Get<int>(p, "iPhotoHeight"); } set { ModelValues.Set(p, "iPhotoHeight", value); } }
            public int iPhotoOrientation { get { return ModelValues.Get<int>(p, "iPhotoOrientation"); } set { ModelValues.Set(p, "iPhotoOrientation", value); } }
        }

        extension(Message p)
        {
            public string cSubject { get { return ModelValues.Get<string>(p, "cSubject"); } set { ModelValues.Set(p, "cSubject", value); } }
            public DeleteItemFlag DeleteFlag { get { return ModelValues.Get<DeleteItemFlag>(p, "DeleteFlag"); } set { ModelValues.Set(p, "DeleteFlag", value); } }
        }

        extension(GroupValue p)
        {
            public bool isActive { get { return ModelValues.Get<bool?>(p, "isActive") ?? true; } set { ModelValues.Set<bool?>(p, "isActive", value); } }
        }

        extension(ClockProfile p)
        {
            public TimeClockType iTimeClockType { get { return ModelValues.Get<TimeClockType>(p, "iTimeClockType"); } set { ModelValues.Set(p, "iTimeClockType", value); } }
            public PunchInstructions punchInstructions { get { return ModelValues.Get<PunchInstructions>(p, "punchInstructions"); } set { ModelValues.Set(p, "punchInstructions", value); } }
        }

        extension(PersonalInformationPost p)
        {
            public int? SystemEntityId { get { return ModelValues.Get<int?>(p, "SystemEntityId"); } set { ModelValues.Set(p, "SystemEntityId", value); } }
            public int? EmployeeSeq { get { return ModelValues.Get<int?>(p, "EmployeeSeq"); } set { ModelValues.Set(p, "EmployeeSeq", value); } }
            public object GenderType { get { return ModelValues.Get<object>(p, "GenderType"); } set { ModelValues.Set(p, "GenderType", value); } }
            public object MaritalStatusType { get { return ModelValues.Get<object>(p, "MaritalStatusType"); } set { ModelValues.Set(p, "MaritalStatusType", value); } }
            public string DateOfBirth { get { return ModelValues.Get<string>(p, "DateOfBirth"); } set { ModelValues.Set(p, "DateOfBirth", value); } }
            public object SocialSecurityNumber { get { return ModelValues.Get<object>(p, "SocialSecurityNumber"); } set { ModelValues.Set(p, "SocialSecurityNumber", value); } }
            public object EthnicOriginType { get { return ModelValues.Get<object>(p, "EthnicOriginType"); } set { ModelValues.Set(p, "EthnicOriginType", value); } }
            public object EmailAddress { get { return ModelValues.Get<object>(p, "EmailAddress"); } set { ModelValues.Set(p, "EmailAddress", value); } }
            public object AlternateEmailAddress { get { return ModelValues.Get<object>(p, "AlternateEmailAddress"); } set { ModelValues.Set(p, "AlternateEmailAddress", value); } }
            public object CellularPhoneNumber { get { return ModelValues.Get<object>(p, "CellularPhoneNumber"); } set { ModelValues.Set(p, "CellularPhoneNumber", value); } }
            public object HomePhoneNumber { get { return ModelValues.Get<object>(p, "HomePhoneNumber"); } set { ModelValues.Set(p, "HomePhoneNumber", value); } }
            public object BusinessPhoneNumber { get { return ModelValues.Get<object>(p, "BusinessPhoneNumber"); } set { ModelValues.Set(p, "BusinessPhoneNumber", value); } }
            public object BusinessPhoneNumberExt { get { return ModelValues.Get<object>(p, "BusinessPhoneNumberExt"); } set { ModelValues.Set(p, "BusinessPhoneNumberExt", value); } }
            public object WebsiteUrl { get { return ModelValues.Get<object>(p, "WebsiteUrl"); } set { ModelValues.Set(p, "WebsiteUrl", value); } }
            public object Address1 { get { return ModelValues.Get<object>(p, "Address1"); } set { ModelValues.Set(p, "Address1", value); } }
            public object Address2 { get { return ModelValues.Get<object>(p, "Address2"); } set { ModelValues.Set(p, "Address2", value); } }
            public object Address3 { get { return ModelValues.Get<object>(p, "Address3"); } set { ModelValues.Set(p, "Address3", value); } }
            public object Address4 { get { return ModelValues.Get<object>(p, "Address4"); } set { ModelValues.Set(p, "Address4", value); } }
            public object City { get { return ModelValues.Get<object>(p, "City"); } set { ModelValues.Set(p, "City", value); } }
            public object State { get { return ModelValues.Get<object>(p, "State"); } set { ModelValues.Set(p, "State", value); } }
            public object PostCode { get { return ModelValues.Get<object>(p, "PostCode"); } set { ModelValues.Set(p, "PostCode", value); } }
            public object CountryCode { get { return ModelValues.Get<object>(p, "CountryCode"); } set { ModelValues.Set(p, "CountryCode", value); } }
        }

        extension(DependentPost p)
        {
            public object IDToken { get { return ModelValues.Get<object>(p, "IDToken"); } set { ModelValues.Set(p, "IDToken", value); } }
            public object JobRelationshipType { get { return ModelValues.Get<object>(p, "JobRelationshipType"); } set { ModelValues.Set(p, "JobRelationshipType", value); } }
            public object GenderType { get { return ModelValues.Get<object>(p, "GenderType"); } set { ModelValues.Set(p, "GenderType", value); } }
            public string DateOfBirth { get { return ModelValues.Get<string>(p, "DateOfBirth"); } set { ModelValues.Set(p, "DateOfBirth", value); } }
            public object SocialSecurityNumber { get { return ModelValues.Get<object>(p, "SocialSecurityNumber"); } set { ModelValues.Set(p, "SocialSecurityNumber", value); } }
            public object PrimaryBeneficiaryPercentage { get { return ModelValues.Get<object>(p, "PrimaryBeneficiaryPercentage"); } set { ModelValues.Set(p, "PrimaryBeneficiaryPercentage", value); } }
            public object ContingentBeneficiaryPercentage { get { return ModelValues.Get<object>(p, "ContingentBeneficiaryPercentage"); } set { ModelValues.Set(p, "ContingentBeneficiaryPercentage", value); } }
            public object DisabledFlag { get { return ModelValues.Get<object>(p, "DisabledFlag"); } set { ModelValues.Set(p, "DisabledFlag", value); } }
            public object FirstName { get { return ModelValues.Get<object>(p, "FirstName"); } set { ModelValues.Set(p, "FirstName", value); } }
            public object MiddleName { get { return ModelValues.Get<object>(p, "MiddleName"); } set { ModelValues.Set(p, "MiddleName", value); } }
            public object LastName { get { return ModelValues.Get<object>(p, "LastName"); } set { ModelValues.Set(p, "LastName", value); } }
            public object Suffix { get { return ModelValues.Get<object>(p, "Suffix"); } set { ModelValues.Set(p, "Suffix", value); } }
        }

        /// <summary>
        /// A successful response carrying the object.
        /// </summary>
        public static DataResponse<T> CreateDataResponse<T>(this T pData)
        {
            return new DataResponse<T>(pData);
        }
    }
}
