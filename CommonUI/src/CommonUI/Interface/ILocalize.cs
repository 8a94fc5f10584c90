/*
 * Declares reading the current culture and a parameterless call that sets it.
 */
using System.Globalization;

namespace CommonUI.Interface
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
        void SetCurrentCultureInfo();
    }
}
