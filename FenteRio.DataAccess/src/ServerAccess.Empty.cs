namespace FenteRio.DataAccess
{
#pragma warning disable CS1591, CS1573, CS0419, CS1658, CS0168, CA1416

    using Microsoft.AppCenter.Crashes;
    using FenteRio.Data;
    using FenteRio.Data.Enumerations;
    using FenteRio.Data.Models.AuthenticationModel;
    using FenteRio.Data.Models.Base.ProfileModel;
    using FenteRio.Data.Models.Base.WebApiModel;
    using FenteRio.Data.Models.ClockInModel;
    using FenteRio.Data.Models.EmployeeModel;
    using FenteRio.Data.Models.WebApiModel;
    using System.Net.Http;
    using System.Security.Cryptography;

    /// <summary>
    /// Server Access
    /// </summary>
    internal partial class ServerAccess
    {
    }
#pragma warning restore CS1591, CS1573, CS0419, CS1658, CS0168, CA1416
}
