/*
 * Drives the shared phone host through search, both filter popups, a channel card and the about
 * page, and checks the printed screen lines rather than the view objects. Each test starts with
 * PhoneFixture.Run, which closes popups and clears search and filters. The app itself lives for
 * the whole run, so state such as the ad tap counter carries over between tests. Cards are read
 * with CardNames, popup rows with FilterCounts and each chosen filter with BoxUnder.
 */
using System.Linq;
using Xunit;
using static TaradodatApp.Tests.PhoneFixture;

namespace TaradodatApp.Tests
{
    [Collection("Phone")]
    public class FeatureTests
    {
        readonly PhoneFixture _phone;

        public FeatureTests(PhoneFixture phone)
        {
            _phone = phone;
        }

        [Fact]
        public void SearchMatchesPartOfTheArabicOrEnglishNameInAnyCase()
        {
            Assert.Equal(new[] { "العربية", "تي ار تي عربي", "سكاي نيوز عربية" }, CardNames(_phone.Run("type عربي")));
            // sPORT shows that matching ignores case on English names: it finds cards whose Arabic
            // names hold no Latin letters.
            Assert.Equal(new[] { "اس اس سي الرياضية", "النيل للرياضة", "بي ان سبورت" }, CardNames(_phone.Run("type sPORT")));
        }

        [Fact]
        public void CountryFilterListsCountriesByCountAndShowsTheChosenCountrysChannels()
        {
            // OrderByDescending is stable, so this passes for any order among equal counts and
            // fails only where a later row has a larger count.
            var counts = FilterCounts(_phone.Run("tap - البلد -"));
            Assert.Equal(counts.OrderByDescending(filter => filter.Count), counts);
            Assert.Contains(("العراق", 3), counts);

            // Picking a country and confirming with OK lists only that country's channels and
            // leaves the category box at all.
            var screen = _phone.Run("tap - البلد -", "tap العراق", "tap حسنا");
            Assert.Equal(new[] { "الشرقية", "العراقية", "كربلاء" }, CardNames(screen));
            Assert.Equal("العراق", BoxUnder(screen, "- البلد -"));
            Assert.Equal("الكل", BoxUnder(screen, "- التصنيف -"));
        }

        [Fact]
        public void CategoryFilterListsCategoriesInStoredOrderAndShowsTheChosenCategorysChannels()
        {
            var names = FilterCounts(_phone.Run("tap - التصنيف -")).Select(filter => filter.Name);
            // Unlike the country popup, the first four categories are checked in a fixed stored
            // order, not by count.
            Assert.Equal(new[] { "الكل", "الاخبار", "الاسلامية", "الرياضية" }, names.Take(4));

            // The category is picked after a country was applied, and the country box then reads
            // all again, so a category replaces the country filter rather than narrowing it.
            var screen = _phone.Run("tap - البلد -", "tap قطر", "tap حسنا", "tap - التصنيف -", "tap الرياضية", "tap حسنا");
            Assert.Equal(new[] { "اس اس سي الرياضية", "النيل للرياضة", "بي ان سبورت" }, CardNames(screen));
            Assert.Equal("الرياضية", BoxUnder(screen, "- التصنيف -"));
            Assert.Equal("الكل", BoxUnder(screen, "- البلد -"));
        }

        [Fact]
        public void ChannelCardShowsAndHidesDetailsAndEveryFifthTapShowsAnInterstitial()
        {
            // The search leaves a single card, so the tap on its name reaches that card's header.
            var expanded = _phone.Run("type jazeera", "tap الجزيرة");
            // Screen joins all texts of one list item on one line with " | ". Replace turns a
            // colon followed by two spaces before a bar into one space, so a label whose text ends
            // in a space still matches.
            Assert.Contains("11054 | الجزيرة | البلد: | قطر | التصنيف: | الاخبار | 11054 | التفاصيل | الاسم الانجليزي: | Al Jazeera | القمر: | Nilesat 201 | التشفير: | FTA | معدل الترميز: | 27500 | معدل الخطأ: | 5/6", expanded.Replace(":  |", ": |"));
            // Phone.Run is called directly so the search from above stays in place; this second
            // tap hides the details.
            _phone.Phone.Run("tap الجزيرة");
            Assert.DoesNotContain("Al Jazeera", _phone.Phone.Screen());

            // The ad counter lives as long as the page, so which tap is the fifth depends on the
            // taps before this test; of ten taps, two, five apart, show an ad.
            var withAd = Enumerable.Range(0, 10).Where(tap =>
            {
                _phone.Phone.Run("tap الجزيرة");
                // TakeOutput clears the buffer, so each check sees only the output of its own tap.
                return _phone.TakeOutput().Contains("[interstitial ad: " + AppConstants.InterstitialAdId + "]");
            }).ToList();
            // For example, if three taps counted before, ads fall on indices 1 and 6.
            Assert.Equal(2, withAd.Count);
            Assert.Equal(5, withAd[1] - withAd[0]);
        }

        [Fact]
        public void AboutPageShowsContactAlertsAndGoesBackToTheFilteredList()
        {
            // The image button is tapped by its file name, since that is the text Screen gives an
            // ImageButton.
            _phone.Run("tap - البلد -", "tap مصر", "tap حسنا", "tap infoicon.png");
            Assert.IsType<Views.AboutPageView>(_phone.Phone.CurrentPage);

            // Each contact button's target must show up in the captured console output.
            _phone.Phone.Run("tap فيسبوك");
            Assert.Contains("https://facebook.com/sample.developer", _phone.TakeOutput());
            _phone.Phone.Run("tap تويتر");
            Assert.Contains("https://twitter.com/sample_developer", _phone.TakeOutput());
            _phone.Phone.Run("tap Gmail");
            Assert.Contains("contact@example.com", _phone.TakeOutput());
            _phone.Phone.Run("tap مشاركة التطبيق");
            _phone.Phone.Run("tap تقييم التطبيق");
            // Sharing and rating print nothing here.
            Assert.Equal("", _phone.TakeOutput());

            // Going back must keep the country filter chosen before the about page opened.
            _phone.Phone.Run("tap رجوع");
            var screen = _phone.Phone.Screen();
            Assert.Equal("مصر", BoxUnder(screen, "- البلد -"));
            Assert.Equal(new[] { "النيل للرياضة", "سي بي سي" }, CardNames(screen));
        }
    }
}
