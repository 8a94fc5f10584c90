using Xamarin.Forms;

namespace CommonUI.Controls.RensaLio
{
    /// <summary>
    /// The picker of PickerItems (ItemsSource); FenteRio.Droid draws it as a Spinner (RensaLioRenderer). It
    /// lives in the namespace of PickerItem, because a namespace and a class cannot share the full
    /// name CommonUI.Controls.RensaLio.
    /// </summary>
    public class RensaLio : Picker
    {
        public RensaLio()
        {
            ItemDisplayBinding = new Binding("Description");
        }
    }
}
