using Bukimedia.PrestaSharp.Entities;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Konektor.Prestashop
{
    /// <summary>
    /// One shop product. Price and Quantity are text with a dot decimal; IdProductAttribute is the
    /// combination an order line was ordered in, 0 for a catalogue product.
    /// </summary>
    public class Product
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("reference")]
        public string Reference { get; set; }

        [JsonProperty("price")]
        public string Price { get; set; }

        [JsonProperty("quantity")]
        public string Quantity { get; set; }

        [JsonIgnore]
        public int IdProductAttribute { get; set; }

        /// <summary>
        /// A product with combinations becomes one product per combination (an order line only the
        /// one it was ordered in), named after the product and the combination's option values, so
        /// the catalogue and the orders name it alike. A product without combinations stays.
        /// </summary>
        public static List<Product> SeparateProductsWithTheSameName(List<Product> products, VPrestashop prestashop, List<combination> combinations)
        {
            return products.SelectMany(product =>
            {
                var own = combinations.Where(c => c.id_product == product.Id && (product.IdProductAttribute == 0 || c.id == product.IdProductAttribute)).ToList();
                if (own.Count == 0)
                    return new List<Product> { product };

                return own.Select(c => new Product
                {
                    Id = product.Id,
                    Name = string.Join(" ", new[] { product.Name }.Concat(c.associations.product_option_values.Select(v => prestashop.GetProductOptionValues((int)v.id).Name))),
                    Reference = string.IsNullOrEmpty(c.reference) ? product.Reference : c.reference,
                    Price = product.Price,
                    Quantity = product.Quantity,
                    IdProductAttribute = (int)c.id
                }).ToList();
            }).ToList();
        }
    }
}
