/*
 * An empty LabelRenderer subclass. No ExportRenderer attribute registers it here.
 */
using FenteRio.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace FenteRio.Droid.Renderers
{
    public class NOVALabelSetFontRenderer : LabelRenderer
    {
    }
}
