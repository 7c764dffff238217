using Newtonsoft.Json;

namespace Konektor.Prestashop
{
    /// <summary>
    /// Wrapper for the single-address reply.
    /// </summary>
    public class AddressModel
    {
        [JsonProperty("address")]
        public Address Address { get; set; }
    }
}
