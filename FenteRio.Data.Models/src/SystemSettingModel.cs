namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of SystemSettingModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace SystemSettingModel
    {
        public class SystemSetting : Base.SystemSettingModel.SystemSetting
        {
        }
    }
}
