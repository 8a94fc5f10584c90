using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;

namespace CommonUI.Views
{
    /// <summary>
    /// One row of a ListPage: Text and Detail are shown; Tapped, when set, runs on a tap.
    /// </summary>
    public class ListRow
    {
        public string Text { get; set; }
        public string Detail { get; set; }
        public Func<Task> Tapped { get; set; }
    }

    /// <summary>
    /// Base of the library's list pages: the rows come from LoadRows each time the page appears,
    /// and a tapped row runs its Tapped action. Header holds a page's own controls above the list.
    /// </summary>
    public abstract class ListPage : ContentPage
    {
        protected readonly StackLayout Header;
        protected readonly ListView RowList;
        private readonly ActivityIndicator _busyIndicator;

        protected ListPage()
        {
            Header = new StackLayout { Padding = new Thickness(8, 4) };
            _busyIndicator = new ActivityIndicator { IsVisible = false, IsRunning = false };

            var rowTemplate = new DataTemplate(typeof(TextCell));
            rowTemplate.SetBinding(TextCell.TextProperty, "Text");
            rowTemplate.SetBinding(TextCell.DetailProperty, "Detail");
            RowList = new ListView { HasUnevenRows = true, ItemTemplate = rowTemplate };
            RowList.ItemTapped += async (sender, e) =>
            {
                RowList.SelectedItem = null;
                var row = e.Item as ListRow;
                if (row != null && row.Tapped != null)
                {
                    try
                    {
                        await row.Tapped();
                    }
                    catch (Exception ex)
                    {
                        FenteRio.DataAccess.Tools.PostError(ex, "");
                    }
                }
            };

            Appearing += async (sender, e) => await Reload();

            Content = new StackLayout { Spacing = 0, Children = { Header, _busyIndicator, RowList } };
        }

        /// <summary>
        /// Reads the records and turns them into rows.
        /// </summary>
        protected abstract Task<IEnumerable<ListRow>> LoadRows();

        /// <summary>
        /// Loads the rows again; an error is posted, told to the user (the network message when the
        /// device is offline) and leaves the list as it was.
        /// </summary>
        protected async Task Reload()
        {
            try
            {
                _busyIndicator.IsVisible = _busyIndicator.IsRunning = true;
                var rows = await LoadRows();
                RowList.ItemsSource = rows != null ? rows.ToList() : new List<ListRow>();
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex, "");
                ShowError(IsConnected() ? ErrorCodes.InternalException : ErrorCodes.CONNECTION_ERROR);
            }
            finally
            {
                _busyIndicator.IsVisible = _busyIndicator.IsRunning = false;
            }
        }

        /// <summary>
        /// Shows the server's reason when one came (pErrorDescription), else the text for the
        /// error code (network or unexpected error).
        /// </summary>
        protected internal void ShowError(ErrorCodes pErrorCode, string pErrorDescription = "")
        {
            string message = pErrorCode == ErrorCodes.CONNECTION_ERROR ? AppResources.NetworkError : AppResources.UnexpectedErrorMsg;
            if (pErrorCode != ErrorCodes.CONNECTION_ERROR && !string.IsNullOrEmpty(pErrorDescription))
                message = pErrorDescription;
            Device.BeginInvokeOnMainThread(async () => await DisplayAlert(AppResources.Error, message, AppResources.OK));
        }

        /// <summary>
        /// Whether the device is online now; a failing check counts as offline.
        /// </summary>
        internal static bool IsConnected()
        {
            try
            {
                var networkStatus = DependencyService.Get<FenteRio.DataAccess.INetworkConnection>();
                networkStatus.CheckNetworkConnection();
                return networkStatus.IsConnected;
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex, "");
                return false;
            }
        }

        protected static string FormatDate(DateTime? pDate)
        {
            return pDate.HasValue ? pDate.Value.ToString("MM/dd/yyyy") : "";
        }

        protected static string FormatTime(DateTime? pTime)
        {
            return pTime.HasValue ? pTime.Value.ToString("hh:mm tt") : "";
        }
    }
}
