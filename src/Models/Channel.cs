/*
 * Plain data record for one channel, filled from JSON by Newtonsoft.Json using keys identical to
 * the property names. The filter count classes compare ch_category and ch_country by exact string.
 */
using Newtonsoft.Json;

namespace TaradodatApp.Models
{
    public class Channel
    {
        [JsonProperty("ch_name")]
        public string ch_name { get; set; }

        [JsonProperty("ch_name_ar")]
        public string ch_name_ar { get; set; }

        [JsonProperty("ch_frequency")]
        public string ch_frequency { get; set; }

        [JsonProperty("ch_sat")]
        public string ch_sat { get; set; }

        [JsonProperty("ch_coding")]
        public string ch_coding { get; set; }

        [JsonProperty("ch_ErrorRate")]
        public string ch_ErrorRate { get; set; }

        [JsonProperty("ch_category")]
        public string ch_category { get; set; }

        [JsonProperty("ch_country")]
        public string ch_country { get; set; }

        [JsonProperty("ch_type")]
        public string ch_type { get; set; }
    }
}
