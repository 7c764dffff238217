/*
 * Database side of the sync: async lists and inserts of customers, products, units and orders,
 * generic select, insert and delete by model type, and a warehouse's document type and price
 * lists. The tests call Init with a connection before any of these.
 */
using Konektor.Common;
using Konektor.Config.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Konektor.Model
{
    public interface IObspProvider : IProvider<ObSpConnection>
    {
        Task<List<VCustomer>> GetCustomersAsync();
        Task<VCustomer> AddCustomerAsync(VCustomer value);
        Task<List<VProduct>> GetProductsAsync();
        Task<VProduct> AddProductAsync(VProduct value);
        Task<List<VUnit>> GetUnitsAsync();
        Task<VUnit> AddUnitAsync(VUnit value);
        Task<List<T>> SelectAsync<T>();
        Task<T> InsertAsync<T>(T model);
        Task DeleteAsync<T>(T model);
        Task<VOrder> AddOrderAsync(VOrder order);
        Task<List<VOrder>> GetOrdersAsync();
        Task<VDocumentType> GetDocumentTypeAsync(VWarehouse warehouse);
        Task<List<VPriceList>> GetPriceListsAsync(VWarehouse warehouse);
    }
}
