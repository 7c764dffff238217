/*
 * One PrestaShop order as the web service's JSON holds it, with the reference and customer id as
 * strings and nested lists under associations.
 */
using Newtonsoft.Json;

namespace Konektor.Prestashop
{
    public class Order
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("id_customer")]
        public string IdCustomer { get; set; }

        [JsonProperty("reference")]
        public string Reference { get; set; }

        [JsonProperty("associations")]
        public Associations Associations { get; set; }
    }
}
