using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.MessageModel;

namespace CommonUI.Views
{
    /// <summary>
    /// The user's messages. Tapping one shows it and marks it read.
    /// </summary>
    public class MessagesView : ListPage
    {
        private readonly UserType _userType;
        private readonly bool _isMainPage;

        public MessagesView() : this(-1, false)
        {
        }

        /// <summary>
        /// pProfileType is the signed-in profile type as an int (-1 when unknown): a user profile
        /// reads the user's messages, any other the employee's. pIsMainPage is true when the page
        /// is the app's main page.
        /// </summary>
        public MessagesView(int pProfileType, bool pIsMainPage)
        {
            _userType = pProfileType == (int)ProfileType.USER ? UserType.User : UserType.Employee;
            _isMainPage = pIsMainPage;
            Title = AppResources.Messages;
            if (pIsMainPage)
                MainMenu.AddTo(this);
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var response = await App.Context.GetMessages<Message>(_userType);
            if (response._errorCode != ErrorCodes.Success || response.DataList == null)
            {
                ShowError(response._errorCode, response._errorDescription);
                return null;
            }

            return response.DataList.OrderByDescending(m => m.dCreatedDate).Select(m => new ListRow
            {
                Text = (m.lRead ? "" : "* ") + m.cTitle,
                Detail = FormatDate(m.dCreatedDate) + "  " + m.cSenderName,
                Tapped = async () =>
                {
                    await DisplayAlert(m.cTitle, m.cMessage, AppResources.OK);
                    if (!m.lRead)
                    {
                        await App.Context.MarkAsRead(m.iSeq);
                        await Reload();
                    }
                }
            });
        }
    }
}
