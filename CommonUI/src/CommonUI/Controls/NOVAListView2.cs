using System;
using Xamarin.Forms;

namespace CommonUI.Controls
{
    /// <summary>
    /// The library's ListView. FenteRio.Droid's NOVAListViewRenderer reports a long press through
    /// OnLongClicked, which raises LongClicked with ItemTappedEventArgs holding the pressed item.
    /// </summary>
    public class NOVAListView2 : ListView
    {
        public event EventHandler LongClicked;

        public void OnLongClicked(object pItem)
        {
            LongClicked?.Invoke(this, new ItemTappedEventArgs(null, pItem));
        }
    }
}
