/*
 * Builds a static list of country filters once, with per-country channel counts taken from
 * App.appChannelsList on first use of the class. Entries are added with names only, then a loop
 * fills every count except the first, which already holds the total. getChannelsCountryCount
 * matches one country by exact name or, for the final catch-all entry, counts the channels outside
 * a fixed exclusion list. The counts are a snapshot, so later changes to the channel list do not
 * update them.
 */
using TaradodatApp.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TaradodatApp.Data
{
    public class ChannelsCountriesData
    {
        public static IList<FilterModel> channelsCountries { get; private set; }

        static ChannelsCountriesData()
        {
            channelsCountries = new List<FilterModel>();

            channelsCountries.Add(new FilterModel { FilterName = "الكل", ChnnelsCount = App.appChannelsList.Count });

            // Each country name added here must also be added to the exclusion list in
            // getChannelsCountryCount, or its channels are counted both under that country and in
            // the catch-all.
            channelsCountries.Add(new FilterModel { FilterName = "مصر" });
            channelsCountries.Add(new FilterModel { FilterName = "السعودية" });
            channelsCountries.Add(new FilterModel { FilterName = "العراق" });
            channelsCountries.Add(new FilterModel { FilterName = "الامارات" });
            channelsCountries.Add(new FilterModel { FilterName = "الجزائر" });
            channelsCountries.Add(new FilterModel { FilterName = "اليمن" });
            channelsCountries.Add(new FilterModel { FilterName = "قطر" });
            channelsCountries.Add(new FilterModel { FilterName = "الاردن" });
            channelsCountries.Add(new FilterModel { FilterName = "سوريا" });
            channelsCountries.Add(new FilterModel { FilterName = "ليبيا" });
            channelsCountries.Add(new FilterModel { FilterName = "المغرب" });
            channelsCountries.Add(new FilterModel { FilterName = "لبنان" });
            channelsCountries.Add(new FilterModel { FilterName = "فلسطين" });
            channelsCountries.Add(new FilterModel { FilterName = "تونس" });
            channelsCountries.Add(new FilterModel { FilterName = "الكويت" });
            channelsCountries.Add(new FilterModel { FilterName = "السودان" });
            channelsCountries.Add(new FilterModel { FilterName = "عمان" });
            channelsCountries.Add(new FilterModel { FilterName = "البحرين" });
            // The catch-all goes last; its count comes from the exclusion list in
            // getChannelsCountryCount, not from this list.
            channelsCountries.Add(new FilterModel { FilterName = "بلدان اخرى" });

            foreach (var country in channelsCountries){
                // Without this skip, the total set above would be replaced by the number of
                // channels whose ch_country equals this entry's name.
                if(country.FilterName == "الكل"){
                  continue;
                }

                country.ChnnelsCount = 
                   getChannelsCountryCount(country.FilterName);
            }
        }

        static int getChannelsCountryCount(string FilterName)
        {
            if (FilterName == "بلدان اخرى")
            {
                // Counts channels whose country matches none of the exclusion names; a null
                // ch_country passes every test and is counted here. The exclusion list holds two
                // names that have no entry in channelsCountries, so channels with those countries
                // show up only in the total. For example, countries [listed, unlisted, one of
                // those two] give a catch-all count of 1 and a total of 3.
                return App.appChannelsList.Where(
                  channel => channel.ch_country != "مصر" &&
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
                  ).Count();
            }
            else
            {
                // This is an exact ordinal match, so a country name that no channel uses gives 0.
                return App.appChannelsList.Where(
                channel => channel.ch_country == FilterName).Count();
            }
        }
    }
}
