/*
 * Checks how the punch questionnaire branches. Each test signs in under its own name and opens
 * SubmitRuleView on a test screen, then waits for question 1. It answers through the view model's
 * Yes and No commands and follows SelectedSubmitRule.iSeq through the seeded question tree. A yes
 * on question 1 jumps to closing entry 3. Two noes go through question 2 to closing entry 4 and
 * leave a questionnaire message for the supervisor. The last test turns the network off so a post
 * fails, then checks that the question does not advance and that the retry records only one
 * answer.
 */
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.ViewModels;
using FenteRio.Views;
using Xunit;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The punch questionnaire (SubmitRuleView, the "Submit Rules" key or the page after a punch
    /// out) against the server stand-in: yes/no answers follow the question tree and are posted.
    /// </summary>
    [Collection("Android host")]
    public class PunchSubmitRuleTests
    {
        /// <summary>Opens the questionnaire and waits for its first question.</summary>
        private static async Task<SubmitRuleViewModel> OpenAsync(LoginJobFixture f, PunchJobTests.Screen pScreen)
        {
            // Show builds and displays the view through the screen helper, and the view's
            // constructor sets the BindingContext read next.
            SubmitRuleView view = pScreen.Show(() => new SubmitRuleView { Title = "Submit Rules" });
            SubmitRuleViewModel vm = (SubmitRuleViewModel)view.BindingContext;
            // iSeq is read on the UI thread, and the null-conditional covers the time before the
            // rules have loaded.
            await PunchJobTests.Until(() => f.OnUi(() => vm.SelectedSubmitRule?.iSeq) == 1, "the first question is shown");
            return vm;
        }

        [Fact]
        public async Task AYesToTheFirstQuestionEndsTheQuestionnaireAndPostsTheAnswer()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            // Signing in comes after the fixture has started and before the page opens, because
            // the questionnaire loads its rules as that user.
            await PunchJobTests.SignInAsync(f, "phoneRules");
            using PunchJobTests.Screen screen = new PunchJobTests.Screen(f);
            SubmitRuleViewModel vm = await OpenAsync(f, screen);
            // The text of question 1 comes from the server's seeded rules.
            Assert.Equal("Did you take your full meal break?", vm.SelectedSubmitRule.cQuestion);

            f.OnUi(() => vm.OnYesCommand.Execute(null));

            // Sequence 3 is where a yes on question 1 leads, and ThisIsTheEnd marks it as the
            // final step.
            await PunchJobTests.Until(() => f.OnUi(() => vm.SelectedSubmitRule.iSeq) == 3, "the closing text is shown");
            Assert.True(f.OnUi(() => vm.ThisIsTheEnd));
            // A yes on the first question creates no supervisor message with this subject.
            Assert.Empty(f.Server.State.Seed.companies[0].messages.Where(m => m.subject == "Punch questionnaire"));
        }

        [Fact]
        public async Task ANoToTheEmailQuestionTellsTheSupervisor()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await PunchJobTests.SignInAsync(f, "phoneRulesNo");
            var oLog = new System.Collections.Concurrent.ConcurrentQueue<string>();
            // Server log lines are captured from here on. The server may log from its own threads,
            // hence the concurrent queue.
            f.Server.State.Log = s => oLog.Enqueue(s);
            using PunchJobTests.Screen screen = new PunchJobTests.Screen(f);
            SubmitRuleViewModel vm = await OpenAsync(f, screen);

            f.OnUi(() => vm.OnNoCommand.Execute(null));
            // A no on question 1 moves to question 2, not to a closing entry.
            await PunchJobTests.Until(() => f.OnUi(() => vm.SelectedSubmitRule.iSeq) == 2, "the second question is shown");
            f.OnUi(() => vm.OnNoCommand.Execute(null));

            // A second no ends at closing entry 4.
            await PunchJobTests.Until(() => f.OnUi(() => vm.SelectedSubmitRule.iSeq) == 4, "the closing text is shown");
            var oMessage = f.Server.State.Seed.companies[0].messages.Single(m => m.subject == "Punch questionnaire");
            // The message is addressed to sequence 102, the supervisor the seeded data assigns.
            Assert.Equal(102, oMessage.toEmployeeSeq);
            // The e-mail is logged after the answer is posted, so the log is polled. The line
            // quotes the question that got the no.
            await PunchJobTests.Until(() => oLog.Any(l => l.StartsWith("[server] e-mail to Mary Smith about John Doe's punch questionnaire: Did your supervisor approve the shortened break? no")), "the answers are e-mailed");
        }

        [Fact]
        public async Task AnAnswerNotPostedWhileTheNetworkIsOffIsPostedOnceWhenTappedAgain()
        {
            // The phone holds the app from its start, as the phone stand-in's program does.
            using FenteRio.Device.Phone phone = new FenteRio.Device.Phone(System.IO.TextWriter.Null);
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await PunchJobTests.SignInAsync(f, "phoneRulesOffline");
            using PunchJobTests.Alerts alerts = new PunchJobTests.Alerts();
            using PunchJobTests.Screen screen = new PunchJobTests.Screen(f);
            SubmitRuleViewModel vm = await OpenAsync(f, screen);
            try
            {
                // With the network off, the answer's post to the server fails.
                FenteRio.Device.Network.Set("off");
                f.OnUi(() => vm.OnYesCommand.Execute(null));
                // The failed post shows the generic error alert, not a move to the next question.
                await alerts.Expect(PortableResources.Resources.AppResources.Error + ": " + PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                // Still on question 1, so the failed answer did not advance the tree.
                Assert.Equal(1, f.OnUi(() => vm.SelectedSubmitRule.iSeq));

                FenteRio.Device.Network.Set("on");
                // The same Yes is tapped again, now with the network on.
                f.OnUi(() => vm.OnYesCommand.Execute(null));

                await PunchJobTests.Until(() => f.OnUi(() => vm.SelectedSubmitRule.iSeq) == 3, "the closing text is shown");
                // AnswerList has a single entry, so the failed attempt left no duplicate answer.
                Assert.Single(f.OnUi(() => vm.AnswerList));
            }
            finally
            {
                // Restored in finally even when an assertion fails, so the next test in the
                // collection starts online.
                FenteRio.Device.Network.Set("on");
            }
        }
    }
}
