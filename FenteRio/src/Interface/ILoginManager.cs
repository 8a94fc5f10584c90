/*
 * Declares the page navigation the app calls: main, register, login, passcode and master-detail
 * pages, plus logout. Its optional arguments default to an empty client ID, page 1 and no
 * messages.
 */
using System.Threading.Tasks;
using FenteRio.Data.Models.FunctionKeyModel;
using Xamarin.Forms;

namespace FenteRio.Interface
{
    public interface ILoginManager
    {
        void ShowMainPage();
        Task NavigateToFenteRioPage(FunctionKey pFunctionKeyObj, string pPageName);
        void SetFenteRioMasterDetailPage(string pPage);
        void SetMasterDetailPage(NavigationPage pPage);
        void ShowRegisterPage(string ClientId = "", int PageNumber = 1);
        void ShowLoginPage(bool pShowPasswordChangedMessage = false, bool IsRegister = false, string ClientId = "");
        void ShowPasscodePage();
        void Logout();

    }
}
