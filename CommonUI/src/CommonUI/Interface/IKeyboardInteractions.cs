/*
 * Declares a single call that hides the on-screen keyboard from shared code.
 */
namespace CommonUI.Interface
{
    public interface IKeyboardInteractions
    {
        void HideKeyboard();
    }
}
