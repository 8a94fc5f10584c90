using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PortableResources.Resources;

namespace CommonUI.Resources
{
    /// <summary>
    /// {i18n:Translate Key}: the AppResources text for Key in AppResources.Culture, formatted with
    /// StringFormat when one is given. An unknown key shows the key itself. Works without a
    /// service provider, so code can call ProvideValue(null).
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }
        public string StringFormat { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
                return "";

            string translation = AppResources.ResourceManager.GetString(Text, AppResources.Culture) ?? Text;

            if (!string.IsNullOrEmpty(StringFormat))
                translation = string.Format(StringFormat, translation);

            return translation;
        }
    }
}
