/*
 * Wraps image bytes from a binding in a stream-based ImageSource; the conversion works in one
 * direction only.
 */
using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace CommonUI.Converters.Shared
{
    /// <summary>
    /// Image bytes become an ImageSource; null or empty bytes give no image.
    /// </summary>
    public class ByteArrayToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var bytes = value as byte[];
            // Null and a zero-length array both return null, so an Image bound here shows nothing.
            if (bytes == null || bytes.Length == 0)
                return null;
            // The factory creates a new MemoryStream over the same array each time the source asks
            // for one, so no stream is shared between loads.
            return ImageSource.FromStream(() => new MemoryStream(bytes));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
