/*
 * Hosts the login page as a carousel child and switches the selected child whenever a ContentPage
 * sends the Login or Create message through MessagingCenter.
 */
using FenteRio.Interface;
using System;
using Xamarin.Forms;

namespace FenteRio
{
    public class LoginModalPage : CarouselPage
    {
        ContentPage login;
        ContentPage create;

        public LoginModalPage(ILoginManager ilm)
        {
            login = new LoginPage(ilm);
            this.Children.Add(login);

            MessagingCenter.Subscribe<ContentPage>(this, "Login", (sender) =>
            {
                this.SelectedItem = login;
            });

            MessagingCenter.Subscribe<ContentPage>(this, "Create", (sender) =>
            {
                this.SelectedItem = create;
            });
        }
    }
}
