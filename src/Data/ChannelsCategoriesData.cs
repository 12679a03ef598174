/*
 * Builds a static list of channel category filters once, each paired with how many channels fall
 * in it. The static constructor runs on first use of the class and reads App.appChannelsList then,
 * so that list must be filled before channelsCategories is touched. The counts are a snapshot and
 * do not change if the channel list changes later. The first entry holds the total, and every
 * other entry holds an exact-match count from getChannelsCategoryCount.
 */
using TaradodatApp.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TaradodatApp.Data
{
    public class ChannelsCategoriesData
    {
        public static IList<FilterModel> channelsCategories { get; private set; }

        static ChannelsCategoriesData()
        {
            channelsCategories = new List<FilterModel>();

            // The first entry counts every channel regardless of category, so a channel whose
            // category matches none of the names below is counted only here.
            channelsCategories.Add(new FilterModel { FilterName = "الكل", ChnnelsCount = App.appChannelsList.Count });

            channelsCategories.Add(new FilterModel { FilterName = "الاخبار" ,
                ChnnelsCount = getChannelsCategoryCount("الاخبار")
            });

            channelsCategories.Add(new FilterModel { FilterName = "الاسلامية",
                ChnnelsCount = getChannelsCategoryCount("الاسلامية")
            });

            channelsCategories.Add(new FilterModel { FilterName = "الرياضية",
                ChnnelsCount = getChannelsCategoryCount("الرياضية")
            });

            channelsCategories.Add(new FilterModel { FilterName = "الدراما العربية",
                ChnnelsCount = getChannelsCategoryCount("الدراما العربية")
            });

            channelsCategories.Add(new FilterModel { FilterName = "الدراما الهندية",
                ChnnelsCount = getChannelsCategoryCount("الدراما الهندية")
            });

            channelsCategories.Add(new FilterModel { FilterName = "الدراما التركية",
                ChnnelsCount = getChannelsCategoryCount("الدراما التركية")
            });

            channelsCategories.Add(new FilterModel { FilterName = "الافلام العربية",
                ChnnelsCount = getChannelsCategoryCount("الافلام العربية")
            });

            channelsCategories.Add(new FilterModel { FilterName = "الافلام الهندية",
                ChnnelsCount = getChannelsCategoryCount("الافلام الهندية")
            });

            channelsCategories.Add(new FilterModel { FilterName = "الافلام الاجنبية",
                ChnnelsCount = getChannelsCategoryCount("الافلام الاجنبية")
            });

            channelsCategories.Add(new FilterModel { FilterName = "الوثائقيات",
                ChnnelsCount = getChannelsCategoryCount("الوثائقيات")
            });

            channelsCategories.Add(new FilterModel { FilterName = "الطبخ",
                ChnnelsCount = getChannelsCategoryCount("الطبخ")
            });

            channelsCategories.Add(new FilterModel { FilterName = "الاطفال",
                ChnnelsCount = getChannelsCategoryCount("الاطفال")
            });

            channelsCategories.Add(new FilterModel { FilterName = "الطبية",
                ChnnelsCount = getChannelsCategoryCount("الطبية")
            });
        }

        /// <summary>
        /// Counts channels whose ch_category equals the given name by exact ordinal string
        /// equality; for example, categories [A, A, B] give 2 for A and 1 for B. A name that no
        /// channel uses gives 0, and a null category matches no entry.
        /// </summary>
        static int getChannelsCategoryCount(string FilterName)
        {
            return App.appChannelsList.Where(channel =>
                channel.ch_category == FilterName).Count();
        }
    }
}
