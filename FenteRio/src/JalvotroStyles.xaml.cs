/*
 * Code-behind that builds the Jalvotro style dictionary, with XAML compilation skipped so the
 * markup is parsed at runtime.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FenteRio
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class JalvotroStyles : ResourceDictionary
    {
        public JalvotroStyles()
        {
            InitializeComponent();
        }
    }
}
