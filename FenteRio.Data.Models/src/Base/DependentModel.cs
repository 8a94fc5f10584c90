/*
 * Defines data shapes for dependent records. A response pairs one DependentConfig with either a
 * single DependentData or a list of them. A post carries two full DependentData snapshots, and
 * custom-field edits travel separately as old and new text. Only BirthDate has its own Json.NET
 * converter; every other member uses default Newtonsoft.Json handling.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace FenteRio.Data.Models.Base
{
    namespace DependentModel
    {
        public class DependentResponse
        {
            public DependentConfig Config { get; set; }
            public DependentData Data { get; set; }
        }
        public class DependentResponseList
        {
            public DependentConfig Config { get; set; }
            public List<DependentData> Data { get; set; }
        }
        /// <summary>
        /// Standard fields travel as two complete DependentData objects, before and after. Custom
        /// fields travel as one CustomFieldTextChanged entry per field, holding its name with the
        /// old and new text.
        /// </summary>
        public class DependentPost
        {
            public DependentData OriginalData { get; set; }
            public DependentData NewData { get; set; }
            public List<CustomFieldTextChanged> CustomFieldTextChangedList { get; set; }

            // Members the data access and the app read and set.
            public object IDToken { get; set; }
            /// <summary>
            /// These members are typed object, so Json.NET fills them with whatever token type the
            /// JSON holds, and readers must check the runtime type. DateOfBirth alone is a string
            /// here, while DependentData keeps its date in a DateTime? BirthDate.
            /// </summary>
            public object JobRelationshipType { get; set; }
            public object GenderType { get; set; }
            public string DateOfBirth { get; set; }
            public object SocialSecurityNumber { get; set; }
            public object PrimaryBeneficiaryPercentage { get; set; }
            public object ContingentBeneficiaryPercentage { get; set; }
            public object DisabledFlag { get; set; }
            public object FirstName { get; set; }
            public object MiddleName { get; set; }
            public object LastName { get; set; }
            public object Suffix { get; set; }
        }
        public class DependentConfig
        {
            public bool AllowEdit { get; set; }
            public List<DependentField> FieldList { get; set; }
        }
        public class DependentField
        {
            public string Name { get; set; }
            public string Text { get; set; }
        }
        public class DependentData
        {
            public string IdToken { get; set; }
            public string FirstName { get; set; }
            public string MiddleName { get; set; }
            public string LastName { get; set; }
            public string Relationship { get; set; }
            public string SSN { get; set; }

            [JsonConverter(typeof(DateOnlyConverter))]
            public DateTime? BirthDate { get; set; }
            public string Sex { get; set; }
            /// <summary>
            /// Smoker, Student, Disabled and SameResidence are strings, not bool, so they keep the
            /// incoming text unchanged.
            /// </summary>
            public string Smoker { get; set; }
            public string Student { get; set; }
            public string Disabled { get; set; }
            public string SameResidence { get; set; }
            public string Country { get; set; }

            public string StreetLine1 { get; set; }
            public string StreetLine2 { get; set; }

            public string City { get; set; }
            public string StateProvince { get; set; }
            public string ZipPostalCode { get; set; }
            public string Phone { get; set; }
            /// <summary>
            /// A non-nullable bool, so when the JSON omits it Json.NET leaves the default false.
            /// </summary>
            public bool IsActive { get; set; }
        }
        public class CustomFieldTextChanged
        {
            public string FieldName { get; set; }
            public string OriginalFieldText { get; set; }
            public string NewFieldText { get; set; }
        }
    }
}
