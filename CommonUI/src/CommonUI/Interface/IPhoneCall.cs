/*
 * Declares placing a phone call to a number given as plain text.
 */
namespace CommonUI.Interface
{
    public interface IPhoneCall
    {
        void MakeCall(string PhoneNumber);
    }
}
