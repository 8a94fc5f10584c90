/*
 * Maps the personal information shapes into FenteRio.Data.Models.PersonalInformationModel by
 * deriving each from its same-named Base class, so their data and behaviour live wholly in the
 * base types.
 */
namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of PersonalInformationModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace PersonalInformationModel
    {
        public class PersonalInformationPost : Base.PersonalInformationModel.PersonalInformationPost
        {
        }

        public class PersonalInformationConfig : Base.PersonalInformationModel.PersonalInformationConfig
        {
        }

        public class PersonalInformationField : Base.PersonalInformationModel.PersonalInformationField
        {
        }

        public class PersonalInformationData : Base.PersonalInformationModel.PersonalInformationData
        {
        }

        /// <summary>
        /// A Base.PersonalInformationModel.CustomFieldTextChanged instance is not of this type, so
        /// casting one to it throws InvalidCastException.
        /// </summary>
        public class CustomFieldTextChanged : Base.PersonalInformationModel.CustomFieldTextChanged
        {
        }

        public class PersonalInformationResponse : Base.PersonalInformationModel.PersonalInformationResponse
        {
        }
    }
}
