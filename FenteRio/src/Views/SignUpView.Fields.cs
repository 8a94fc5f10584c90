using CommonUI.Controls;
using Xamarin.Forms;

namespace FenteRio.Views
{
    // The named elements that SignUpView.Layout's InitializeComponent builds in code (this page has no
    // XAML file, so no generated fields stand for them).
    public partial class SignUpView : ContentPage
    {
        private NOVAEntry ClientIDEntry;
        private NOVAEntry PasswordEntry;
        private NOVAEntry VerifyPasswordEntry;
        private NOVAGrid ButtonRow;
        private NOVAButton BackButton;
        private NOVAButton NextButton;

        // Loader of the field list's item template in the shape XamlC gives a DataTemplate: it
        // keeps the page (root) and the elements above the list (parentValues), and builds one
        // item, through LoadFieldTemplate, each time the list asks for one.
        private sealed class FieldListItemTemplate
        {
            internal object[] parentValues;
            internal SignUpView root;

            internal object LoadDataTemplate()
            {
                return root.LoadFieldTemplate();
            }
        }
    }
}
