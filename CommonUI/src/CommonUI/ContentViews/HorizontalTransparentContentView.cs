using Xamarin.Forms;

namespace CommonUI.ContentViews
{
    /// <summary>
    /// A list row (ViewCell) that shows HorizontalContent on a transparent background.
    /// </summary>
    public class HorizontalTransparentContentView : ViewCell
    {
        public View HorizontalContent
        {
            get { return View; }
            set
            {
                if (value != null)
                    value.BackgroundColor = Color.Transparent;
                View = value;
            }
        }
    }
}
