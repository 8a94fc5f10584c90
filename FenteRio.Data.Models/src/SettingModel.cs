namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of SettingModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace SettingModel
    {
        public class Setting : Base.SettingModel.Setting
        {
        }
    }
}
