/*
 * Code-behind that builds the Nova style dictionary from its runtime-parsed XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenteRio
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class NovaStyles : ResourceDictionary
    {
        public NovaStyles()
        {
            InitializeComponent();
        }
    }
}
