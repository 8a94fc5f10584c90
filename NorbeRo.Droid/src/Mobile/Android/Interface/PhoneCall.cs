/*
 * Opens the phone dialer with the given number filled in but does not place the call. The number
 * is inserted into the tel: URI exactly as given.
 */
using System;
using Android.Content;
using CommonUI.Interface;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(Mobile.Android.Interface.PhoneCall))]

namespace Mobile.Android.Interface
{
    public class PhoneCall : IPhoneCall
    {
        public void MakeCall(string PhoneNumber)
        {
            var uri = global::Android.Net.Uri.Parse(string.Format("tel:{0}", PhoneNumber));
            var intent = new Intent(Intent.ActionDial, uri);
            Forms.Context.StartActivity(intent);
        }
    }
}
