/*
 * WooCommerce side of the sync, with the same methods as the PrestaShop one. Its list calls return
 * every record, not one page: a test expects all 101 products.
 */
using Konektor.Common;
using Konektor.Config.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Konektor.Model
{
    public interface IWooProvider : IProvider<WooConnection>
    {
        Task<List<VCustomer>> GetCustomersAsync();
        Task<VCustomer> AddCustomerAsync(VCustomer value);
        Task<List<VProduct>> GetProductsAsync();
        Task<VProduct> AddProductAsync(VProduct value);
        Task<List<VOrder>> GetOrdersAsync();
        Task<VOrder> AddOrderAsync(VOrder order);
    }
}
