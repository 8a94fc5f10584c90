using System.Threading.Tasks;
using FenteRio.Data.Models.FunctionKeyModel;
using Xamarin.Forms;

namespace CommonUI.Interface
{
    /// <summary>
    /// What the shared UI library asks of the app: its main, login and passcode pages, and its own
    /// pages by function key or by name.
    /// </summary>
    public interface ILoginManager
    {
        void ShowMainPage();
        void ShowRegisterPage(string ClientId, int PageNumber);
        void ShowLoginPage(bool pShowPasswordChangedMessage, bool IsRegister, string ClientId);
        void ShowPasscodePage();
        void Logout();
        Task NavigateToNOVAmobilePage(FunctionKey pFunctionKeyObj, string pPageName);
        void SetMasterDetailPage(NavigationPage pPage);
        Page GetNOVAmobilePage(FunctionKey pFunctionKeyObj);
        Page GetNOVAmobilePage(string pPage);
        void SetNOVAmobileMasterDetailPage(Page pPage);
    }
}
