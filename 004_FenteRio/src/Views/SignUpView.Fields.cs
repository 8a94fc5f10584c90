using CommonUI.Controls;
using Xamarin.Forms;

namespace FenteRio.Views
{
    // The named elements that SignUpView.2's InitializeComponent builds in code (this page has no
    // XAML file, so no generated fields stand for them).
    public partial class SignUpView : ContentPage
    {
        private NOVAEntry ClientIDEntry;
        private NOVAEntry PasswordEntry;
        private NOVAEntry VerifyPasswordEntry;
        private NOVAGrid ButtonRow;
        private NOVAButton BackButton;
        private NOVAButton NextButton;
    }
}
