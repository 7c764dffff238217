/*
 * One PrestaShop address as the web service's JSON holds it. Each property reads the JSON field
 * named in its JsonProperty, not its own name, so Ulica maps to address1; IdCustomer stays a
 * string as sent.
 */
using Newtonsoft.Json;

namespace Konektor.Prestashop
{
    public class Address
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("id_customer")]
        public string IdCustomer { get; set; }

        [JsonProperty("address1")]
        public string Ulica { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("postcode")]
        public string Postcode { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("phone_mobile")]
        public string PhoneMobile { get; set; }

        [JsonProperty("vat_number")]
        public string VatNumber { get; set; }
    }
}
