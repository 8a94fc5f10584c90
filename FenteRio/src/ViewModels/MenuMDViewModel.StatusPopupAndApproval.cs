using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using PortableResources.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    public partial class MenuMDViewModel : DashboardViewModel
    {
        #region "--- Data Properties"
        #region "--- PopupMenu"

        public CommonUI.Controls.RensaLio.PickerItem SelectedStatus
        {
            get
            {
                return _selectedStatus;
            }
            set
            {
                // The first assignment, from null, only notifies. Later changes call
                // refreshAfterStatus before OnPropertyChanged, so the refresh already sees the new
                // value while listeners hear of it only afterwards.
                bool init = true;
                if (_selectedStatus != value)
                {
                    if (_selectedStatus != null) init = false;
                    _selectedStatus = value;
                    if (!init)
                    {
                        refreshAfterStatus();
                    }
                    OnPropertyChanged("SelectedStatus");
                }
            }
        }
        public ObservableCollection<CommonUI.Controls.RensaLio.PickerItem> StatusList
        {
            get
            {
                return _StatusList;
            }
            set
            {
                _StatusList = value;
                OnPropertyChanged("StatusList");
            }
        }

        public List<CommonUI.Controls.RensaLio.PickerItem> PTODetailStatusPickerList
        {
            get
            {
                return _PTODetailStatusPickerList;
            }
            set
            {
                _PTODetailStatusPickerList = value;
                OnPropertyChanged("PTODetailStatusPickerList");
            }
        }

        public bool isShowPopUp
        {
            get
            {
                return _isShowPopUp;
            }
            set
            {
                _isShowPopUp = value;
                OnPropertyChanged("isShowPopUp");
            }
        }

        public bool isShowPopUp_PTONote
        {
            get
            {
                return _isShowPopUp_PTONote;
            }
            set
            {
                _isShowPopUp_PTONote = value;
                OnPropertyChanged("isShowPopUp_PTONote");
            }
        }

        public string EmployeeCommentNote
        {
            get
            {
                return _EmployeeCommentNote;
            }
            set
            {
                _EmployeeCommentNote = value;
                OnPropertyChanged("EmployeeCommentNote");
            }
        }

        public string SupervisorCommentNote
        {
            get
            {
                return _SupervisorCommentNote;
            }
            set
            {
                _SupervisorCommentNote = value;
                OnPropertyChanged("SupervisorCommentNote");
            }
        }


        public ICommand CalendarArrowClicked { get; protected set; }
        public ICommand SelectedCalDateAction { get; set; }

        public ICommand SelectApproveAction { get; protected set; }
        public ICommand SelectDeclineAction { get; protected set; }
        public ICommand ApproveSelectedAction { get; protected set; }
        public ICommand DeclineSelectedAction { get; protected set; }
        public ICommand CancelAction { get; protected set; }
        public ICommand UndoAction { get; protected set; }
        public ICommand UndoSelectedAction { get; protected set; }
        public ICommand SelectAllAction { get; protected set; }
        public ICommand DeselectAllAction { get; protected set; }
        public ICommand CloseApproveOption { get; protected set; }
        public ICommand CalendarSchStatusAction { get; set; }


        // ScheduleItem, DashBoardTaps and SingleDateSchedule: DashboardViewModel's, inherited (the same classes).

        private bool IsPendingBelowApprovalLevel(TimeOffRequest pRequest)
        {
            // True only for a Pending request whose iApprovalLevel is lower than
            // PayCodeRequestApprovalLevel. Equal levels give false.
            return pRequest.iStatus == (int)ScheduleRequestStatus.Pending && PayCodeRequestApprovalLevel > pRequest.iApprovalLevel;
        }

        private bool HasSelectedStatus(TimeOffRequest pRequest)
        {
            // SelectedStatus must be set; on null this throws.
            return pRequest.iStatus == SelectedStatus.ID;
        }

        #endregion
        #endregion
        /// <summary>
        /// async void with nothing awaited, so it runs to the end before returning. Every exception
        /// is caught here, since none could reach a caller.
        /// </summary>
        public async void SelectApproveActionc()
        {
            try
            {
                List<string> SelectedSchRecords = new List<string>();
                if (SelectedScheduleGrouped != null)
                    foreach (var g in SelectedScheduleGrouped)
                        foreach (var item in g.GroupItems)
                        {
                            // A long-pressed item counts as selected even when its IsSelected is
                            // false. An item that is both selected and long-pressed is added once.
                            if (item.IsSelected || (selectedLongPressItem != null && selectedLongPressItem.iScheduleSeq == item.iScheduleSeq))
                                SelectedSchRecords.Add(item.iScheduleSeq.ToString());
                        }

                // get selected schedule s
                if (SelectedSchRecords.Count > 0)
                {   
                    // Noted confirms as an approval. Any other pStatus sends no message, so
                    // nothing happens on the view.
                    if (pStatus == ScheduleRequestStatus.Pending || pStatus == ScheduleRequestStatus.Noted)  Xamarin.Forms.MessagingCenter.Send(this, "ConfirmApprove", SelectedSchRecords.Count); 
                    else if (pStatus == ScheduleRequestStatus.Declined)        Xamarin.Forms.MessagingCenter.Send(this, "ConfirmDecline", SelectedSchRecords.Count);
                    else if (pStatus == ScheduleRequestStatus.UndoRequested)   Xamarin.Forms.MessagingCenter.Send(this, "ConfirmUndo", SelectedSchRecords.Count);
                }
                else
                {
                    // With nothing selected, Noted and any unlisted status send no error message.
                    if (pStatus == ScheduleRequestStatus.Pending)        Xamarin.Forms.MessagingCenter.Send(this, "SelectApproveError");
                    else if (pStatus == ScheduleRequestStatus.Declined)  Xamarin.Forms.MessagingCenter.Send(this, "SelectDeclineError");
                    else if (pStatus == ScheduleRequestStatus.UndoRequested)   Xamarin.Forms.MessagingCenter.Send(this, "SelectUndoError");
                }
            }
            catch (Exception ex)
            {
                // The user sees the generic message; the exception itself goes to PostError.
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }

        }

    }


}
