/*
 * Wraps the stock_availables array of the full stock list response.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Konektor.Prestashop
{
    public class StockAvailableCollectionModel
    {
        [JsonProperty("stock_availables")]
        public List<StockAvailable> StockAvailables { get; set; }
    }
}
