using Newtonsoft.Json;
using System.Collections.Generic;

namespace Konektor.Prestashop
{
    /// <summary>
    /// Wrapper for the order list reply.
    /// </summary>
    public class OrdersModel
    {
        [JsonProperty("orders")]
        public List<Order> Orders { get; set; }
    }
}
