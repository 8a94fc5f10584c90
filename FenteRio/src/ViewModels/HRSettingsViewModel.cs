/*
 * Builds the list of HR sections on the settings screen from the user's options and reorders it on
 * each tap. LoadData fills HRFieldList once from GetHRUserOptions, and RefreshOrderList then
 * reorders that same list. Both methods assign a new collection instead of editing the old one, so
 * each update raises one property change. RefreshOrderList does nothing until LoadData has filled
 * the list. Errors are shown and posted, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.EmployeeModel;
using PortableResources.Resources;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    /// <summary>
    /// HR settings: the HR sections the user's options open (GetHRUserOptions), one row each.
    /// Tapping a row selects or unselects it; selected rows are listed first, in the order they
    /// were selected, and shown in the selected colour.
    /// </summary>
    public class HRSettingsViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Stays null until LoadData succeeds; RefreshOrderList checks for that null.
        /// </summary>
        private ObservableCollection<HRProfileFieldListItem> _HRFieldList;
        #endregion

        #region Constructor
        public HRSettingsViewModel(INavigation navigation)
        {
            _navigation = navigation;
            // Device.OnPlatform takes its arguments in iOS, Android, WinPhone order, so this is
            // true on iOS and Windows Phone and false on Android.
            isIOS = Device.OnPlatform(true, false, true);

            OnTapCommand = new Command(() =>
            {
                MessagingCenter.Send(this, "Hamburger");
            });
        }
        #endregion

        #region Properties
        public ObservableCollection<HRProfileFieldListItem> HRFieldList
        {
            get { return _HRFieldList; }
            set { _HRFieldList = value; OnPropertyChanged("HRFieldList"); }
        }

        public ICommand OnTapCommand { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Lists the HR sections the user's options open.
        /// </summary>
        public async void LoadData()
        {
            try
            {
                // IsBusy is cleared as soon as the call returns, before the result is checked, so
                // the error return below also leaves it false.
                IsBusy = true;
                var result = await App.Context.GetHRUserOptions();
                IsBusy = false;
                // A failed code or missing data shows the error and leaves the current HRFieldList
                // unchanged.
                if (result._errorCode != ErrorCodes.OK || result.Data == null)
                {
                    DisplayError(result._errorCode);
                    return;
                }
                var options = result.Data;
                List<HRProfileFieldListItem> items = new List<HRProfileFieldListItem>();
                // Rows always come in this fixed order, one for each option flag that is set: if
                // only TimeOff and MyTeam are true, the list is PTO then My Team.
                // PersonalInformation shows the AccountInformation caption.
                if (options.MyCompany) items.Add(NewItem(AppResources.MyCompany));
                if (options.PersonalInformation) items.Add(NewItem(AppResources.AccountInformation));
                if (options.TimeOff) items.Add(NewItem(AppResources.PTO));
                if (options.BenefitsSummary) items.Add(NewItem(AppResources.Benefits));
                if (options.MyTeam) items.Add(NewItem(AppResources.MyTeam));
                HRFieldList = new ObservableCollection<HRProfileFieldListItem>(items);
            }
            catch (Exception ex)
            {
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        private HRProfileFieldListItem NewItem(string pCaption)
        {
            // New rows are unselected and transparent, the same pair RefreshOrderList restores
            // when a row is unselected.
            return new HRProfileFieldListItem() { cCaption = pCaption, bIsSelected = false, cColor = "Transparent" };
        }

        /// <summary>
        /// Selects or unselects the tapped row and lists the selected rows first.
        /// </summary>
        public void RefreshOrderList(HRProfileFieldListItem pSelectedItem)
        {
            try
            {
                if (pSelectedItem == null || HRFieldList == null)
                    return;
                pSelectedItem.bIsSelected = !pSelectedItem.bIsSelected;
                // The selected colour comes from the shared resource dictionary and is stored as a
                // hex string; if that entry is not a Color, the cast throws and the catch below
                // reports it.
                pSelectedItem.cColor = pSelectedItem.bIsSelected ? ((Color)CommonUI.App.MergedDictionary["TabSelectedBackground"]).ToHex() : "Transparent";

                // Trace with rows A,B,C,D: tapping B gives [B,A,C,D]; then tapping D keeps B,
                // appends D and gives [B,D,A,C]. Tapping B again gives [D,B,A,C], because an
                // unselected row keeps its place among the unselected ones.
                List<HRProfileFieldListItem> selected = HRFieldList.Where(i => i.bIsSelected && i != pSelectedItem).ToList();
                if (pSelectedItem.bIsSelected)
                    selected.Add(pSelectedItem);
                // When the tap unselected the row, it is already unselected at this point and is
                // picked up here in its current position.
                List<HRProfileFieldListItem> others = HRFieldList.Where(i => !i.bIsSelected).ToList();
                HRFieldList = new ObservableCollection<HRProfileFieldListItem>(selected.Concat(others));
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        #endregion
    }
}
