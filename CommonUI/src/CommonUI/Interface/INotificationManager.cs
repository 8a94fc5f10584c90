/*
 * Declares setting up notifications and scheduling one by title and message, returning an int.
 */
namespace CommonUI.Interface
{
    public interface INotificationManager
    {
        void Initialize();
        int ScheduleNotification(string title, string message);
    }
}
