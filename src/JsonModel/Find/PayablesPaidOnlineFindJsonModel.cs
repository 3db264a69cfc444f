/*
 * Binds the online-payment form of the paid-payables filter to JSON. It mirrors
 * PayablesPaidByCheckNumberFindJsonModel, but with a DatePaidOnline range in place of check
 * numbers.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class PayablesPaidOnlineFindJsonModel : AbstractFindFilterJsonModel
    {
        [JsonConstructor]
        private PayablesPaidOnlineFindJsonModel()
        {
            Supplier = "";
            DatePaidOnline = null;
            CheckingAccounts = null;
        }

        /// <summary>
        /// Reads only Supplier, DatePaidOnline and CheckingAccounts. A null source leaves Supplier
        /// empty and the other two null.
        /// </summary>
        public PayablesPaidOnlineFindJsonModel
        (
            PayablesPaidByCheckNumberOrOnlineFind inFind
        )
            : this()
        {
            if (inFind != null)
            {
                Supplier = inFind.Supplier;
                DatePaidOnline = inFind.DatePaidOnline;
                CheckingAccounts = inFind.CheckingAccounts;
            }
        }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public ValueRange<Date> DatePaidOnline { get; set; }

        [JsonProperty]
        public List<string> CheckingAccounts { get; set; }

        /// <summary>
        /// CheckNumbers is set to null, so the result selects by online payment date rather than by
        /// check number.
        /// </summary>
        public PayablesPaidByCheckNumberOrOnlineFind GetModel()
        {
            return new PayablesPaidByCheckNumberOrOnlineFind()
            {
                CheckNumbers = null,
                Supplier = Supplier,
                CheckingAccounts = CheckingAccounts,
                DatePaidOnline = DatePaidOnline
            };
        }
    }
}
