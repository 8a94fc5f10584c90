/*
 * Request and response shapes for viewing and editing personal details. A response pairs a config,
 * made of an edit switch and a list of name and text entries, with one PersonalInformationData. A
 * post carries the data before and after editing, an optional list of custom-field text changes,
 * and a flat set of loosely typed members that nothing here links to the two data objects.
 * BirthDate is the only member given a custom Newtonsoft.Json converter.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace FenteRio.Data.Models.Base
{
    namespace PersonalInformationModel
    {
        #region Personal Information
        public class PersonalInformationResponse
        {
            public PersonalInformationConfig Config { get; set; }
            public PersonalInformationData Data { get; set; }
        }

        /// <summary>
        /// OriginalData and NewData are separate objects; nothing here computes the difference
        /// between them or checks that they describe the same employee.
        /// </summary>
        public class PersonalInformationPost
        {
            public PersonalInformationData OriginalData { get; set; }
            public PersonalInformationData NewData { get; set; }

            //This should only be used with CompanyId 10, but it will be null and ignored on all other clients.
            public List<CustomFieldTextChanged> CustomFieldTextChangedList { get; set; }

            // Members the data access and the app read and set.
            public int? SystemEntityId { get; set; }
            /// <summary>
            /// Nullable, so an absent sequence stays null rather than reading as zero.
            /// </summary>
            public int? EmployeeSeq { get; set; }
            /// <summary>
            /// Typed object, like most members below, so Newtonsoft.Json fills each with whatever
            /// token arrives, such as a string, a long or a JObject, and readers must check the
            /// runtime type before casting; DateOfBirth alone is a string.
            /// </summary>
            public object GenderType { get; set; }
            public object MaritalStatusType { get; set; }
            public string DateOfBirth { get; set; }
            public object SocialSecurityNumber { get; set; }
            public object EthnicOriginType { get; set; }
            public object EmailAddress { get; set; }
            public object AlternateEmailAddress { get; set; }
            public object CellularPhoneNumber { get; set; }
            public object HomePhoneNumber { get; set; }
            public object BusinessPhoneNumber { get; set; }
            public object BusinessPhoneNumberExt { get; set; }
            public object WebsiteUrl { get; set; }
            public object Address1 { get; set; }
            public object Address2 { get; set; }
            public object Address3 { get; set; }
            public object Address4 { get; set; }
            public object City { get; set; }
            public object State { get; set; }
            public object PostCode { get; set; }
            public object CountryCode { get; set; }
        }

        public class PersonalInformationConfig
        {
            public bool AllowEdit { get; set; }
            /// <summary>
            /// Null until set; each entry pairs a Name with its Text, and nothing here prevents
            /// duplicate names.
            /// </summary>
            public List<PersonalInformationField> FieldList { get; set; }
        }

        public class PersonalInformationField
        {
            public string Name { get; set; }
            public string Text { get; set; }
        }

        public class PersonalInformationData
        {
            /// <summary>
            /// EmpUID is an int while EmployeeId is a string; the two are separate members and
            /// nothing keeps them in step.
            /// </summary>
            public int EmpUID { get; set; }
            public string EmployeeId { get; set; }
            public string FirstName { get; set; }
            public string MiddleName { get; set; }
            public string LastName { get; set; }
            public string NickName { get; set; }
            public string PreviousName { get; set; }
            /// <summary>
            /// Nullable, so a missing birth date stays null; reading and writing it as JSON go
            /// through the named converter instead of the default date handling.
            /// </summary>
            [JsonConverter(typeof(DateOnlyConverter))]
            public DateTime? BirthDate { get; set; }
            public string Sex { get; set; }
            public string Smoker { get; set; }
            public string MaritalStatus { get; set; }
            public string Country { get; set; }
            public string EmpAddress { get; set; }
            public string StreetLine1 { get; set; }
            public string StreetLine2 { get; set; }
            public string City { get; set; }
            public string StateProvince { get; set; }
            public string ZipPostalCode { get; set; }
            public string HomePhone { get; set; }
            public string WorkPhone { get; set; }
            public string Email1 { get; set; }
            public string Email2 { get; set; }
            /// <summary>
            /// Three fixed custom-field slots; their meaning is not defined here.
            /// </summary>
            public string CustomField1 { get; set; }
            public string CustomField2 { get; set; }
            public string CustomField3 { get; set; }
        }

        /// <summary>
        /// Holds one custom field's text before and after an edit, keyed by FieldName; nothing here
        /// checks that the two texts differ.
        /// </summary>
        public class CustomFieldTextChanged
        {
            public string FieldName { get; set; }
            public string OriginalFieldText { get; set; }
            public string NewFieldText { get; set; }
        }
        #endregion
    }
}
