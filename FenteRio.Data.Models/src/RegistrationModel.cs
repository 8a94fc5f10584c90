/*
 * Gives the registration, security-code, login-token and device request shapes types under
 * FenteRio.Data.Models.RegistrationModel, each derived from its same-named Base class. Derived
 * instances can be passed wherever the base type is expected.
 */
namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of RegistrationModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace RegistrationModel
    {
        public class Registration : Base.RegistrationModel.Registration
        {
        }

        public class RegistrationWebApiUri : Base.RegistrationModel.RegistrationWebApiUri
        {
        }

        public class RegistrationUserInfo : Base.RegistrationModel.RegistrationUserInfo
        {
        }

        /// <summary>
        /// Declares no constructor, so construction goes through the compiler-supplied
        /// parameterless constructor and then the base's, which must stay accessible.
        /// </summary>
        public class RegistrationPostObject : Base.RegistrationModel.RegistrationPostObject
        {
        }

        public class RegistrationDeviceSetup : Base.RegistrationModel.RegistrationDeviceSetup
        {
        }

        public class RequestSecurityCodePostObject : Base.RegistrationModel.RequestSecurityCodePostObject
        {
        }

        public class ValidateSecurityCodePostObject : Base.RegistrationModel.ValidateSecurityCodePostObject
        {
        }

        public class GetLoginTokenPostObject : Base.RegistrationModel.GetLoginTokenPostObject
        {
        }

        public class AddHCMDeviceRegistrationPostObject : Base.RegistrationModel.AddHCMDeviceRegistrationPostObject
        {
        }

        public class UnRegisterHCMDevicePostObject : Base.RegistrationModel.UnRegisterHCMDevicePostObject
        {
        }

        /// <summary>
        /// A member added here would be seen only through this derived type, not by code that holds
        /// a Base.RegistrationModel.UserInfo reference.
        /// </summary>
        public class UserInfo : Base.RegistrationModel.UserInfo
        {
        }

        public class PrevUserInfo : Base.RegistrationModel.PrevUserInfo
        {
        }
    }
}
