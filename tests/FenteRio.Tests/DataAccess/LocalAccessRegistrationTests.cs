/*
 * Saves a registration through one DataContext and reads it back through a second context opened
 * on the same SQLite file. This shows that the row really reached the database. The first context
 * is disposed before the second opens. The file is deleted in finally whatever the outcome. The
 * second fact also shows that saving again leaves a single row holding the newer values.
 */
using System;
using System.Threading.Tasks;
using FenteRio.DataAccess;
using Xunit;
using BaseRegistration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.Tests.DataAccess
{
    /// <summary>
    /// The registration table of the local SQLite database, saved through LocalAccess and read
    /// back into a fresh context.
    /// </summary>
    [Collection("DataAccess")]
    public class LocalAccessRegistrationTests
    {
        [Fact]
        public async Task RegistrationSavedLocallyIsReadBackByANewContextOnTheSameDatabase()
        {
            string cDbPath;
            // The first context sits in its own using block, so its connection is closed before
            // the second context opens the file.
            using (var oFirst = new TempContext())
            {
                cDbPath = oFirst.DbPath;
                var oRegistration = new BaseRegistration
                {
                    cClientID = "ACME",
                    cDeviceID = "device-42",
                    cRegisterUserID = "jdoe",
                    cClientAppWebApiUri = "http://127.0.0.1:5080",
                    nAppType = 2,
                    lIsUser = true,
                    isProduction = true,
                    tVerifyTokenExpireDate = new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc),
                };
                await oFirst.Context.RefreshLocalRegistration(oRegistration);
            }

            try
            {
                using (var oSecond = new TempContext(cDbPath))
                {
                    // Clearing Registration means the values asserted below can only come from
                    // InitRegistrationContext reading the file.
                    oSecond.Context.Registration = null;
                    await oSecond.Context.InitRegistrationContext();

                    var oRead = oSecond.Context.Registration;
                    Assert.NotNull(oRead);
                    Assert.Equal("ACME", oRead.cClientID);
                    Assert.Equal("device-42", oRead.cDeviceID);
                    Assert.Equal("jdoe", oRead.cRegisterUserID);
                    Assert.Equal("http://127.0.0.1:5080", oRead.cClientAppWebApiUri);
                    Assert.Equal(2, oRead.nAppType);
                    Assert.True(oRead.lIsUser);
                    Assert.True(oRead.isProduction);
                    // DateTime equality compares ticks only, so this checks the stored moment; the
                    // Kind is not compared.
                    Assert.Equal(new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc), oRead.tVerifyTokenExpireDate);
                    // The registration read last is also kept for error reports.
                    Assert.Equal("ACME", LocalAccess.Registration.cClientID);
                }
            }
            finally
            {
                // Deletes the file even when an assertion fails; Delete resets the pool first so
                // no connection keeps it open.
                TempContext.Delete(cDbPath);
            }
        }

        [Fact]
        public async Task SavingAgainReplacesTheStoredRegistration()
        {
            string cDbPath;
            using (var oFirst = new TempContext())
            {
                cDbPath = oFirst.DbPath;
                await oFirst.Context.RefreshLocalRegistration(new BaseRegistration { cClientID = "OLD", cDeviceID = "d1" });
                await oFirst.Context.RefreshLocalRegistration(new BaseRegistration { cClientID = "NEW", cDeviceID = "d2" });
                // Two saves leave exactly one row, so each save replaces the stored registration
                // rather than appending to it.
                int iRows = await oFirst.Connection.Table<BaseRegistration>().CountAsync();
                Assert.Equal(1, iRows);
            }

            try
            {
                using (var oSecond = new TempContext(cDbPath))
                {
                    oSecond.Context.Registration = null;
                    await oSecond.Context.InitRegistrationContext();
                    // The reopened database returns the second save's values, "NEW" and "d2".
                    Assert.Equal("NEW", oSecond.Context.Registration.cClientID);
                    Assert.Equal("d2", oSecond.Context.Registration.cDeviceID);
                }
            }
            finally
            {
                TempContext.Delete(cDbPath);
            }
        }
    }
}
