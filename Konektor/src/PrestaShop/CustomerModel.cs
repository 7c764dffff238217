using Newtonsoft.Json;

namespace Konektor.Prestashop
{
    /// <summary>
    /// Wrapper for the single-customer reply.
    /// </summary>
    public class CustomerModel
    {
        [JsonProperty("customer")]
        public Customer Customer { get; set; }
    }
}
