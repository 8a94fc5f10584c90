/*
 * Adds long-press handling to the native Android list behind a NOVAListView2. The pressed row is
 * marked as checked, and the value of the adapter item's Instance property is passed to the
 * element's OnLongClicked.
 */
using Android.Views;
using Android.Widget;
using CommonUI.Controls;
using FenteRio.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Xamarin.Forms.Internals.Profile;

[assembly: ExportRenderer(typeof(NOVAListView2), typeof(NOVAListViewRenderer))]
namespace FenteRio.Droid.Renderers
{
    public class NOVAListViewRenderer : ListViewRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.ListView> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                NOVAListView2 listView = (NOVAListView2)e.NewElement;

                // The handler captures the listView from this attach. The Instance value is read
                // by reflection, so the adapter item must expose a public property with exactly
                // that name.
                Control.ItemLongClick += (s, args) =>
                {
                    Control.SetItemChecked(args.Position, true);
                    var item = Control.GetItemAtPosition(args.Position);
                    listView.OnLongClicked(item.GetType().GetProperty("Instance").GetValue(item));
                };
            }
        }
    }

}
