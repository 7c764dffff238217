using Newtonsoft.Json;

namespace Konektor.Prestashop
{
    /// <summary>
    /// One shop customer. The web service sends no address with it; VPrestashop attaches the customer's address, or null when there is none.
    /// </summary>
    public class Customer
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("firstname")]
        public string Firstname { get; set; }

        [JsonProperty("lastname")]
        public string Lastname { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("company")]
        public string Company { get; set; }

        [JsonIgnore]
        public Address Address { get; set; }
    }
}
