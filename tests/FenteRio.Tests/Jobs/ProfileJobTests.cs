/*
 * Drives the employee profile page through its view model while signed in. Each test opens the
 * page and waits until its fields and photo have loaded. It edits fields on the UI thread and taps
 * Save, reading back the message the view model sends under "SaveProfile". The constructor points
 * the shared clock storage path at a new temp folder and Dispose restores it, so the photo check
 * only sees files this test wrote. A test opens the page before each Save check, and opening it
 * again reads back what the server kept.
 */
using System;
using System.Threading.Tasks;
using FenteRio.ViewModels;
using FenteRio.Views;
using PortableResources.Resources;
using Xamarin.Forms;
using Xunit;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The employee profile (function key 78): EmployeeProfileView / EmployeeProfileViewModel
    /// signed in as jdoe against the server stand-in, the photo through the head's IImageProcess.
    /// </summary>
    [Collection("Android host")]
    public class ProfileJobTests : IDisposable
    {
        // The photo is kept in the app's storage folder, here a temp folder of the test's own.
        private readonly string _cStorage = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "profile-job-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the path as it was
        /// before the test replaced it. Dispose puts that value back.
        /// </summary>
        private readonly string _cStorageBefore = FenteRio.DataAccess.Tools.ClockFileStoragePath;

        public ProfileJobTests()
        {
            // The folder is created before the path points at it, because the profile load writes
            // the photo beneath it.
            System.IO.Directory.CreateDirectory(_cStorage);
            // This path is static, so changing it affects the whole process. The collection runs
            // its tests one at a time, so no other test sees this folder.
            FenteRio.DataAccess.Tools.ClockFileStoragePath = _cStorage;
        }

        public void Dispose()
        {
            // The path is restored before the delete. Any error from the delete is swallowed, so a
            // file still held open cannot fail the teardown.
            FenteRio.DataAccess.Tools.ClockFileStoragePath = _cStorageBefore;
            try { System.IO.Directory.Delete(_cStorage, true); } catch { }
        }

        /// <summary>The profile page as the app opens it, loaded (its photo too).</summary>
        private async Task<EmployeeProfileViewModel> OpenProfile(LoginJobFixture f)
        {
            // Registered before the page is built so that the photo load resolves the head's
            // IImageProcess.
            DependencyService.Register<global::CommonUI.Interface.IImageProcess, FenteRio.Droid.Interface.SelectImage>();
            // The view is created on the UI thread, and its constructor sets the BindingContext
            // that the next line casts.
            EmployeeProfileView page = f.OnUi(() => new EmployeeProfileView() { Title = "Profile" });
            EmployeeProfileViewModel vm = f.OnUi(() => (EmployeeProfileViewModel)page.BindingContext);
            // Loading counts as done only when all three hold. Waiting on fewer could let the test
            // read fields that are still empty.
            await PayJobTests.Until(f, () => vm.CanEditFields && vm.EmpImage != null && !vm.IsBusy);
            // The loaded photo is cached under the redirected folder. If it was written somewhere
            // else, or not at all, the test fails here.
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(_cStorage, "EmployeeImages", "101.DAT")));
            return vm;
        }

        /// <summary>Taps Save and returns the message the page shows.</summary>
        private static async Task<string> Save(LoginJobFixture f, EmployeeProfileViewModel vm)
        {
            // RunContinuationsAsynchronously keeps the awaiting test from continuing inline inside
            // the MessagingCenter callback on the UI thread.
            var shown = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            // Each call uses a new subscriber object, so the finally block removes exactly this
            // handler.
            object oSubscriber = new object();
            // The same message carries both the success text and each validation text.
            // TrySetResult keeps only the first message if more than one arrives.
            MessagingCenter.Subscribe<EmployeeProfileViewModel, string>(oSubscriber, "SaveProfile", (s, m) => shown.TrySetResult(m));
            try
            {
                f.OnUi(() => vm.SaveAction.Execute(null));
                // WhenAny returns whichever task finishes first. If the 20-second delay wins,
                // Assert.Same fails instead of the test hanging.
                Assert.Same(shown.Task, await Task.WhenAny(shown.Task, Task.Delay(TimeSpan.FromSeconds(20))));
                // Reading Result does not block here, because the assertion above proved the task
                // had already completed.
                return shown.Task.Result;
            }
            finally
            {
                // Without this, handlers would pile up across the several Save calls made in one
                // test.
                MessagingCenter.Unsubscribe<EmployeeProfileViewModel, string>(oSubscriber, "SaveProfile");
            }
        }

        [Fact]
        public async Task TheProfileIsShownAndItsContactAddressAndEmergencyContactAreSaved()
        {
            // await using disposes the signed-in fixture when the test ends, even if an assertion
            // fails.
            await using LoginJobFixture f = await PayJobTests.SignedInAsync("phoneProfile");
            EmployeeProfileViewModel vm = await OpenProfile(f);
            Assert.Equal("jdoe@mail.example", vm.ProfileEmail);
            Assert.Equal("E101", vm.EmpID);

            // All the edits are made in one UI-thread call, before Save reads them.
            f.OnUi(() =>
            {
                vm.ProfilePhone1 = "(212) 555-0199";
                vm.ProfileAddress1 = "12 Main St";
                vm.ProfileCity = "Albany";
                // The state is typed in lower case to check that saving normalizes it.
                vm.ProfileState = "ny";
                vm.ProfileZip = "12207";
                vm.ProfileContact = "Jane Doe";
                vm.ProfileEmergency = "212-555-0177";
                vm.ProfileRelationship = "Spouse";
            });
            Assert.Equal("Save successful!", await Save(f, vm));
            // A successful save writes the upper-cased state back into the view model.
            Assert.Equal("NY", vm.ProfileState);

            // Opened again, the profile shows what the server kept.
            EmployeeProfileViewModel again = await OpenProfile(f);
            // Comparing two arrays lets one assertion report every field that differs.
            Assert.Equal(new[] { "(212) 555-0199", "12 Main St", "Albany", "NY", "12207", "Jane Doe", "212-555-0177", "Spouse" },
                new[] { again.ProfilePhone1, again.ProfileAddress1, again.ProfileCity, again.ProfileState, again.ProfileZip, again.ProfileContact, again.ProfileEmergency, again.ProfileRelationship });
        }

        [Fact]
        public async Task AnInvalidEmailPhoneStateOrZipShowsItsMessageAndNothingIsSaved()
        {
            await using LoginJobFixture f = await PayJobTests.SignedInAsync("phoneProfileCheck");
            EmployeeProfileViewModel vm = await OpenProfile(f);

            // An address without an @ fails the email check.
            f.OnUi(() => vm.ProfileEmail = "jdoe.mail.example");
            Assert.Equal(AppResources.EmailValidationMsg, await Save(f, vm));
            // Email is required: blank is refused too.
            f.OnUi(() => vm.ProfileEmail = " ");
            Assert.Equal(AppResources.EmailValidationMsg, await Save(f, vm));

            // Once the email is valid again, a seven-digit number with no area code fails the US
            // phone check.
            f.OnUi(() => { vm.ProfileEmail = "john@mail.example"; vm.ProfilePhone2 = "555-0100"; });
            Assert.Equal(AppResources.USPhoneValidationMsg, await Save(f, vm));

            // An empty second phone passes, so the unknown state code is now the fault reported.
            f.OnUi(() => { vm.ProfilePhone2 = ""; vm.ProfileState = "XQ"; });
            Assert.Equal(AppResources.StateValidationMsg, await Save(f, vm));

            // With several faults the zip message is the one shown.
            f.OnUi(() => { vm.ProfilePhone1 = "12"; vm.ProfileZip = "122#07"; });
            // The state is still invalid, and the first phone and the zip are now invalid as well.
            Assert.Equal(AppResources.ZipCodeValidationMsg, await Save(f, vm));

            EmployeeProfileViewModel again = await OpenProfile(f);
            // Reopened after all the refused saves, the email is still the original one, which
            // shows none of them reached the server.
            Assert.Equal("jdoe@mail.example", again.ProfileEmail);
        }
    }
}
