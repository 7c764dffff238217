/*
 * Carries one stock record read from api/stock_availables: product, combination and shop ids, the
 * quantity and stock flags, all as strings except Id. AddProduct matches IdProduct against a new
 * product's id as text and writes Quantity back.
 */
using Newtonsoft.Json;

namespace Konektor.Prestashop
{
    public class StockAvailable
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("id_product")]
        public string IdProduct { get; set; }

        [JsonProperty("id_product_attribute")]
        public string IdProductAttribute { get; set; }

        [JsonProperty("id_shop")]
        public string IdShop { get; set; }

        [JsonProperty("id_shop_group")]
        public string IdShopGroup { get; set; }

        [JsonProperty("quantity")]
        public string Quantity { get; set; }

        [JsonProperty("depends_on_stock")]
        public string DependsOnStock { get; set; }

        [JsonProperty("out_of_stock")]
        public string OutOfStock { get; set; }

    }
}
