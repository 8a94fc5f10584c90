/*
 * Declares a single parameterless call that starts the QR code scanner.
 */
namespace CommonUI.Interface
{
    public interface IProcessQRCode
    {
        void InitializingScanner();
    }
}
