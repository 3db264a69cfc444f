/*
 * Builds the request body for an organization-fields update. OrganizationField wraps one
 * OrganizationFields under the property organization_fields, so Newtonsoft writes
 * {"organization_fields": {...}}. Because none of the properties carries a JsonProperty, their
 * lowercase names become the JSON keys as written. Both constructors are internal and copy values
 * straight from the customer data.
 */
using Newtonsoft.Json;
using Zenlavo.Website;

namespace Zenlavo.Endpoints.ZenDesk.Core
{
    public class OrganizationField
    {
        internal OrganizationField(ZenlavoCustomerData customerData) { organization_fields = new OrganizationFields(customerData); }
        public OrganizationFields organization_fields { get; private set; }
    }

    public class OrganizationFields
    {
        internal OrganizationFields(ZenlavoCustomerData customerData) {
            customer_address_1 = customerData.Address1;
            cust_addr2 = customerData.Address2;
            city = customerData.City;
            state = customerData.State;
            zip = customerData.Zip;
            telephone1 = customerData.Telephone1;
            telephone2 = customerData.Telephone2;
            // The count is sent as text rather than as a number, so the JSON carries, for example,
            // "25" instead of 25.
            user_count = customerData.UserCount.ToString();
        }

        public string city { get; private set; }
        public string customer_address_1 { get; private set; }
        public string cust_addr2 { get; private set; }
        public string state { get; private set; }
        public string telephone1 { get; private set; }
        public string telephone2 { get; private set; }
        public string zip { get; private set; }
        public string user_count { get; private set; }
    }

}
