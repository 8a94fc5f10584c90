namespace FenteRio.Data.Models.Base
{
    /// <summary>
    /// Empty holder type; it has no members.
    /// </summary>
    public class MainMenuModel
    {
    }
}
