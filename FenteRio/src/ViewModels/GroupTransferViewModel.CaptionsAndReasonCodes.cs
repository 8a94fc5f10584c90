/*
 * Fills group captions and checks reason codes for the group transfer view model.
 * UpdateGroupCaption copies one of twenty caption fields of a function key into the zero-based
 * GroupCaption slot for a one-based group number. ValidateReasoncode finds a reason code in
 * _reasonCodeMsgList and its picker item, and stores both as the current selection. Both methods
 * pass any exception to PostError instead of throwing.
 */
using CommonUI.Controls.RensaLio;
using CommonUI.ViewModels;
using FenteRio.Data.Models.Base.FunctionKeyModel;
using FenteRio.Data.Models.ReasonModel;
using System;
using System.Linq;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    public partial class GroupTransferViewModel : BaseViewModel
    {
        #region Methods
        /// <summary>
        /// GroupNumber is one-based and GroupFunctionKey supplies the text; for example, group 3
        /// writes cGroupMsg3 into GroupCaption[2].
        /// </summary>
        public void UpdateGroupCaption(int GroupNumber, FunctionKey GroupFunctionKey)
        {
            try
            {
                // A number outside 1 to 20 matches no case, so no caption is written, but the
                // lines below still read GroupCaption[GroupNumber - 1].
                switch (GroupNumber)
                {
                    case 1:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg1;
                        break;
                    case 2:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg2;
                        break;
                    case 3:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg3;
                        break;
                    case 4:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg4;
                        break;
                    case 5:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg5;
                        break;
                    case 6:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg6;
                        break;
                    case 7:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg7;
                        break;
                    case 8:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg8;
                        break;
                    case 9:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg9;
                        break;
                    case 10:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg10;
                        break;
                    case 11:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg11;
                        break;
                    case 12:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg12;
                        break;
                    case 13:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg13;
                        break;
                    case 14:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg14;
                        break;
                    case 15:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg15;
                        break;
                    case 16:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg16;
                        break;
                    case 17:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg17;
                        break;
                    case 18:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg18;
                        break;
                    case 19:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg19;
                        break;
                    case 20:
                        GroupCaption[GroupNumber - 1] = GroupFunctionKey.cGroupMsg20;
                        break;
                }
                // If the copied caption is null, Length throws and the exception goes to PostError
                // with the slot left null.
                if (GroupCaption[GroupNumber - 1].Length > 0)
                {
                    GroupCaption[GroupNumber - 1] = GroupCaption[GroupNumber - 1].Trim();
                }

            }
            catch (Exception ex)
            {
                // The error is reported, not thrown, so callers get no signal that the caption was
                // not updated.
                PostError(ex);
            }
        }
        
        /// <summary>
        /// Returns true only when both the reason code and its picker item are found; the two
        /// selection properties are set as a side effect either way.
        /// </summary>
        public bool ValidateReasoncode(string sReasonCode)
        {
            bool isMatched = false;
            try
            {
                // When the list is null, both selections keep their earlier values and the result
                // is false.
                if(_reasonCodeMsgList != null)
                {
                    // SingleOrDefault yields null when nothing matches and throws if two entries
                    // share the code, which lands in the catch below.
                    SelectedReasonCode = _reasonCodeMsgList.SingleOrDefault(r => r.cReasonCode == sReasonCode);
                    // The picker item is matched by ID against iReasonSeq, so code "A" with
                    // sequence 3 selects the item whose ID is 3; a null SelectedReasonCode makes
                    // the predicate false for every item.
                    SelectedReasonCodePickerItem = ReasonCodePickerItemList.SingleOrDefault(r => SelectedReasonCode != null && r.ID == SelectedReasonCode.iReasonSeq);
                    if(SelectedReasonCode != null && SelectedReasonCodePickerItem != null)
                    {
                        isMatched = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here can leave SelectedReasonCode already updated while the result
                // stays false.
                PostError(ex);
            }
            return isMatched;
        }
        #endregion
    }
}
