using System.Linq;
using System.Threading.Tasks;
using Xunit;
using static FenteRio.Tests.Jobs.PunchJobTests;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The supervisor's employee list the team pages pick members from: the sign-in downloads
    /// the team into the phone's store (App.InitializeApp), as the app joins it.
    /// </summary>
    [Collection("Android host")]
    public class TeamEmployeeListJobTests
    {
        [Fact]
        public async Task TheSupervisorsSignInKeepsItsTeamOnThePhone()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 9, 0);

            await SignInAsync(f, "phoneTeamList", "msmith", "Super2026!");

            await Until(() => App.Context.GetEmployeeListTask?.IsCompleted == true, "the employee list is downloaded and kept");
            var oKept = await App.Context.GetPagedEmployeeList();
            Assert.Equal(new[] { 101, 102, 103 }, oKept.DataList.Select(e => e.iSeq).OrderBy(n => n).ToArray());
        }
    }
}
