/*
 * Builds a send intent for composing an email and starts it from the Forms context. Recipients and
 * CCs go in as string arrays, while the subject, plain text and HTML body are always attached,
 * even when null.
 */
using Android.Content;
using CommonUI.Interface;
using System.Collections.Generic;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(Mobile.Android.Interface.ComposeEmail))]

namespace Mobile.Android.Interface
{
    public class ComposeEmail : IComposeEmail
    {
        public void SendEmail(List<string> emailAddresses, List<string> ccs, string subject, string body, string htmlBody)
        {
            var intent = new Intent(Intent.ActionSend);

            // A null list yields null > 0, which is false, so a null or empty list adds no extra.
            if (emailAddresses?.Count > 0)
            {
                intent.PutExtra(Intent.ExtraEmail, emailAddresses.ToArray());
            }
            if (ccs?.Count > 0)
            {
                intent.PutExtra(Intent.ExtraCc, ccs.ToArray());
            }

            intent.PutExtra(Intent.ExtraSubject, subject);
            intent.PutExtra(Intent.ExtraText, body);
            intent.PutExtra(Intent.ExtraHtmlText, htmlBody);
            intent.SetType("message/rfc822");
            Forms.Context.StartActivity(intent);
        }
    }
}
