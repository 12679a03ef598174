/*
 * Checks the rules of the filter popups and of search on the shared phone host. It covers how
 * cancel and OK treat a pending choice, that popup counts agree with the channels listed, and that
 * searching resets both filters. Each test starts from PhoneFixture.Run for a clean list. Later
 * steps then go through Phone.Run directly, so they build on the state the steps before them left.
 */
using System.Linq;
using Xunit;
using static TaradodatApp.Tests.PhoneFixture;

namespace TaradodatApp.Tests
{
    [Collection("Phone")]
    public class RuleTests
    {
        readonly PhoneFixture _phone;

        public RuleTests(PhoneFixture phone)
        {
            _phone = phone;
        }

        [Fact]
        public void AfterOnePopupIsCancelledTheOtherPopupsOkAppliesItsOwnChoice()
        {
            // Iraq was picked and then cancelled, so it must not be applied when the category
            // popup's OK is tapped; only the category filter takes effect.
            var screen = _phone.Run("tap - البلد -", "tap العراق", "tap الغاء", "tap - التصنيف -", "tap الرياضية", "tap حسنا");
            Assert.Equal("الرياضية", BoxUnder(screen, "- التصنيف -"));
            Assert.Equal(new[] { "اس اس سي الرياضية", "النيل للرياضة", "بي ان سبورت" }, CardNames(screen));

            // Same rule with the popups the other way round.
            screen = _phone.Run("tap - التصنيف -", "tap الاخبار", "tap الغاء", "tap - البلد -", "tap مصر", "tap حسنا");
            Assert.Equal("مصر", BoxUnder(screen, "- البلد -"));
            Assert.Equal(new[] { "النيل للرياضة", "سي بي سي" }, CardNames(screen));
        }

        [Fact]
        public void CancelChangesNothingOkWithNothingPickedKeepsTheCountryAndAllListsEveryChannel()
        {
            var iraq = new[] { "الشرقية", "العراقية", "كربلاء" };
            // Cancel after picking another country keeps the country applied earlier and its
            // cards.
            var screen = _phone.Run("tap - البلد -", "tap العراق", "tap حسنا", "tap - البلد -", "tap مصر", "tap الغاء");
            Assert.Equal("العراق", BoxUnder(screen, "- البلد -"));
            Assert.Equal(iraq, CardNames(screen));

            _phone.Phone.Run("tap - البلد -");
            // OK with nothing picked in the reopened popup keeps the current country instead of
            // clearing it.
            _phone.Phone.Run("tap حسنا");
            screen = _phone.Phone.Screen();
            Assert.Equal("العراق", BoxUnder(screen, "- البلد -"));
            Assert.Equal(iraq, CardNames(screen));

            _phone.Phone.Run("tap - البلد -");
            _phone.Phone.Run("tap الكل");
            _phone.Phone.Run("tap حسنا");
            // Choosing all and confirming lists every channel, counted against the fixture's
            // parsed data file.
            Assert.Equal(_phone.Channels.Count, CardNames(_phone.Phone.Screen()).Count);
        }

        [Fact]
        public void PopupCountsMatchTheChannelsThatChoosingThemLists()
        {
            var countries = FilterCounts(_phone.Run("tap - البلد -"));
            // The first row is all, counting every channel.
            Assert.Equal(("الكل", _phone.Channels.Count), countries[0]);
            // All and the other-countries row are skipped, since neither stands for one ch_country
            // value.
            foreach (var (name, count) in countries.Where(filter => filter.Name != "الكل" && filter.Name != "بلدان اخرى"))
            {
                Assert.Equal(_phone.Channels.Count(channel => channel.ch_country == name), count);
            }
            // Only the channel of تركيا lies outside the list: those of موريتانيا and لايوجد do not count.
            Assert.Contains(("بلدان اخرى", 1), countries);
            // Choosing the other-countries row lists just that one channel.
            Assert.Equal(new[] { "تي ار تي عربي" }, CardNames(_phone.Run("tap - البلد -", "tap بلدان اخرى", "tap حسنا")));

            var categories = FilterCounts(_phone.Run("tap - التصنيف -"));
            Assert.Equal(("الكل", _phone.Channels.Count), categories[0]);
            // Skip(1) drops the all row. Each remaining category count must equal the number of
            // channels with that exact ch_category.
            foreach (var (name, count) in categories.Skip(1))
            {
                Assert.Equal(_phone.Channels.Count(channel => channel.ch_category == name), count);
            }
        }

        [Fact]
        public void SearchResetsBothFiltersAndAnEmptySearchListsAll()
        {
            // A search after a country filter resets the country box to all and searches every
            // channel, so the match shows though it is not in Iraq.
            var screen = _phone.Run("tap - البلد -", "tap العراق", "tap حسنا", "type الجزيرة");
            Assert.Equal("الكل", BoxUnder(screen, "- البلد -"));
            Assert.Equal(new[] { "الجزيرة" }, CardNames(screen));

            _phone.Phone.Run("tap - التصنيف -");
            _phone.Phone.Run("tap الرياضية");
            _phone.Phone.Run("tap حسنا");
            // type with no text clears the box, which resets the category box to all and lists
            // every channel again.
            _phone.Phone.Run("type");
            screen = _phone.Phone.Screen();
            Assert.Equal("الكل", BoxUnder(screen, "- التصنيف -"));
            Assert.Equal(_phone.Channels.Count, CardNames(screen).Count);
        }
    }
}
