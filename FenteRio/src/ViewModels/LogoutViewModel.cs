/*
 * Empty view model with only a parameterless constructor.
 */
namespace FenteRio.ViewModels
{
    public class LogoutViewModel
    {
        public LogoutViewModel() {
        }
    }
}
