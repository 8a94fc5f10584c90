/*
 * A filter page's view model keeps the chosen dates, name, pay code and status in properties that
 * notify the page. InitData builds the pay code list, headed by an "All" entry, from the signed-in
 * employee's pay codes. The status list and its selection come from outside this class.
 * ApplyAction pops the filter page first and only then raises FilterClicked, so the handler reads
 * the final choices from this object after the page is gone.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.PayCodeModel;
using CommonUI.Controls.RensaLio;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// Filter of a request list (FilterView): date range, employee name, pay code and status. The
    /// owner fills the status list and reads the choices when FilterClicked is raised.
    /// </summary>
    public class FilterViewModel : BaseViewModel
    {
        /// <summary>
        /// Raised only by ApplyAction, with this view model as the sender, so handlers can read the
        /// selections from it.
        /// </summary>
        public event EventHandler FilterClicked;

        public ICommand ApplyAction { get; protected set; }

        private DateTime? _FromDate;
        public DateTime? FromDate
        {
            get { return _FromDate; }
            set { _FromDate = value; OnPropertyChanged("FromDate"); }
        }

        private DateTime? _ToDate;
        public DateTime? ToDate
        {
            get { return _ToDate; }
            set { _ToDate = value; OnPropertyChanged("ToDate"); }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; OnPropertyChanged("Name"); }
        }

        private ObservableCollection<PickerItem> _PaycodePickerItemList;
        public ObservableCollection<PickerItem> PaycodePickerItemList
        {
            get { return _PaycodePickerItemList; }
            set { _PaycodePickerItemList = value; OnPropertyChanged("PaycodePickerItemList"); }
        }

        /// <summary>
        /// InitData sets this to the "All" entry; before InitData finishes it is null.
        /// </summary>
        private PickerItem _SelectedPaycodePickerItem;
        public PickerItem SelectedPaycodePickerItem
        {
            get { return _SelectedPaycodePickerItem; }
            set { _SelectedPaycodePickerItem = value; OnPropertyChanged("SelectedPaycodePickerItem"); }
        }

        /// <summary>
        /// Never filled in this class; it stays null until the owner assigns a list.
        /// </summary>
        private ObservableCollection<PickerItem> _StatusPickerItemList;
        public ObservableCollection<PickerItem> StatusPickerItemList
        {
            get { return _StatusPickerItemList; }
            set { _StatusPickerItemList = value; OnPropertyChanged("StatusPickerItemList"); }
        }

        private PickerItem _SelectedStatusPickerItem;
        public PickerItem SelectedStatusPickerItem
        {
            get { return _SelectedStatusPickerItem; }
            set { _SelectedStatusPickerItem = value; OnPropertyChanged("SelectedStatusPickerItem"); }
        }

        public FilterViewModel(INavigation pNavigation)
        {
            _navigation = pNavigation;

            // Apply closes the filter page, then tells the owner to reload with the choices.
            ApplyAction = new Command(async () =>
            {
                // A failed pop is posted and FilterClicked is not raised, so the owner does not
                // reload.
                try
                {
                    await _navigation.PopAsync();
                    // The null check skips the call when nothing has subscribed.
                    FilterClicked?.Invoke(this, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    PostError(ex);
                }
            });
        }

        /// <summary>
        /// Loads the employee's pay codes into the pay code list. The first entry, "All" with ID -1,
        /// turns the pay code filter off and is selected.
        /// </summary>
        public async Task InitData()
        {
            try
            {
                IsBusy = true;
                var paycodeList = new List<PickerItem>();
                // Added before the request, so the list holds "All" even when the pay codes fail
                // to load.
                paycodeList.Add(new PickerItem() { ID = -1, Description = AppResources.All });

                // Needs App.Context.Profile.Employee; if either is null this throws into the
                // catch, and the pay code list keeps its previous value.
                var response = await App.Context.GetPayCodes<PayCode>(App.Context.Profile.Employee.iSeq);
                if (response._errorCode == ErrorCodes.Success)
                {
                    if (response.DataList != null)
                    {
                        foreach (PayCode payCode in response.DataList)
                        {
                            // Each pay code's number becomes the ID, its description the shown
                            // text and its export code the Code; pay code 12 becomes ID 12, next
                            // to "All" at -1.
                            paycodeList.Add(new PickerItem() { ID = payCode.nPayCode, Description = payCode.cDescription, Code = payCode.cExpCode });
                        }
                    }
                }
                else
                {
                    // On an error code the list ends up holding only "All", and the page gets the
                    // error text through DisplayError.
                    DisplayError(response._errorCode);
                }

                // A new collection is assigned rather than filled in place, so the change
                // notification makes the picker rebind.
                PaycodePickerItemList = new ObservableCollection<PickerItem>(paycodeList);
                // Index 0 always exists because "All" was added first.
                SelectedPaycodePickerItem = PaycodePickerItemList[0];
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // Without this, a failure would leave IsBusy true.
                IsBusy = false;
                PostError(ex);
            }
        }
    }
}
