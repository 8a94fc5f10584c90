using System.Collections.Generic;
namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of ProfileModel: each type inherits its base model.
    /// </summary>
    namespace ProfileModel
    {
        public class Profile : Base.ProfileModel.Profile
        {
        }

        public class ClockProfile : Base.ProfileModel.ClockProfile
        {
            /// <summary>
            /// Copies every property of the base shape the server sends into this row.
            /// </summary>
            public void ConvertFromBase(Base.ProfileModel.ClockProfile pBase)
            {
                foreach (System.Reflection.PropertyInfo prop in typeof(Base.ProfileModel.ClockProfile).GetProperties())
                {
                    if (prop.CanRead && prop.CanWrite && prop.GetIndexParameters().Length == 0)
                    {
                        prop.SetValue(this, prop.GetValue(pBase));
                    }
                }
            }
        }

        public class MobileProfile : Base.ProfileModel.MobileProfile
        {
            // What the local database holds for the login, as LocalAccess reads it.
            public List<SessionModel.Session> Session { get; set; }
            public List<SettingModel.Setting> Setting { get; set; }
            public List<ProfileModel.Profile> Profile { get; set; }
            public List<RegistrationModel.Registration> Registration { get; set; }
        }

        public class IoTReceiverData : Base.ProfileModel.IoTReceiverData
        {
        }
    }
}
