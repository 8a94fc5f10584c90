namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of MainMenuModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace MainMenuModel
    {
    }
}
