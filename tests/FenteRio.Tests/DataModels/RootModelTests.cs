/*
 * Checks two derived model values: an accrual's pay code text, and a group filled from its base
 * server model.
 */
using FenteRio.Data.Models.AccrualModel;
using Xunit;
using BaseGroup = FenteRio.Data.Models.Base.GroupModel.Group;
using Group = FenteRio.Data.Models.GroupModel.Group;

namespace FenteRio.Tests.DataModels
{
    public class RootModelTests
    {
        [Fact]
        public void AccrualPaycodeShowsCodeAndTrimmedExpenseCode()
        {
            var accrual = new Accrual { nPayCode = 12, cExpCode = " VAC " };

            // The pay code number is followed by the expense code in brackets with its spaces
            // trimmed: 12 and " VAC " give "12[VAC]".
            Assert.Equal("12[VAC]", accrual.cPaycode);
        }

        [Fact]
        public void GroupConvertedFromBaseCarriesTheServerRow()
        {
            var group = new Group();

            // The number, caption and type of the base group are copied onto this group.
            group.ConvertedFromBase(new BaseGroup { iGroupNumber = 3, cGroupCaption = "Job", sGroupType = "P" });

            Assert.Equal(3, group.iGroupNumber);
            Assert.Equal("Job", group.cGroupCaption);
            Assert.Equal("P", group.sGroupType);
        }
    }
}
