/*
 * Wraps the tax object of a single-tax JSON response.
 */
using Newtonsoft.Json;

namespace Konektor.Prestashop
{
    public class TaxModel
    {
        [JsonProperty("tax")]
        public Tax Tax { get; set; }
    }
}
