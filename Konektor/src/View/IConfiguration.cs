/*
 * The settings screen as its presenter sees it: a list loaded from the database for each choice
 * and the item picked from it. DocumentTypes is one object, not a list; the four document choices
 * are ints.
 */
using Konektor.Common;
using System.Collections.Generic;

namespace Konektor.View
{
    public interface IConfiguration
    {
        List<VOperator> Operators { get; set; }
        List<VWarehouse> Warehouses { get; set; }
        List<VPayment> Payments { get; set; }
        List<VPriceList> PriceLists { get; set; }
        VDocumentType DocumentTypes { get; set; }
        VWarehouse ActiveWarehouse { get; set; }
        VOperator ActiveOperator { get; set; }
        VPayment ActivePayment { get; set; }
        VPriceList ActivePriceList { get; set; }
        int ActiveDokProformaBrutto { get; set; }
        int ActiveDokProformaNetto { get; set; }
        int ActiveDokZamBrutto { get; set; }
        int ActiveDokZamNetto { get; set; }
    }
}
