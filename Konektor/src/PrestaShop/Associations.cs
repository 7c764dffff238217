using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Konektor.Prestashop
{
    public class Associations
    {
        [JsonProperty("order_rows")]
        public List<OrderRow> OrderRows { get; set; } = new List<OrderRow>();

        /// <summary>
        /// One product per order row: the shop's product carrying the row's quantity, gross unit
        /// price and combination.
        /// </summary>
        public List<Product> ConvertToProducts(VPrestashop prestashop)
        {
            return OrderRows.Select(row =>
            {
                var product = prestashop.GetProduct(row.ProductId);
                product.Quantity = row.ProductQuantity;
                product.Price = row.UnitPriceTaxIncl;
                product.IdProductAttribute = row.ProductAttributeId;
                return product;
            }).ToList();
        }
    }
}
