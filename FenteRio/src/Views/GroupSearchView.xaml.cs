using System.Collections.Generic;
using System.Collections.ObjectModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.ViewModels;
using Xamarin.Forms;

namespace FenteRio.Views
{
    /// <summary>
    /// Lists the values of one group for the transfer screens; the view model is the transfer
    /// screen's own GroupSearchViewModel, which tells it the value picked.
    /// </summary>
    public partial class GroupSearchView : ContentPage
    {
        private GroupSearchViewModel _viewModel;

        /// <param name="pLocationGroupList">the location groups to pick from, or null for all values of the group</param>
        /// <param name="pEmployeeSeq">the employee whose values are listed, or 0</param>
        public GroupSearchView(GroupSearchViewModel pViewModel, int pGroupNumber, int pPrimaryGroupNumber, int pPrimaryGroupValueSeq, ObservableCollection<GroupValue> pLocationGroupList, int pEmployeeSeq, List<GroupValue> pSelectedGroupValueList)
        {
            InitializeComponent();
            _viewModel = pViewModel;
            BindingContext = _viewModel;
            NavigationPage.SetBackButtonTitle(this, PortableResources.Resources.AppResources.Back);
            Appearing += async (sender, e) =>
            {
                await _viewModel.LoadGroupValues(pGroupNumber, pPrimaryGroupNumber, pPrimaryGroupValueSeq, pLocationGroupList, pEmployeeSeq, pSelectedGroupValueList);
            };
        }

        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            _viewModel.GroupValueSelected(e.Item as GroupValue);
        }
    }
}
