using Newtonsoft.Json;

namespace Konektor.Prestashop
{
    /// <summary>
    /// Wrapper for the single option value reply.
    /// </summary>
    public class ProductOptionValueModel
    {
        [JsonProperty("product_option_value")]
        public ProductOptionValue ProductOptionValue { get; set; }
    }
}
