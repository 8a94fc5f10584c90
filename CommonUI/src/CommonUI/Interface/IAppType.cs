/*
 * Lets shared code ask the app head which app type it runs as.
 */
namespace CommonUI.Interface
{
    public interface IAppType
    {
        FenteRio.Data.Enumerations.AppType GetAppType();
    }
}
