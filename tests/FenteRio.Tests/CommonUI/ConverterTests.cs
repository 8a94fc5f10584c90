/*
 * Checks two shared converters: currency text built from an amount in cents, and the choice
 * between HTML and plain text.
 */
using System.Globalization;
using CommonUI.Converters.Shared;
using Xamarin.Forms;
using Xunit;

namespace FenteRio.Tests.CommonUI
{
    public class ConverterTests
    {
        [Fact]
        public void LongToDecimal_ShowsCentsAsCurrencyOfTheGivenFormat()
        {
            var converter = new LongToDecimalConverter();

            // The number format travels in the converter parameter, not the culture argument.
            // 123456 cents becomes 1234.56, shown as "$1,234.56" in en-US currency.
            var text = converter.Convert(123456L, typeof(string), new CultureInfo("en-US").NumberFormat, CultureInfo.InvariantCulture);

            Assert.Equal("$1,234.56", text);
        }

        [Fact]
        public void TextType_IsHtmlOnlyForMarkup()
        {
            var converter = new TextTypeConverter();

            Assert.Equal(TextType.Html, converter.Convert("<b>First Name</b>", typeof(TextType), null, CultureInfo.InvariantCulture));
            // A tag such as <b> makes the text Html, while a bare "<" followed by a space, as in
            // "Hours < 40", keeps it Text.
            Assert.Equal(TextType.Text, converter.Convert("Hours < 40", typeof(TextType), null, CultureInfo.InvariantCulture));
        }
    }
}
