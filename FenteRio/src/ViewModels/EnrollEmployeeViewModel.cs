/*
 * Declares a view model class with no fields, whose parameterless constructor does nothing.
 */
using FenteRio.Data;

using FenteRio.Models;

using FenteRio.DataAccess.Helpers;

namespace FenteRio.ViewModels
{
    public class EnrollEmployeeViewModel
    {
        public EnrollEmployeeViewModel()
        {
        }
    }
}
