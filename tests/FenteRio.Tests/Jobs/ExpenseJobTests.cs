/*
 * Signs jdoe in and checks that the expense page lists his sheets newest month first, with the
 * total and status of each.
 */
using System.Linq;
using System.Threading.Tasks;
using CommonUI.Views;
using Xunit;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The employee's expense sheets, loaded with the session for the signed-in
    /// employee (Expense/GetExpenseSheet).
    /// </summary>
    [Collection("Android host")]
    public class ExpenseJobTests
    {
        [Fact]
        public async Task AnEmployeeSeesHisOwnExpenseSheetsWithTheirTotals()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneExpense", "jdoe", "Punch2026!");
            ExpenseView page = p.Open(() => new ExpenseView());
            // Waits until the page has rows, since the sheets load after it opens.
            var rows = await p.RowsWhen(page, r => r.Count > 0);

            // The month label is the part of a row's text before two spaces.
            Assert.Equal(new[] { "November 2026", "October 2026" }, rows.Select(r => r.Text.Split("  ")[0]));
            Assert.Contains("98.90", rows[0].Text);
            Assert.EndsWith("Approved", rows[0].Detail);
            Assert.EndsWith("Open", rows[1].Detail);
        }
    }
}
