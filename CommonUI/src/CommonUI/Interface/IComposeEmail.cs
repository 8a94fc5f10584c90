/*
 * Declares sending one email with recipients, copies, subject and plain and HTML bodies.
 */
using System.Collections.Generic;

namespace CommonUI.Interface
{
    public interface IComposeEmail
    {
        void SendEmail(List<string> emailAddresses, List<string> ccs, string subject, string body, string htmlBody);
    }
}
