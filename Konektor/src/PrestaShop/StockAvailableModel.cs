/*
 * Wraps the single stock_available object of a one-record response.
 */
using Newtonsoft.Json;

namespace Konektor.Prestashop
{
    public class StockAvailableModel
    {
        [JsonProperty("stock_available")]
        public StockAvailable StockAvailable { get; set; }
    }
}
