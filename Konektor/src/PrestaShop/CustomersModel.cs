using Newtonsoft.Json;
using System.Collections.Generic;

namespace Konektor.Prestashop
{
    /// <summary>
    /// Wrapper for the customer list reply.
    /// </summary>
    public class CustomersModel
    {
        [JsonProperty("customers")]
        public List<Customer> Customer { get; set; }
    }
}
