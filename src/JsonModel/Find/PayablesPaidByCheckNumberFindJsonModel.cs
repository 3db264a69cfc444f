/*
 * Binds the check-number form of the paid-payables filter to JSON. It converts to and from
 * PayablesPaidByCheckNumberOrOnlineFind, the type it shares with the online-payment filter.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class PayablesPaidByCheckNumberFindJsonModel : AbstractFindFilterJsonModel
    {
        [JsonConstructor]
        private PayablesPaidByCheckNumberFindJsonModel()
        {
            Supplier = "";
            CheckNumbers = null;
            CheckingAccounts = null;
        }

        /// <summary>
        /// Copies only the check-number fields, so a DatePaidOnline on the source is dropped. A
        /// null source keeps the empty Supplier and the null range and list.
        /// </summary>
        public PayablesPaidByCheckNumberFindJsonModel
        (
            PayablesPaidByCheckNumberOrOnlineFind inFind
        )
            : this()
        {
            if (inFind != null)
            {
                Supplier = inFind.Supplier;
                CheckNumbers = inFind.CheckNumbers;
                CheckingAccounts = inFind.CheckingAccounts;
            }
        }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public ValueRange<int> CheckNumbers { get; set; }

        [JsonProperty]
        public List<string> CheckingAccounts { get; set; }

        /// <summary>
        /// Sets DatePaidOnline to null, so the returned filter carries check numbers and no
        /// online-payment date range.
        /// </summary>
        public PayablesPaidByCheckNumberOrOnlineFind GetModel()
        {
            return new PayablesPaidByCheckNumberOrOnlineFind()
            {
                CheckNumbers = CheckNumbers,
                Supplier = Supplier,
                CheckingAccounts = CheckingAccounts,
                DatePaidOnline = null
            };
        }

    }
}
