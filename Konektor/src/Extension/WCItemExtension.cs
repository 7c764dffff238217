/*
 * Fetches every page of a WooCommerce item collection at 100 items per page, stopping at the first
 * empty page.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WooCommerceNET.Base;

namespace Konektor.Extension
{
    public static class WCItemExtension
    {
        public static async Task<List<T>> GetAll<T>(this WCItem<T> item, Dictionary<string, string> parms = null)
        {
            parms = parms ?? new Dictionary<string, string>();
            // The caller's dictionary is changed in place, and Add throws if it already holds
            // per_page or page.
            parms.Add("per_page", "100");
            parms.Add("page", "0");
            var returned = new List<T>();

            // Pages start at 1, so 250 items take pages 1 to 3 plus one more request that returns
            // empty.
            var pageNumber = 1;
            var endWhile = false;
            while (!endWhile)
            {
                parms["page"] = pageNumber.ToString();
                var items = await item.GetAll(parms);

                if (items.Count > 0)
                {
                    returned.AddRange(items);
                    pageNumber++;
                }
                else
                {
                    endWhile = true;
                }
            }

            return returned;
        }
    }
}
