/*
 * Declares integer screen height and width queries in two forms, plus a double screen size.
 */
namespace CommonUI.Interface
{
    public interface IDeviceScreenSize
    {
        int GetScreenHeight();
        int GetScreenWidth();
        int GetScreenHeightwithInches();
        int GetScreenWidthwithInches();
        double GetScreenSize();
    }
}
