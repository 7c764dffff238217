/*
 * Holds one product option value as the shop's JSON returns it. Each JsonProperty maps a
 * snake_case key, and every field except the id stays a string.
 */
using Newtonsoft.Json;

namespace Konektor.Prestashop
{
    public class ProductOptionValue
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("id_attribute_group")]
        public string IdAttributeGroup { get; set; }

        [JsonProperty("color")]
        public string Color { get; set; }

        [JsonProperty("position")]
        public string Position { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

    }
}
