using Newtonsoft.Json;
using System.Collections.Generic;

namespace Konektor.Prestashop
{
    /// <summary>
    /// Wrapper for the address list reply.
    /// </summary>
    public class AddressCollectionModel
    {
        [JsonProperty("addresses")]
        public List<Address> Addresses { get; set; }
    }
}
