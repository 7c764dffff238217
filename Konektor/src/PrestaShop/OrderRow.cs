using Newtonsoft.Json;

namespace Konektor.Prestashop
{
    /// <summary>
    /// One order line; quantity and price arrive as text with a dot decimal.
    /// </summary>
    public class OrderRow
    {
        [JsonProperty("product_id")]
        public int ProductId { get; set; }

        [JsonProperty("product_attribute_id")]
        public int ProductAttributeId { get; set; }

        [JsonProperty("product_quantity")]
        public string ProductQuantity { get; set; }

        [JsonProperty("unit_price_tax_incl")]
        public string UnitPriceTaxIncl { get; set; }
    }
}
