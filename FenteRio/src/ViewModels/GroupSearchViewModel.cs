using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.GroupModel;
using PortableResources.Resources;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    /// <summary>
    /// Search page for the values of one group, shared by the group and team transfer screens.
    /// The transfer screen keeps one instance and listens to SelectedGroupClicked, raised with
    /// the picked GroupValue as sender; GroupSearchView loads the values of the group it opens
    /// for (following the linkage to the primary group's value, or limited to the location
    /// groups it is given).
    /// </summary>
    public class GroupSearchViewModel : BaseViewModel
    {
        #region Fields
        private bool _showGroupDefaults;
        private string _date;
        private List<GroupValue> _allGroupValues = new List<GroupValue>();
        private ObservableCollection<GroupValue> _GroupValueList;
        private string _SearchText;
        #endregion

        /// <summary>
        /// Raised when a value is picked; the sender is the GroupValue.
        /// </summary>
        public event EventHandler SelectedGroupClicked;

        #region Constructor
        /// <param name="pShowGroupDefaults">the employee's default (home) value of the group is listed first</param>
        /// <param name="pDate">the day the values are looked up for (MM/dd/yyyy)</param>
        public GroupSearchViewModel(INavigation navigation, bool pShowGroupDefaults, string pDate)
        {
            _navigation = navigation;
            _showGroupDefaults = pShowGroupDefaults;
            _date = pDate;

            SearchAction = new Command(() => Filter());
        }
        #endregion

        #region Properties
        public ObservableCollection<GroupValue> GroupValueList
        {
            get { return _GroupValueList; }
            set { _GroupValueList = value; OnPropertyChanged("GroupValueList"); }
        }

        public string SearchText
        {
            get { return _SearchText; }
            set { _SearchText = value; OnPropertyChanged("SearchText"); Filter(); }
        }

        public ICommand SearchAction { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the values of pGroupNumber. A location list, when given, is the list; otherwise the
        /// values come from GetCurrentGroupValues, linked to the primary group's value when the
        /// group is a secondary one.
        /// </summary>
        public async Task LoadGroupValues(int pGroupNumber, int pPrimaryGroupNumber, int pPrimaryGroupValueSeq, ObservableCollection<GroupValue> pLocationGroupList, int pEmployeeSeq, List<GroupValue> pSelectedGroupValueList)
        {
            try
            {
                SearchText = "";
                if (pLocationGroupList != null)
                {
                    _allGroupValues = pLocationGroupList.ToList();
                }
                else
                {
                    IsBusy = true;
                    var result = await App.Context.GetCurrentGroupValues<GroupValue>(pGroupNumber, CheckNetworkConnection(), pPrimaryGroupNumber, pPrimaryGroupValueSeq, false, false, pEmployeeSeq);
                    IsBusy = false;
                    if (result._errorCode == ErrorCodes.OK && result.DataList != null)
                    {
                        _allGroupValues = result.DataList.ToList();
                    }
                    else
                    {
                        _allGroupValues = new List<GroupValue>();
                        DisplayError(result._errorCode);
                    }
                }

                // The value chosen before (or the employee's default) is listed first.
                GroupValue current = pSelectedGroupValueList?.FirstOrDefault(g => g.iGroupNumber == pGroupNumber && g.iGroupValueSeq > 0);
                if (current != null && _showGroupDefaults)
                {
                    GroupValue listed = _allGroupValues.FirstOrDefault(g => g.iGroupValueSeq == current.iGroupValueSeq);
                    if (listed != null)
                    {
                        _allGroupValues.Remove(listed);
                        _allGroupValues.Insert(0, listed);
                    }
                }
                Filter();
            }
            catch (Exception ex)
            {
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        private void Filter()
        {
            string text = (SearchText ?? "").Trim();
            GroupValueList = new ObservableCollection<GroupValue>(text.Length == 0 ? _allGroupValues
                : _allGroupValues.Where(g => (g.cGroupValue ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0
                    || (g.cGroupValueDescription ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0));
        }

        /// <summary>
        /// The user picked a value: the transfer screen is told, and the search page closes.
        /// </summary>
        public async void GroupValueSelected(GroupValue pGroupValue)
        {
            try
            {
                if (pGroupValue == null)
                    return;
                SelectedGroupClicked?.Invoke(pGroupValue, EventArgs.Empty);
                await _navigation.PopAsync();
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
