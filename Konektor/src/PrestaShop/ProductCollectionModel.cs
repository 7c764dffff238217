using Newtonsoft.Json;
using System.Collections.Generic;

namespace Konektor.Prestashop
{
    /// <summary>
    /// Wrapper for the product list reply.
    /// </summary>
    public class ProductCollectionModel
    {
        [JsonProperty("products")]
        public List<Product> Products { get; set; }
    }
}
