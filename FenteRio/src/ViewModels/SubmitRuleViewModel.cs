/*
 * Runs a yes/no question flow for submit rules. InitData loads the questions from App.Context and
 * selects the first one. Each Yes or No answer follows that question's iYesSeq or iNoSeq to the
 * question whose iSeq matches. Answered questions build up in AnswerList; the back command unwinds
 * it one step at a time, and SetAnswer trims it when the path returns to an earlier question.
 * Reaching a question with no next sequence posts AnswerList, emails the answers flagged bEmail
 * and shows that final node, while the SelectedSubmitRule setter derives ThisIsTheEnd and
 * ShowCloseButton.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;

using CommonUI.ViewModels;

using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.SubmitRuleModel;
using PortableResources.Resources;

namespace FenteRio.ViewModels
{
    public class SubmitRuleViewModel : BaseViewModel
    {
        SubmitRule _SelectedSubmitRule;
        bool _ThisIsTheEnd = false;
        bool _ShowCloseButton = false;
        /// <summary>
        /// QuestionList holds every question loaded from the server; AnswerList holds the questions
        /// answered so far, in answer order, with the most recent last.
        /// </summary>
        List<SubmitRule> _QuestionList;
        List<SubmitRule> _AnswerList;
        bool _isYesNo;
        bool _isIOS;
        string _MenuTitle;

        public SubmitRuleViewModel(INavigation navigation)
        {
            try
            {
                CheckNetworkStatus();
                _navigation = navigation;
                // Device.OnPlatform takes its values in iOS, Android, Windows Phone order, so
                // isIOS is true on iOS and Windows Phone and false on Android.
                isIOS = Device.OnPlatform(true, false, true);
                IsYesNo = true;      // default

                QuestionList = new List<SubmitRule>();
                AnswerList = new List<SubmitRule>();

                OnTapCommand = new Command(() =>
                {
                    // fire message to SwipenGo directing to show Hamburger
                    MessagingCenter.Send(this, "Hamburger");
                });

                OnFakeBackCommand = new Command(() =>
                {
                    // With no answers recorded the user is on the first question, so back leaves
                    // the page.
                    if (AnswerList == null || AnswerList.Count == 0)
                    {
                        // navigate back if on first submit rule question
                        _navigation.PopAsync();
                    }
                    else
                    {
                        // undo question/answer and display previous
                        SubmitRule srPrev = new SubmitRule();
                        // The last answered question becomes current again and its answer is
                        // cleared, so removing it from AnswerList restores the path as it was
                        // before that answer.
                        srPrev = AnswerList[AnswerList.Count - 1]; //retrieve previous object
                        this.SelectedSubmitRule = srPrev; //also sets ThisIsTheEnd and ShowCloseButton
                        srPrev.iAnswer = 0; // reset answer
                        AnswerList.RemoveAt(AnswerList.Count - 1); // remove item from list
                    }
                });

                OnYesCommand = new Command(async () =>
                {
                    await SetAnswer((int)SrAnsEnum.Yes);
                });

                OnNoCommand = new Command(async () =>
                {
                    await SetAnswer((int)SrAnsEnum.No);
                });

                OnCloseCommand = new Command(() =>
                {
                    //remove PendedTransferView or PendedSwipenGoView
                    Page pg = _navigation.NavigationStack[_navigation.NavigationStack.Count - 2];
                    // The page just under this one is removed only when it is a SwipenGoView or
                    // GroupTransferView, so closing skips past it; the index needs at least two
                    // pages on the stack.
                    if ( (pg.GetType() == typeof(Views.SwipenGoView)) || (pg.GetType() == typeof(Views.GroupTransferView)) )
                        _navigation.RemovePage(pg);
                    //fire message to reload balance and sales counts
                    MessagingCenter.Send(this, "Hamburger");
                });
            }
            catch (System.Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Records the answer on the current question, appends that question to AnswerList, then
        /// looks up the next question by sequence. Example: answering Yes on seq 1 whose iYesSeq is
        /// 4 moves to the question with iSeq 4. If no question has that iSeq, the selection stays
        /// put while the answer remains in AnswerList.
        /// </summary>
        public async Task SetAnswer(int pAnswer)
        {
            SelectedSubmitRule.iAnswer = pAnswer; // store Yes/No answer
            AnswerList.Add(SelectedSubmitRule); // add to AnswerList

            // get the next question
            int iNextSeq = 0;
            // Any other answer value leaves iNextSeq at 0, which matches only a question whose
            // iSeq is 0.
            if (pAnswer == (int)SrAnsEnum.Yes)
                iNextSeq = SelectedSubmitRule.iYesSeq;
            else if (pAnswer == (int)SrAnsEnum.No)
                iNextSeq = SelectedSubmitRule.iNoSeq;

            foreach (SubmitRule sr in QuestionList)
            {
                if (sr.iSeq == iNextSeq)
                {
                    // Answers are posted only when both next sequences are zero.
                    if (sr.iYesSeq == 0 && sr.iNoSeq == 0) // this is the last question
                    {
                        IsBusy = true;
                        var result = await App.Context.PostSubmitRuleAnswers(AnswerList);
                        IsBusy = false;

                        // Success needs both the success code and Data equal to 1; anything else
                        // takes the failure branch.
                        if (result._errorCode == ErrorCodes.Success && result.Data == 1)
                        {
                            #region email responses
                            List<SubmitRule> srSend = new List<SubmitRule>();
                            // Only answers flagged bEmail are emailed, and the email call is
                            // skipped when there are none.
                            srSend = (from a in AnswerList // eliminate submit rules with email false
                                      where a.bEmail == true
                                      select a).ToList();
                            if (srSend != null && srSend.Count > 0)
                                await App.Context.SendSubmitRuleEmail(srSend);
                            #endregion

                            // The end node is shown only after a successful post, so on failure
                            // the user stays on the current question.
                            SelectedSubmitRule = sr;
                        }
                        else
                        {
                            // Removing the entry added at the top lets the same question be
                            // answered again without leaving a duplicate in AnswerList.
                            AnswerList.RemoveAt(AnswerList.Count - 1); // drop current answer so it can be answered again
                            DisplayError(AppResources.UnexpectedErrorMsg);
                        }
                    }
                    else // display another question
                    {
                        // if the last question was answered No and current was answered Yes...reset AnswerList to exclude any No's after Yes
                        List<SubmitRule> srDedAnsList = new List<SubmitRule>();
                        // Copies answers until one matches the next question's iSeq, then replaces
                        // AnswerList with that prefix. Example: AnswerList holds seqs 1, 3, 5 and
                        // the next question is seq 3, so AnswerList becomes just seq 1. Without a
                        // match AnswerList is left whole.
                        foreach (SubmitRule a in AnswerList)
                        {
                            if (a.iSeq == sr.iSeq)
                            {
                                this.AnswerList = srDedAnsList;
                                break;
                            }
                            srDedAnsList.Add(a);
                        }
                        SelectedSubmitRule = sr;
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Declared async void so a view can call it without awaiting; exceptions are caught inside
        /// InitData. It does nothing once _terminatePage is set, and IsBusy is raised for the
        /// duration of the load.
        /// </summary>
        public async void LoadData()
        {
            if (_terminatePage)
            {
                return;
            }
            IsBusy = true;
            await InitData();
            IsBusy = false;
        }

        async Task InitData()
        {
            try
            {
                // get lookup from server
                var result = await App.Context.GetSubmitRuleQuestions();
                // On a non-success code nothing changes, so on first load SelectedSubmitRule stays
                // null.
                if (result._errorCode == ErrorCodes.Success)
                {
                    // The first question in server order starts the flow.
                    QuestionList = result.DataList.ToList();
                    if (QuestionList != null && QuestionList.Count > 0)
                    {
                        SelectedSubmitRule = QuestionList[0];
                    }
                    else
                    {
                        // A placeholder with iSeq -1 and both next sequences 0 is treated by the
                        // setter as an end node, so the page shows the message with its
                        // end-of-flow controls.
                        SubmitRule sr = new SubmitRule();
                        sr.iSeq = -1;
                        sr.cQuestion = "No questions available.";
                        sr.iQuestionType = 0;
                        sr.iAnswer = 0;
                        sr.iYesSeq = 0;
                        sr.iNoSeq = 0;
                        sr.cRule = "";
                        SelectedSubmitRule = sr;
                    }
                }
            }
            catch (System.Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        public SubmitRule SelectedSubmitRule
        {
            get
            {
                return _SelectedSubmitRule;
            }

            set
            {
                _SelectedSubmitRule = value;
                // The value must not be null, since its sequence fields are read here. A node
                // counts as an end if either next sequence is 0, which is a wider test than the
                // both-zero check SetAnswer uses before posting.
                if (value.iYesSeq == 0 || value.iNoSeq == 0) // this is an end node...set ThisIsTheEnd to gather email address
                {
                    ThisIsTheEnd = true;
                    // ShowBackButton is read only at this moment and raises no change notice, so
                    // it has to be set before an end node is selected.
                    ShowCloseButton = (this.ShowBackButton == true ? true : false);
                }
                else
                {
                    ThisIsTheEnd = false;
                    ShowCloseButton = false;
                }

                OnPropertyChanged("SelectedSubmitRule");
            }
        }
        public bool ThisIsTheEnd
        {
            get { return _ThisIsTheEnd; }
            set
            {
                _ThisIsTheEnd = value;
                OnPropertyChanged("ThisIsTheEnd");
            }
        }
        public bool ShowCloseButton
        {
            get { return _ShowCloseButton; }
            set
            {
                _ShowCloseButton = value;
                OnPropertyChanged("ShowCloseButton");
            }
        }
        // Whether the page shows the header's back button; the close button follows it on an end node.
        public bool ShowBackButton { get; set; }
        public List<SubmitRule> QuestionList
        {
            get { return _QuestionList; }
            set { _QuestionList = value; OnPropertyChanged("QuestionList"); }
        }
        /// <summary>
        /// Add and RemoveAt on the list raise no notice; only assigning a new list, as the trimming
        /// in SetAnswer does, raises one.
        /// </summary>
        public List<SubmitRule> AnswerList
        {
            get { return _AnswerList; }
            set { _AnswerList = value; OnPropertyChanged("AnswerList"); }
        }
        public bool IsYesNo
        {
            get { return _isYesNo; }
            set
            {
                _isYesNo = value;
                OnPropertyChanged("IsYesNo");
            }
        }
        public bool isIOS
        {
            get { return _isIOS; }
            set
            {
                _isIOS = value;
                OnPropertyChanged("isIOS");
            }
        }
        public string MenuTitle
        {
            get { return _MenuTitle; }
            set
            {
                _MenuTitle = value;
                OnPropertyChanged("MenuTitle");
            }
        }

        #region ICommands
        /// <summary>
        /// OnTapCommand and OnCloseCommand both send the "Hamburger" message, with this view model
        /// as the sender.
        /// </summary>
        public ICommand OnTapCommand { get; protected set; }
        public ICommand OnYesCommand { get; protected set; }
        public ICommand OnNoCommand { get; protected set; }
        public ICommand OnFakeBackCommand { get; protected set; }
        public ICommand OnCloseCommand { get; protected set; }
        #endregion
    }
}
