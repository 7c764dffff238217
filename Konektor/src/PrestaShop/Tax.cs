/*
 * Holds one tax read from api/taxes. Rate, active and deleted arrive as strings and are kept
 * unparsed.
 */
using Newtonsoft.Json;

namespace Konektor.Prestashop
{
    public class Tax
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("rate")]
        public string Rate { get; set; }

        [JsonProperty("active")]
        public string Active { get; set; }

        [JsonProperty("deleted")]
        public string Deleted { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
