using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;

namespace CommonUI.Views
{
    /// <summary>
    /// The employee's FMLA cases.
    /// </summary>
    public class FmlaView : ListPage
    {
        private readonly FunctionKey _functionKeyObj;

        public FmlaView(FunctionKey pFunctionKeyObj)
        {
            _functionKeyObj = pFunctionKeyObj;
            Title = AppResources.FMLA;
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var response = await App.Context.GetFMLACases();
            if (response._errorCode != ErrorCodes.Success || response.DataList == null)
            {
                ShowError(response._errorCode);
                return null;
            }

            return response.DataList.Select(c => new ListRow
            {
                Text = c.cCaseID + "  " + c.cDescript,
                Detail = FormatDate(c.dStart)
            });
        }
    }
}
