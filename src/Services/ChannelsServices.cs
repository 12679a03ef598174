/*
 * Loads the channel catalogue from a JSON file embedded in the app assembly and exposes it sorted
 * by Arabic channel name.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TaradodatApp.Models;

namespace TaradodatApp.Services
{
   public class ChannelsServices
    {
        /// <summary>
        /// This is evaluated on every access, so each read parses the embedded JSON again and
        /// returns a new sorted list.
        /// </summary>
        public static List<Channel> channelsList => GetChannels().OrderBy(channel => channel.ch_name_ar).ToList();

        static List<Channel> GetChannels()
        {
            string resource = "NileChannels2020.json";
            var assembly = typeof(App).GetTypeInfo().Assembly;
            using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(assembly.GetName().Name + "." + resource)))
            {
                return JsonConvert.DeserializeObject<List<Channel>>(reader.ReadToEnd());
            }
        }


    }
}
