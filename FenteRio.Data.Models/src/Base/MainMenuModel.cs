namespace FenteRio.Data.Models.Base
{
    /// <summary>
    /// Empty holder type; it has no members.
    /// </summary>
    namespace MainMenuModel
    {
    }
}
