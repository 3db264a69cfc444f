/*
 * Report grouping choices numbered 0 to 13; every name begins with Store. Zero, the default, is
 * StoreSalesPersonCustomerType; Store alone is 4.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public enum SummarizeBy
    {
        StoreSalesPersonCustomerType = 0,
        StoreCustomerCustomerType = 1,
        StoreSalesPersonCustomerCustomerType = 2,
        StoreCustomerType = 3,
        Store = 4,
        StoreJobIDCustomerType = 5,
        StoreCustomerBillingGroupCustomerType = 6,
        StoreCustomerTypeSalesPerson = 7,
        StoreMemberNumberPersonTypeCustomer = 8,
        StoreCustomerShipToAddr1 = 9,
        StoreAdsource = 10,
        StoreContractType = 11,
        StoreOrderType = 12,
        StoreServiceType = 13
    }
}
