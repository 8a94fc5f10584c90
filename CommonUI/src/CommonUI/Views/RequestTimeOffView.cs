/*
 * Builds a time off form and sends it for approval. Each time the page appears, LoadPayCodes fills
 * the pay code picker, but only until one load succeeds. The submit button runs SubmitRequest,
 * which checks the pay code and hours and builds a pending TimeOffRequest for the signed-in
 * employee. It then calls AddTimeOffRequest with the current connection state and leaves the page
 * only when that succeeds. The control fields are shared by the constructor and both methods,
 * which read their values at submit time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.PayCodeModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using CommonUI.Controls.RensaLio;

namespace CommonUI.Views
{
    /// <summary>
    /// A time off request: pay code, day, hours and a comment, sent for approval.
    /// </summary>
    public class RequestTimeOffView : ContentPage
    {
        private readonly RensaLio _payCodePicker;
        private readonly DatePicker _datePicker;
        private readonly Entry _hoursEntry;
        private readonly Entry _commentEntry;
        private readonly Button _submitButton;

        public RequestTimeOffView()
        {
            Title = AppResources.RequestLeave;
            _payCodePicker = new RensaLio { Title = AppResources.PTO };
            _datePicker = new DatePicker { Date = DateTime.Today, Format = "MM/dd/yyyy" };
            // The numeric keyboard does not ensure a number; SubmitRequest parses and rejects the
            // text itself.
            _hoursEntry = new Entry { Placeholder = AppResources.Hrs, Keyboard = Keyboard.Numeric };
            _commentEntry = new Entry { Placeholder = AppResources.Message };
            _submitButton = new Button { Text = AppResources.Submit };
            // Awaiting inside the handler lets SubmitRequest's own try/catch handle its failures.
            _submitButton.Clicked += async (sender, e) => await SubmitRequest();

            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = new Thickness(16),
                    Children = { _payCodePicker, _datePicker, _hoursEntry, _commentEntry, _submitButton }
                }
            };

            // Appearing fires again whenever the page comes back into view, so LoadPayCodes guards
            // against reloading.
            Appearing += async (sender, e) => await LoadPayCodes();
        }

        /// <summary>
        /// The pay codes that can be requested; loaded once.
        /// </summary>
        private async Task LoadPayCodes()
        {
            try
            {
                // A failed load leaves ItemsSource null, so the next Appearing tries again.
                if (_payCodePicker.ItemsSource != null)
                    return;

                var response = await App.Context.GetScheduleRequestPayCodes<PayCode>();
                if (response._errorCode == ErrorCodes.Success && response.DataList != null)
                {
                    // ID and Code are what SubmitRequest later copies into nPayCode and cExpCode.
                    _payCodePicker.ItemsSource = response.DataList.Select(p => new PickerItem { ID = p.nPayCode, Code = p.cExpCode, Description = p.cDescription }).ToList();
                }
                else
                {
                    await DisplayAlert(AppResources.Error, AppResources.UnexpectedErrorMsg, AppResources.OK);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only posted, with an empty extra text; no alert is shown for
                // them.
                FenteRio.DataAccess.Tools.PostError(ex, "");
            }
        }

        /// <summary>
        /// Every field but the comment must be filled in; the hours must be a positive number.
        /// </summary>
        private async Task SubmitRequest()
        {
            try
            {
                var payCode = _payCodePicker.SelectedItem as PickerItem;
                double hours;
                // Parsing uses the current culture, so "7,5" is 7.5 where the comma is the decimal
                // sign; empty text, "0" or "-2" fail here.
                if (payCode == null || !double.TryParse(_hoursEntry.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out hours) || hours <= 0)
                {
                    // The message takes the number of fields required (pay code, date and hours), as
                    // SignUpViewModel fills it.
                    await DisplayAlert(AppResources.Error, string.Format(AppResources.Culture, AppResources.FieldsMustBeFilledIn, 3), AppResources.OK);
                    return;
                }

                // dWorkDate and tStartTime both take the picked date; a missing comment is sent as
                // an empty string.
                var request = new TimeOffRequest
                {
                    iEmployeeSeq = App.Context.Profile.Employee.iSeq,
                    dWorkDate = _datePicker.Date,
                    tStartTime = _datePicker.Date,
                    nPayCode = payCode.ID,
                    cExpCode = payCode.Code,
                    nHoursRequested = hours,
                    cEmployeeComment = _commentEntry.Text ?? "",
                    dRequestedDate = DateTime.Now,
                    iStatus = (int)ScheduleRequestStatus.PENDING
                };

                // Disabled while the call runs so a second tap cannot send the same request again.
                _submitButton.IsEnabled = false;
                var response = await App.Context.AddTimeOffRequest(request, ListPage.IsConnected());
                _submitButton.IsEnabled = true;

                if (response._errorCode == ErrorCodes.Success)
                {
                    await DisplayAlert(AppResources.Success, AppResources.SuccessSubmit, AppResources.OK);
                    // Only a success leaves the page; after an error the entries stay for another
                    // try.
                    await Navigation.PopAsync();
                }
                else
                {
                    // Falls back to a generic message when the server gives no description.
                    await DisplayAlert(AppResources.Error, string.IsNullOrEmpty(response._errorDescription) ? AppResources.RequestErrMsg1 : response._errorDescription, AppResources.OK);
                }
            }
            catch (Exception ex)
            {
                // Re-enabled here as well, since an exception after disabling skips the normal
                // re-enable.
                _submitButton.IsEnabled = true;
                FenteRio.DataAccess.Tools.PostError(ex, "");
            }
        }
    }
}
