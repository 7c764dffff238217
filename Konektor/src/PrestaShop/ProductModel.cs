using Newtonsoft.Json;

namespace Konektor.Prestashop
{
    /// <summary>
    /// Wrapper for the single-product reply.
    /// </summary>
    public class ProductModel
    {
        [JsonProperty("product")]
        public Product Product { get; set; }
    }
}
