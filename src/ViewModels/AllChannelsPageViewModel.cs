/*
 * Drives the channel list page. It sets the displayed ChannelsList from App.appChannelsList by a
 * text search, a country filter or a category filter, and it navigates to a details route when a
 * channel is picked. Filters are chosen in a FilterPopup, and its confirmation reaches this view
 * model as a MessagingCenter message from App, handled once per opening. Each filter resets the
 * other, a search resets both, and each of them recomputes the list from all channels instead of
 * narrowing the current one.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using TaradodatApp.Models;
using TaradodatApp.Popups;
using TaradodatApp.Services;
using TaradodatApp.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TaradodatApp.ViewModels
{
    public class AllChannelsPageViewModel : BaseModel
    {
        Channel _selectedChannel { get; set; }
        /// <summary>
        /// Setting a non-null channel navigates through Shell to the channeldetails route with
        /// ch_name in the query. The call is not awaited, so the setter returns before navigation
        /// ends. Setting null only raises the change.
        /// </summary>
        public Channel SelectedChannel
        {
            get { return _selectedChannel; }
            set
            {
                _selectedChannel = value;
                OnPropertyChanged(nameof(SelectedChannel));
                if (value != null)
                {


                    Shell.Current.GoToAsync($"channeldetails?name={value.ch_name}");
                }
            }
        }
        FilterModel _selectedCountyFilter { get; set; }
        /// <summary>
        /// تحديد البلد الذي تم اختياره
        /// </summary>
        public FilterModel SelectedCountyFilter
        {
            get { return _selectedCountyFilter; }
            // This setter only stores and notifies; the filtering happens in the commands, so
            // assigning it alone leaves ChannelsList as it is.
            set
            {
                _selectedCountyFilter = value;
                OnPropertyChanged(nameof(SelectedCountyFilter));
            }
        }

        FilterModel _selectedCategoryFilter { get; set; }
        /// <summary>
        /// تحديد التصنيف الذي تم اختياره
        /// </summary>
        public FilterModel SelectedCategoryFilter
        {
            get { return _selectedCategoryFilter; }
            set
            {
                _selectedCategoryFilter = value;
                OnPropertyChanged(nameof(SelectedCategoryFilter));
            }
        }


        /// <summary>
        /// تحديد سلسلة البحث
        /// </summary>
        string _searchQuery { get; set; }
        public string SearchQuery
        {
            get { return _searchQuery; }
            set
            {
                _searchQuery = value;
                OnPropertyChanged(nameof(SearchQuery));
                // A search puts both filters back on the first entry of their data lists, so the
                // shown selection matches the unfiltered list being searched.
                SelectedCountyFilter = TaradodatApp.Data.ChannelsCountriesData.channelsCountries.First();
                SelectedCategoryFilter = TaradodatApp.Data.ChannelsCategoriesData.channelsCategories.First();
                // A null query becomes empty, and every string contains the empty string, so
                // clearing the box shows all channels. For example, typing "Nile" gives "nile",
                // which matches a channel whose ch_name is "Nile Drama".
                var query = value?.ToLower() ?? string.Empty;
                // Each search runs over the full App.appChannelsList and matches either the Arabic
                // or the Latin name, so an earlier filter never carries over into the result.
                ChannelsList = App.appChannelsList.Where(channel => channel.ch_name_ar.ToLower().Contains(query) || channel.ch_name.ToLower().Contains(query)).ToList();
            }
        }
        List<Channel> _channelsList { get; set; }
        /// <summary>
        /// القنوات التي سيتم عرضها
        /// </summary>
        public List<Channel> ChannelsList
        {
            get { return _channelsList; }
            set
            {
                _channelsList = value;
                // This class only replaces the list, never changes it in place, so raising the
                // change on each assignment is enough to refresh the bound view.
                OnPropertyChanged(nameof(ChannelsList));
            }
        }

        List<Channel> _searchResultList { get; set; }
        /// <summary>
        /// القنوات التي تم البحث عنها
        /// </summary>
        public List<Channel> SearchResultList
        {
            get { return _searchResultList; }
            set
            {
                _searchResultList = value;
                OnPropertyChanged(nameof(SearchResultList));
            }
        }


        /// <summary>
        /// قائمة البلدان
        /// </summary>
        public List<FilterModel> ChannelsCountriesList { get; set; } = new List<FilterModel>();
        /// <summary>
        /// قائمة التصنيفات
        /// </summary>
        public List<FilterModel> ChannelsCategoriesList { get; set; } = new List<FilterModel>();
        public AllChannelsPageViewModel()
        {
           


            // ToList makes a separate copy, so ChannelsList never shares its list object with
            // App.appChannelsList.
            ChannelsList = App.appChannelsList.ToList();

            // Both filters start on the first entry of their data lists, the same value that every
            // later reset assigns.
            SelectedCountyFilter = TaradodatApp.Data.ChannelsCountriesData.channelsCountries.First();
            SelectedCategoryFilter = TaradodatApp.Data.ChannelsCategoriesData.channelsCategories.First();

            // The copies kept here are what the filter commands hand to the popups.
            ChannelsCountriesList = TaradodatApp.Data.ChannelsCountriesData.channelsCountries.ToList();
            ChannelsCategoriesList = TaradodatApp.Data.ChannelsCategoriesData.channelsCategories.ToList();


        }
        Command _openCountiresFilterCommand { get; set; }
        public Command OpenCountiresFilterCommand
        {
            get
            {
                return _openCountiresFilterCommand ?? (_openCountiresFilterCommand = new Command(async () =>
                {

                    // Countries are shown with the largest ChnnelsCount first. The sort builds a
                    // new list, so ChannelsCountriesList keeps its own order.
                    var pageFilter = new FilterPopup(ChannelsCountriesList.OrderByDescending(filter => filter.ChnnelsCount).ToList(), "قائمة البلدان");
                    // The choice is not returned by the push; it is read from
                    // pageFilter.SelectedFilter when the OK message arrives.
                    await PopupNavigation.Instance.PushAsync(pageFilter, true);


                    // Subscribed only after the popup is pushed and removed after the first OK, so
                    // each opening handles one confirmation; the handler of a popup closed with
                    // cancel is removed first, so it never applies that popup's choice.
                    MessagingCenter.Unsubscribe<App>(App.Current, "BtnOk_Clicked");
                    MessagingCenter.Subscribe<App>(App.Current, "BtnOk_Clicked", (sender) =>
                   {



                       // A null SelectedFilter, meaning OK was pressed without a pick, keeps the
                       // previous country, which is then applied again.
                       if (pageFilter.SelectedFilter != null)
                       {
                           SelectedCountyFilter = pageFilter.SelectedFilter;
                       }

                       // There are three cases. A named country matches ch_country exactly, "بلدان
                       // اخرى" shows channels outside the listed countries, and the remaining
                       // case, "الكل", shows all channels.
                       if (SelectedCountyFilter.FilterName != "الكل" && SelectedCountyFilter.FilterName != "بلدان اخرى")
                       {
                           // The category is reset when a country is applied, so the two filters
                           // never narrow the list together.
                           SelectedCategoryFilter = Data.ChannelsCategoriesData.channelsCategories.First();

                           // For example, an entry whose FilterName is "مصر" keeps only the
                           // channels whose ch_country is exactly "مصر".
                           ChannelsList = App.appChannelsList.Where(channel => channel.ch_country == SelectedCountyFilter.FilterName).ToList();
                       }
                       else if (SelectedCountyFilter.FilterName == "بلدان اخرى")
                       {


                           ChannelsList = OtherCountriesChannels();
                           SelectedCategoryFilter = Data.ChannelsCategoriesData.channelsCategories.First();

                       }
                       else
                       {
                           ChannelsList = App.appChannelsList.ToList();
                           SelectedCategoryFilter = Data.ChannelsCategoriesData.channelsCategories.First();
                       }
                       MessagingCenter.Unsubscribe<App>(App.Current, "BtnOk_Clicked");
                   });


                }, () => true));
            }
        }

        Command _openCategoiresFilterCommand { get; set; }
        public Command OpenCategoiresFilterCommand
        {
            get
            {
                return _openCategoiresFilterCommand ?? (_openCategoiresFilterCommand = new Command(async () =>
                {

                    // Categories are passed in their stored order, unlike countries, which are
                    // sorted by count.
                    var pageFilter = new FilterPopup(ChannelsCategoriesList.ToList(), "قائمة التصنيفات");
                    await PopupNavigation.Instance.PushAsync(pageFilter, true);

                    // This uses the same one-shot subscription as the country command. Both
                    // commands listen for the same "BtnOk_Clicked" message, so opening either one
                    // drops any handler still left by the other.
                    MessagingCenter.Unsubscribe<App>(App.Current, "BtnOk_Clicked");
                    MessagingCenter.Subscribe<App>(App.Current, "BtnOk_Clicked", (sender) =>
                    {
                        // With no pick, the previous category is applied again.
                        if (pageFilter.SelectedFilter != null)
                        {
                            SelectedCategoryFilter = pageFilter.SelectedFilter;
                        }
                        // Only "الكل" shows every channel; any other name keeps the channels whose
                        // ch_category matches it exactly.
                        if (SelectedCategoryFilter.FilterName == "الكل")
                        {
                            ChannelsList = App.appChannelsList.ToList();
                            // The country is reset when a category is applied, so only one filter
                            // is active at a time.
                            SelectedCountyFilter = TaradodatApp.Data.ChannelsCountriesData.channelsCountries.First();
                        }
                        else
                        {
                            ChannelsList = App.appChannelsList.Where(channel => channel.ch_category == SelectedCategoryFilter.FilterName).ToList();

                            SelectedCountyFilter = TaradodatApp.Data.ChannelsCountriesData.channelsCountries.First();
                        }
                        MessagingCenter.Unsubscribe<App>(App.Current, "BtnOk_Clicked");
                    });

                }, () => true));
            }
        }



        Command _openAboutPageCommand { get; set; }
        public Command OpenAboutPageCommand
        {
            get
            {
                return _openAboutPageCommand ?? (_openAboutPageCommand = new Command(() =>
                {

                    // The push is discarded instead of awaited, so the command returns at once;
                    // the about page lands on the stack that its BackButtonCommand pops.
                    _ = App.Current.MainPage.Navigation.PushAsync(new AboutPageView());

                }, () => true));
            }
        }






        Command _expanderOpenCommand { get; set; }
        public Command ExpanderOpenCommand
        {
            get
            {
                return _expanderOpenCommand ?? (_expanderOpenCommand = new Command(() =>
                {

                    // This shows a fixed alert and nothing else, and the returned task is not
                    // awaited.
                    Application.Current.MainPage.DisplayAlert("Ok", "Expander open", "oK");

                }, () => true));
            }
        }



        /// <summary>
        /// This returns the channels whose ch_country is none of the listed names, comparing exact
        /// strings, so a country spelled differently from the list ends up here. Like the other
        /// filters, it starts from the full App.appChannelsList.
        /// </summary>
        List<Channel> OtherCountriesChannels()
        {
            return App.appChannelsList.Where(channel =>
                                        channel.ch_country != "مصر" &&
                                        channel.ch_country != "السعودية" &&
                                        channel.ch_country != "العراق" &&
                                        channel.ch_country != "الامارات" &&
                                        channel.ch_country != "الجزائر" &&
                                        channel.ch_country != "اليمن" &&
                                        channel.ch_country != "الاردن" &&
                                        channel.ch_country != "سوريا" &&
                                        channel.ch_country != "ليبيا" &&
                                        channel.ch_country != "المغرب" &&
                                        channel.ch_country != "قطر" &&
                                        channel.ch_country != "لبنان" &&
                                        channel.ch_country != "تونس" &&
                                        channel.ch_country != "فلسطين" &&
                                        channel.ch_country != "الكويت" &&
                                        channel.ch_country != "عمان" &&
                                        channel.ch_country != "السودان" &&
                                        channel.ch_country != "البحرين" &&
                                        channel.ch_country != "موريتانيا" &&
                                        channel.ch_country != "لايوجد"
            ).ToList();
        }

    }



}
