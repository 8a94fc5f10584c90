/*
 * Shows the first page of company feed posts on the Home page, with the main menu in its toolbar.
 * ListPage calls LoadRows on each appearance, and each post becomes a row of title, date and
 * content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FeedPostModel;

namespace CommonUI.Views
{
    /// <summary>
    /// The home feed: the company's posts, newest page first.
    /// </summary>
    public class FeedsView : ListPage
    {
        /// <summary>
        /// Only page 1 is requested, so at most 20 posts are listed.
        /// </summary>
        private const int PageSize = 20;
        private readonly bool _isNotificationEntry;

        public FeedsView() : this(false)
        {
        }

        /// <summary>
        /// pIsNotificationEntry is true when a push notification opened the app on this page.
        /// </summary>
        public FeedsView(bool pIsNotificationEntry)
        {
            _isNotificationEntry = pIsNotificationEntry;
            Title = AppResources.Home;
            MainMenu.AddTo(this);
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var response = await App.Context.GetFeedList(1, PageSize);
            // A missing Data or PagedList is treated as a failure and shows the server's error
            // text or the generic message.
            if (response._errorCode != ErrorCodes.Success || response.Data == null || response.Data.PagedList == null)
            {
                ShowError(response._errorCode, response._errorDescription);
                return null;
            }

            return response.Data.PagedList.Select(post => new ListRow
            {
                Text = post.Title,
                Detail = FormatDate(post.Created) + "  " + post.Content
            });
        }
    }
}
