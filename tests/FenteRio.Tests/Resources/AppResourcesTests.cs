using System.Globalization;
using PortableResources.Resources;
using Xunit;

namespace FenteRio.Tests.Resources
{
    public class AppResourcesTests
    {
        /// <summary>
        /// The app sets AppResources.Culture from ILocalize; lookups must follow it and return the
        /// .resx text (the neutral English text where no satellite for that culture exists).
        /// </summary>
        [Fact]
        public void Lookup_FollowsCulture_AndReturnsResxText()
        {
            CultureInfo previous = AppResources.Culture;
            try
            {
                AppResources.Culture = new CultureInfo("de-DE");

                Assert.Equal("de-DE", AppResources.Culture.Name);
                Assert.Equal(AppResources.ResourceManager.GetString("ConfirmPasscode", AppResources.Culture), AppResources.ConfirmPasscode);
                Assert.Equal("Confirm Passcode", AppResources.ConfirmPasscode);
                Assert.Equal("Beacon found at Dock 1. Press the button to punch.",
                    string.Format(AppResources.Culture, AppResources.BeaconFound, "Dock 1"));
            }
            finally
            {
                AppResources.Culture = previous;
            }
        }
    }
}
