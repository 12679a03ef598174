/*
 * Checks the screen and console output that the shared host captured when it first started the
 * app, before any test ran a command.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace TaradodatApp.Tests
{
    [Collection("Phone")]
    public class StartTests
    {
        readonly PhoneFixture _phone;

        public StartTests(PhoneFixture phone)
        {
            _phone = phone;
        }

        [Fact]
        public void StartListsEveryChannelByArabicNameWithAllFiltersAndOneInterstitial()
        {
            var lines = PhoneFixture.Lines(_phone.StartScreen);
            // Cards must come sorted by Arabic name, each line holding the fields in the order
            // Screen joins them.
            var expected = _phone.Channels.OrderBy(channel => channel.ch_name_ar)
                .Select(channel => $"{channel.ch_frequency} | {channel.ch_name_ar} | البلد: | {channel.ch_country} | التصنيف: | {channel.ch_category}");
            Assert.Equal(expected, lines.Where(line => line.Contains(" | البلد: | ")));

            Assert.Equal("الكل", PhoneFixture.BoxUnder(_phone.StartScreen, "- البلد -"));
            Assert.Equal("الكل", PhoneFixture.BoxUnder(_phone.StartScreen, "- التصنيف -"));

            var mainPage = _phone.Phone.Navigation.RootPage;
            // The banner is not visible at start, and the MTAdView stub fails every load.
            Assert.False(mainPage.FindByName<View>("bnnerAdControl").IsVisible);
            // Exactly one interstitial line was printed while starting.
            Assert.Single(PhoneFixture.Lines(_phone.StartOutput), line => line.StartsWith("[interstitial ad:"));
        }
    }
}
