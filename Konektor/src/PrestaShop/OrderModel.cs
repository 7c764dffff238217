using Newtonsoft.Json;

namespace Konektor.Prestashop
{
    /// <summary>
    /// Wrapper for the single-order reply.
    /// </summary>
    public class OrderModel
    {
        [JsonProperty("order")]
        public Order Order { get; set; }
    }
}
