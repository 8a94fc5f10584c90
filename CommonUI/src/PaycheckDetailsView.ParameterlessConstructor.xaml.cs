/*
 * Gives the paycheck details page a constructor with no arguments that only loads its compiled
 * XAML layout.
 */
using CommonUI.Enums;
using CommonUI.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CommonUI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaycheckDetailsView : ContentPage
    {
        #region - - - - - - Constructors - - - - - -

        public PaycheckDetailsView()
        {
            // Builds the controls declared in this page's XAML so they exist before the page is
            // used.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
